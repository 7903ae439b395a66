// Stand-in for Microsoft Office, the host that opens an Office document and prints it as XPS.
// Office can't be had here: LibreOffice headless turns the document into PDF, and Ghostscript's
// xpswrite device turns that PDF into XPS. Both must be on the PATH (Debian: libreoffice-*-nogui,
// ghostscript).
using System;
using System.Diagnostics;
using System.IO;

namespace Selvorix.Office2Silverlight
{
    /// <summary>
    /// Prints an Office document into an XPS file.
    /// </summary>
    internal static class OfficeXpsPrinter
    {
        /// <summary>
        /// Prints the document at documentPath into xpsPath. Throws when either step fails.
        /// </summary>
        public static void PrintToXps(string documentPath, string xpsPath)
        {
            string workDir = Path.Combine(Path.GetTempPath(), "o2sl-print-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(workDir);
            try
            {
                // Each conversion has a LibreOffice profile of its own, so no two soffice runs share one.
                string profile = new Uri(Path.Combine(workDir, "profile")).AbsoluteUri;
                Run("soffice", string.Format("-env:UserInstallation={0} --headless --convert-to pdf --outdir \"{1}\" \"{2}\"", profile, workDir, documentPath));
                string pdfPath = Path.Combine(workDir, Path.GetFileNameWithoutExtension(documentPath) + ".pdf");
                if (!File.Exists(pdfPath))
                    throw new IOException("The document could not be printed: " + Path.GetFileName(documentPath));
                Run("gs", string.Format("-q -dNOPAUSE -dBATCH -dSAFER -sDEVICE=xpswrite -sOutputFile=\"{0}\" \"{1}\"", xpsPath, pdfPath));
                if (!File.Exists(xpsPath))
                    throw new IOException("The document could not be printed as XPS: " + Path.GetFileName(documentPath));
            }
            finally
            {
                Directory.Delete(workDir, true);
            }
        }

        /// <summary>
        /// Runs a program to its end and throws with its error output when it fails.
        /// </summary>
        internal static void Run(string program, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            using (Process process = Process.Start(info))
            {
                // Both pipes are read to their end so that neither fills up and blocks the program.
                var output = process.StandardOutput.ReadToEndAsync();
                string error = process.StandardError.ReadToEnd();
                output.Wait();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new IOException(string.Format("{0} failed ({1}): {2}", program, process.ExitCode, error.Trim()));
            }
        }
    }
}
