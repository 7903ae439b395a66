/*
 * Builds small Open Packaging Conventions zip packages for the tests and reads entries back out of
 * zips. Xps and Docx each pass alternating entry names and texts to Zip, which writes them to
 * folder/name and returns that path. Callers can therefore feed NewFolder's result straight into
 * either builder. ReadEntry opens an existing zip read-only and returns one entry's text. Root
 * walks five folders up from the run folder: CONFIGURATION, bin, Selvorix.Tests, tests, and then
 * the folder that holds tests.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Selvorix.Tests
{
    /// <summary>
    /// Documents the tests make for themselves, in a folder of their own.
    /// </summary>
    static class TestFiles
    {
        /// <summary>
        /// This test assembly's folder, tests/Selvorix.Tests/bin/CONFIGURATION/net48.
        /// </summary>
        public static readonly DirectoryInfo Output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);

        /// <summary>
        /// The project's top folder.
        /// </summary>
        public static readonly string Root = Output.Parent.Parent.Parent.Parent.Parent.FullName;

        public static string NewFolder()
        {
            // The "N" format writes the GUID as 32 hex digits with no hyphens, so each call yields
            // a different folder name after the fixed prefix.
            string folder = Path.Combine(Path.GetTempPath(), "o2sl-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A two-page XPS document with a blue rectangle on each page.
        /// </summary>
        public static string Xps(string folder, string name = "sample.xps")
        {
            // The parts form a chain: _rels/.rels points to the sequence, the sequence to one
            // document, and that document to both pages. Content types are declared only by
            // extension, so every part must keep its .fdseq, .fdoc or .fpage suffix. Both pages
            // are 816 by 1056. The first rectangle spans x 96 to 720 and y 96 to 400; the second
            // has the same width and spans y 600 to 900.
            return Zip(Path.Combine(folder, name),
                "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
                    + "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
                    + "<Default Extension=\"fdseq\" ContentType=\"application/vnd.ms-package.xps-fixeddocumentsequence+xml\"/>"
                    + "<Default Extension=\"fdoc\" ContentType=\"application/vnd.ms-package.xps-fixeddocument+xml\"/>"
                    + "<Default Extension=\"fpage\" ContentType=\"application/vnd.ms-package.xps-fixedpage+xml\"/></Types>",
                "_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                    + "<Relationship Id=\"R0\" Type=\"http://schemas.microsoft.com/xps/2005/06/fixedrepresentation\" Target=\"/FixedDocSeq.fdseq\"/></Relationships>",
                "FixedDocSeq.fdseq", "<FixedDocumentSequence xmlns=\"http://schemas.microsoft.com/xps/2005/06\"><DocumentReference Source=\"/Documents/1/FixedDoc.fdoc\"/></FixedDocumentSequence>",
                "Documents/1/FixedDoc.fdoc", "<FixedDocument xmlns=\"http://schemas.microsoft.com/xps/2005/06\"><PageContent Source=\"/Documents/1/Pages/1.fpage\"/><PageContent Source=\"/Documents/1/Pages/2.fpage\"/></FixedDocument>",
                "Documents/1/Pages/1.fpage", "<FixedPage Width=\"816\" Height=\"1056\" xmlns=\"http://schemas.microsoft.com/xps/2005/06\" xml:lang=\"en-US\">"
                    + "<Path Data=\"M 96,96 L 720,96 L 720,400 L 96,400 Z\" Fill=\"#FF3366CC\"/></FixedPage>",
                "Documents/1/Pages/2.fpage", "<FixedPage Width=\"816\" Height=\"1056\" xmlns=\"http://schemas.microsoft.com/xps/2005/06\" xml:lang=\"en-US\">"
                    + "<Path Data=\"M 96,600 L 720,600 L 720,900 L 96,900 Z\" Fill=\"#FF3366CC\"/></FixedPage>");
        }

        /// <summary>
        /// A Word document of one paragraph.
        /// </summary>
        public static string Docx(string folder, string name = "letter.docx")
        {
            // The Default maps .xml to plain application/xml, so only the Override gives
            // word/document.xml its main-document type. The relationship target is relative to the
            // package root.
            return Zip(Path.Combine(folder, name),
                "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
                    + "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
                    + "<Default Extension=\"xml\" ContentType=\"application/xml\"/>"
                    + "<Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>",
                "_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                    + "<Relationship Id=\"R0\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>",
                "word/document.xml", "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body>"
                    + "<w:p><w:r><w:t>Hello from the test.</w:t></w:r></w:p></w:body></w:document>");
        }

        /// <summary>
        /// entries holds name, text, name, text and so on. Its count must be even, because
        /// entries[i + 1] is read for each name. Any existing file at path is overwritten.
        /// </summary>
        static string Zip(string path, params string[] entries)
        {
            // Disposing the archive writes the zip's central directory and closes the file, so the
            // zip is complete only once this block ends.
            using (ZipArchive zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
            {
                for (int i = 0; i < entries.Length; i += 2)
                {
                    // In Create mode only one entry can be open for writing at a time, so each
                    // writer, and its entry stream with it, is disposed before the next
                    // CreateEntry. UTF8Encoding(false) writes no byte-order mark, so each entry
                    // starts directly with its XML.
                    using (StreamWriter writer = new StreamWriter(zip.CreateEntry(entries[i]).Open(), new UTF8Encoding(false)))
                        writer.Write(entries[i + 1]);
                }
            }
            return path;
        }

        /// <summary>
        /// The text of one entry of a zip, or null when it has no such entry.
        /// </summary>
        public static string ReadEntry(string zipPath, string name)
        {
            // The archive and its file are closed when the block ends, so the zip can be reused or
            // deleted afterwards.
            using (ZipArchive zip = new ZipArchive(File.OpenRead(zipPath), ZipArchiveMode.Read))
            {
                ZipArchiveEntry entry = zip.GetEntry(name);
                if (entry == null)
                    return null;
                using (StreamReader reader = new StreamReader(entry.Open()))
                    return reader.ReadToEnd();
            }
        }
    }
}
