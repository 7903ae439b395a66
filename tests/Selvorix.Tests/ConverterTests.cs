/*
 * Tests the converter end to end through its public calls: each test opens a sample XPS or DOCX
 * from its own folder, converts it to a .xap and reads the result back as a zip. The converter
 * reports failure through ErrorReturned and ErrorMessage rather than by throwing, so each call is
 * followed by a check of those two members. Settings, the license state and the custom logo are
 * set on the converter before ConvertToSilverlight, and the tests check what they put into the
 * package and beside it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Selvorix.Office2Silverlight;
using Selvorix.XPSViewer.Viewer;
using Xunit;

namespace Selvorix.Tests
{
    public class ConverterTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets a folder of
        /// its own and the files one test writes never meet another's.
        /// </summary>
        readonly string folder = TestFiles.NewFolder();

        /// <summary>
        /// Opens the sample XPS and stops the test at once, showing the converter's own message, if
        /// the open reported an error.
        /// </summary>
        OfficeConverter OpenXps()
        {
            OfficeConverter converter = new OfficeConverter();
            converter.OpenDocument(TestFiles.Xps(folder));
            Assert.False(converter.ErrorReturned, converter.ErrorMessage);
            return converter;
        }

        [Fact]
        public void GetVersion_GivesTheAssemblyVersion()
        {
            Assert.Equal(typeof(OfficeConverter).Assembly.GetName().Version.ToString(), new OfficeConverter().GetVersion());
        }

        [Fact]
        public void SetLicenseKey_RefusesEveryKey_AndStaysUnlicensed()
        {
            OfficeConverter converter = new OfficeConverter();
            // Both a key-shaped string and a blank one must be refused, each with a non-empty
            // message.
            foreach (string key in new[] { "ABCD-1234-EFGH-5678", " " })
            {
                converter.SetLicenseKey(key);
                Assert.True(converter.ErrorReturned);
                Assert.NotEqual("", converter.ErrorMessage);
            }
            // The refused keys leave the converter unlicensed, and the successful GetLicenseInfo
            // call must clear the error flag the last refusal set.
            Assert.Contains("Unlicensed", converter.GetLicenseInfo());
            Assert.False(converter.ErrorReturned);
        }

        [Fact]
        public void OpenDocument_Xps_IsUsedAsItIs()
        {
            OfficeConverter converter = OpenXps();
            // An XPS is used in place: the document's path is the file itself and its name is the
            // file name without its extension.
            Assert.Equal(Path.Combine(folder, "sample.xps"), converter.Document.Path);
            Assert.Equal("sample", converter.Document.Name);
        }

        [Fact]
        public void OpenDocument_Docx_IsPrintedToXpsByTheHost()
        {
            OfficeConverter converter = new OfficeConverter();
            string docx = TestFiles.Docx(folder);
            converter.OpenDocument(docx);
            Assert.False(converter.ErrorReturned, converter.ErrorMessage);
            // The document still points at the .docx; the XPS printed from it shows only inside
            // the package.
            Assert.Equal(docx, converter.Document.Path);
            Assert.Equal("letter", converter.Document.Name);

            string xap = Path.Combine(folder, "letter.xap");
            converter.ConvertToSilverlight(xap);
            Assert.False(converter.ErrorReturned, converter.ErrorMessage);
            // DM.xps is a zip inside the .xap zip, so its entry stream is opened as a second
            // ZipArchive; an .fpage entry shows the printed XPS has a fixed page.
            using (ZipArchive package = new ZipArchive(new ZipArchive(File.OpenRead(xap)).GetEntry("DM.xps").Open()))
                Assert.Contains(package.Entries, e => e.FullName.EndsWith(".fpage"));
        }

        [Fact]
        public void OpenDocument_MissingOrUnknownFile_IsReportedNotThrown()
        {
            OfficeConverter converter = OpenXps();
            // A good document is open first, so the check below can show that a failed open keeps
            // it.
            converter.OpenDocument(Path.Combine(folder, "missing.docx"));
            Assert.True(converter.ErrorReturned);
            Assert.Contains("missing.docx", converter.ErrorMessage);

            string text = Path.Combine(folder, "notes.txt");
            File.WriteAllText(text, "plain text");
            converter.OpenDocument(text);
            Assert.True(converter.ErrorReturned);
            Assert.Contains("notes.txt", converter.ErrorMessage);
            // A failed open keeps the document opened before.
            Assert.Equal("sample", converter.Document.Name);
        }

        [Fact]
        public void ConvertToSilverlight_WritesWhatTheViewerReads()
        {
            OfficeConverter converter = OpenXps();
            string image = Path.Combine(folder, "paper.png");
            // A blank 4 by 4 bitmap is enough to give the appearance a real image file to pack.
            new Bitmap(4, 4).Save(image);
            converter.Settings.ViewMode = ViewMode.Book;
            converter.Settings.Appearance.BackgroundImagePath = image;
            converter.Settings.GenerateHTML = false;
            string xap = Path.Combine(folder, "sample.xap");

            converter.ConvertToSilverlight(xap);

            Assert.False(converter.ErrorReturned, converter.ErrorMessage);
            XElement manifest = XElement.Parse(TestFiles.ReadEntry(xap, "AppManifest.xaml"));
            Assert.Equal("Selvorix.XPSViewer", (string)manifest.Attribute("EntryPointAssembly"));
            Assert.Equal("Selvorix.XPSViewer.App", (string)manifest.Attribute("EntryPointType"));
            Assert.Empty(manifest.Descendants().Where(e => e.Name.LocalName == "OutOfBrowserSettings"));
            // Only lengths are compared: the packed DM.xps must be exactly as long as the sample
            // XPS.
            Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "sample.xps")).Length, new ZipArchive(File.OpenRead(xap)).GetEntry("DM.xps").Length);
            Assert.Equal(ViewMode.Book, XPSConvertSettingsFrom(TestFiles.ReadEntry(xap, "XPSConvertSettings.xml")).ViewMode);
            Appearance packed = Appearance.LoadFromString(TestFiles.ReadEntry(xap, "Appearance.xml"));
            // Inside the package the appearance names the image by file name alone, and the image
            // is stored as an entry of that name.
            Assert.Equal("paper.png", packed.BackgroundImagePath);
            Assert.NotNull(TestFiles.ReadEntry(xap, "paper.png"));
            // The caller's settings keep the path the user chose.
            Assert.Equal(image, converter.Settings.Appearance.BackgroundImagePath);
            // With GenerateHTML off no page is written beside the xap.
            Assert.False(File.Exists(Path.Combine(folder, "sample.html")));
        }

        static XPSConvertSettings XPSConvertSettingsFrom(string xml)
        {
            return (XPSConvertSettings)new System.Xml.Serialization.XmlSerializer(typeof(XPSConvertSettings)).Deserialize(new StringReader(xml));
        }

        [Fact]
        public void ConvertToSilverlight_OutOfBrowser_NamesTheSettings()
        {
            OfficeConverter converter = OpenXps();
            converter.Settings.AllowOOBMode = true;
            // The angle brackets make sure the name is escaped in the manifest: raw ones would
            // make XElement.Parse fail, and the attribute must read back as given.
            converter.Settings.OOBName = "Quarterly <Report>";
            string xap = Path.Combine(folder, "oob.xap");

            converter.ConvertToSilverlight(xap);

            Assert.False(converter.ErrorReturned, converter.ErrorMessage);
            XElement settings = XElement.Parse(TestFiles.ReadEntry(xap, "AppManifest.xaml")).Descendants().Single(e => e.Name.LocalName == "OutOfBrowserSettings");
            Assert.Equal("Quarterly <Report>", (string)settings.Attribute("ShortName"));
        }

        [Fact]
        public void ConvertToSilverlight_MissingOutputFolder_IsCreatedOrRefused()
        {
            OfficeConverter converter = OpenXps();
            string xap = Path.Combine(folder, "new", "sample.xap");
            converter.Settings.CreateOutputFolderIfNotExists = false;
            converter.ConvertToSilverlight(xap);
            Assert.True(converter.ErrorReturned);
            // The refused conversion must not leave the folder behind either.
            Assert.False(Directory.Exists(Path.Combine(folder, "new")));

            converter.Settings.CreateOutputFolderIfNotExists = true;
            converter.ConvertToSilverlight(xap);
            Assert.False(converter.ErrorReturned, converter.ErrorMessage);
            Assert.True(File.Exists(xap));
        }

        [Fact]
        public void ConvertToSilverlight_WritesHtmlExeAndThumbnailBesideTheXap()
        {
            OfficeConverter converter = OpenXps();
            converter.Settings.GenerateHTML = true;
            converter.Settings.GenerateEXE = true;
            converter.Settings.GenerateThumbnail = true;
            converter.Settings.ExeWindowTitle = "Sample window";
            string xap = Path.Combine(folder, "out.xap");

            converter.ConvertToSilverlight(xap);

            Assert.False(converter.ErrorReturned, converter.ErrorMessage);
            // The page loads the xap by its bare file name, since both lie in the same folder.
            Assert.Contains("<param name=\"source\" value=\"out.xap\" />", File.ReadAllText(Path.Combine(folder, "out.html")));
            // The thumbnail is a PNG named after the xap, 200 pixels wide.
            using (Image thumbnail = Image.FromFile(Path.Combine(folder, "out.png")))
                Assert.Equal(200, thumbnail.Width);
            // The .exe carries every page, read back as the program reads them.
            byte[] program = File.ReadAllBytes(Path.Combine(folder, "out.exe"));
            // The last 8 bytes of the .exe hold the payload length n in the machine's byte order,
            // and the n bytes just before them are a zip: a 10,000-byte file ending in 3,000 has
            // its zip from offset 10,000 - 8 - 3,000 = 6,992.
            long length = BitConverter.ToInt64(program, program.Length - 8);
            using (ZipArchive payload = new ZipArchive(new MemoryStream(program, (int)(program.Length - 8 - length), (int)length)))
            {
                // The sample has two pages, so there is one PNG for each, numbered from 1, and
                // none for a third.
                Assert.NotNull(payload.GetEntry("Page1.png"));
                Assert.NotNull(payload.GetEntry("Page2.png"));
                Assert.Null(payload.GetEntry("Page3.png"));
            }
            // The .exe is a program that opens a window showing the pages, and stays up until closed.
            Process exe = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "out.exe") + "\"") { UseShellExecute = false });
            try
            {
                // WaitForExit returns true when the program ends within 5 seconds; a window kept
                // open shows as false.
                Assert.False(exe.WaitForExit(5000), "the .exe ended at once");
            }
            finally
            {
                // Killing only a program still running stops the window from outliving the test.
                if (!exe.HasExited)
                    exe.Kill();
            }
        }

        [Fact]
        public void ConvertToSilverlight_Unlicensed_LeavesTheCustomLogoAndItsLinkOut()
        {
            OfficeConverter converter = OpenXps();
            // Without a license the logo and its link are dropped even though both are set.
            converter.CustomLogo = new Bitmap(16, 8);
            converter.CustomLogoURL = "http://logo.example/";
            string xap = Path.Combine(folder, "logo.xap");

            converter.ConvertToSilverlight(xap);

            Assert.False(converter.ErrorReturned, converter.ErrorMessage);
            Assert.Null(TestFiles.ReadEntry(xap, "CustomLogo.png"));
            Assert.Null(TestFiles.ReadEntry(xap, "CustomLogoURL.txt"));
        }

        [Fact]
        public void ConvertToSilverlight_Failures_AreReportedNotThrown()
        {
            OfficeConverter converter = new OfficeConverter();
            // Converting with no document opened must report an error.
            converter.ConvertToSilverlight(Path.Combine(folder, "none.xap"));
            Assert.True(converter.ErrorReturned);

            converter = OpenXps();
            // A toolbar image that does not exist makes the conversion fail, naming that file in
            // the message.
            converter.Settings.Appearance.ToolbarBackgroundImagePath = Path.Combine(folder, "gone.png");
            converter.ConvertToSilverlight(Path.Combine(folder, "gone.xap"));
            Assert.True(converter.ErrorReturned);
            Assert.Contains("gone.png", converter.ErrorMessage);

            // The next call starts afresh.
            converter.Settings.Appearance.ToolbarBackgroundImagePath = null;
            converter.ConvertToSilverlight(Path.Combine(folder, "gone.xap"));
            Assert.False(converter.ErrorReturned, converter.ErrorMessage);
            // A successful call clears both the flag and the message left by the failure before
            // it.
            Assert.Equal("", converter.ErrorMessage);
        }

        [Fact]
        public void ConvertToSilverlight_PacksTheViewerAssembliesLyingBesideIt()
        {
            // A viewer xap is written into the test run's base directory, holding a manifest and
            // two DLL entries with no content.
            string viewer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Selvorix.XPSViewer.xap");
            using (ZipArchive zip = new ZipArchive(File.Create(viewer), ZipArchiveMode.Create))
            {
                zip.CreateEntry("AppManifest.xaml");
                zip.CreateEntry("Selvorix.XPSViewer.dll");
                zip.CreateEntry("Selvorix.Documents.dll");
            }
            try
            {
                OfficeConverter converter = OpenXps();
                string xap = Path.Combine(folder, "viewer.xap");
                converter.ConvertToSilverlight(xap);
                Assert.False(converter.ErrorReturned, converter.ErrorMessage);
                XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
                var parts = XElement.Parse(TestFiles.ReadEntry(xap, "AppManifest.xaml")).Descendants().Where(e => e.Name.LocalName == "AssemblyPart");
                // The manifest must list one AssemblyPart per DLL found in the viewer xap, in the
                // order the entries were written.
                Assert.Equal(new[] { "Selvorix.XPSViewer", "Selvorix.Documents" }, parts.Select(p => (string)p.Attribute(x + "Name")));
                Assert.NotNull(TestFiles.ReadEntry(xap, "Selvorix.Documents.dll"));
            }
            finally
            {
                // The viewer xap is deleted in finally so that later tests do not pack it.
                File.Delete(viewer);
            }
        }
    }
}
