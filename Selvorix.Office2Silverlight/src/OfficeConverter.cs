using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Selvorix.XPSViewer.Viewer;

namespace Selvorix.Office2Silverlight
{
    /// <summary>
    /// Converts an Office document (or an XPS file) into a Silverlight application (.xap) that
    /// shows it in the viewer, optionally with an HTML page, a stand-alone .exe and a thumbnail
    /// beside it. No call throws: each one sets ErrorReturned and ErrorMessage afresh, and the
    /// caller checks them after it. A MarshalByRefObject, so that office2silverlight.exe can serve
    /// it to other processes.
    /// </summary>
    public class OfficeConverter : MarshalByRefObject
    {
        /// <summary>
        /// The names the viewer reads from the .xap.
        /// </summary>
        const string DocumentEntry = "DM.xps";
        const string SettingsEntry = "XPSConvertSettings.xml";
        const string AppearanceEntry = "Appearance.xml";
        const string CustomLogoEntry = "CustomLogo.png";
        const string CustomLogoURLEntry = "CustomLogoURL.txt";

        /// <summary>
        /// The viewer as the Silverlight build makes it; its assemblies go into each .xap when it
        /// lies beside this assembly.
        /// </summary>
        const string ViewerXap = "Selvorix.XPSViewer.xap";
        /// <summary>
        /// The program that every generated .exe starts from; it lies beside this assembly.
        /// </summary>
        const string ExeTemplate = "Office2SilverlightExe.exe";
        const int ThumbnailWidth = 200;

        /// <summary>
        /// The extensions the host prints to XPS: those of the demo's file filter.
        /// </summary>
        static readonly string[] officeExtensions = { ".doc", ".docx", ".xls", ".xlsx", ".ppt", ".pptx", ".pub", ".vsd", ".odt", ".ods", ".odp" };

        public OfficeConverter()
        {
            settings = new XPSConvertSettings();
        }

        /// <summary>
        /// The service's single converter lives as long as the service, not for a lease's
        /// five minutes.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        #region properties

        private bool errorReturned;
        /// <summary>
        /// True when the latest call failed.
        /// </summary>
        public bool ErrorReturned
        {
            get { return errorReturned; }
        }

        private string errorMessage = "";
        /// <summary>
        /// Why the latest call failed; empty after a call that succeeded.
        /// </summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
        }

        private Document document;
        /// <summary>
        /// The document opened last, or null.
        /// </summary>
        public Document Document
        {
            get { return document; }
        }

        private XPSConvertSettings settings;
        /// <summary>
        /// The options of the conversion and the viewer's appearance.
        /// </summary>
        public XPSConvertSettings Settings
        {
            get { return settings; }
        }

        private Bitmap customLogo;
        /// <summary>
        /// A logo the viewer shows in its toolbar, or null.
        /// </summary>
        public Bitmap CustomLogo
        {
            get { return customLogo; }
            set { customLogo = value; }
        }

        private string customLogoURL;
        /// <summary>
        /// The address the custom logo links to.
        /// </summary>
        public string CustomLogoURL
        {
            get { return customLogoURL; }
            set { customLogoURL = value; }
        }

        #endregion

        #region version and licence

        /// <summary>
        /// The converter's version, e.g. "1.0.0.0".
        /// </summary>
        public string GetVersion()
        {
            ClearError();
            return typeof(OfficeConverter).Assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// Whether a valid licence key has been activated. No key is known to be valid, so the
        /// converter is never licensed.
        /// </summary>
        bool IsLicensed
        {
            get { return false; }
        }

        public string GetLicenseInfo()
        {
            ClearError();
            return "Unlicensed: no license key has been activated.";
        }

        /// <summary>
        /// Checks a licence key. No key is known to be valid, so every key is refused with an
        /// error and the converter stays unlicensed.
        /// </summary>
        public void SetLicenseKey(string key)
        {
            ClearError();
            if (key == null || key.Trim().Length == 0)
                SetError("Please enter a license key.");
            else
                SetError("The license key is not valid.");
        }

        #endregion

        #region converting

        /// <summary>
        /// Opens the document to convert. An .xps file is used as it is; an Office document is
        /// printed to XPS by the host.
        /// </summary>
        public void OpenDocument(string path)
        {
            ClearError();
            try
            {
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                    throw new FileNotFoundException("The document does not exist: " + path);
                path = Path.GetFullPath(path);
                string extension = Path.GetExtension(path).ToLowerInvariant();
                string xpsPath = path;
                if (extension != ".xps")
                {
                    if (Array.IndexOf(officeExtensions, extension) < 0)
                        throw new NotSupportedException("The document type is not supported: " + Path.GetFileName(path));
                    xpsPath = Path.Combine(Path.GetTempPath(), "o2sl-" + Guid.NewGuid().ToString("N") + ".xps");
                    OfficeXpsPrinter.PrintToXps(path, xpsPath);
                }
                CloseDocument();
                document = new Document(path, xpsPath);
            }
            catch (Exception ex)
            {
                SetError(ex.Message);
            }
        }

        /// <summary>
        /// Writes the opened document into a .xap at xapPath, and the HTML page, .exe and
        /// thumbnail beside it that the settings ask for, under the same base name.
        /// </summary>
        public void ConvertToSilverlight(string xapPath)
        {
            ClearError();
            try
            {
                if (document == null)
                    throw new InvalidOperationException("No document is open.");
                xapPath = Path.GetFullPath(xapPath);
                string outputFolder = Path.GetDirectoryName(xapPath);
                if (!Directory.Exists(outputFolder))
                {
                    if (!settings.CreateOutputFolderIfNotExists)
                        throw new DirectoryNotFoundException("The output folder does not exist: " + outputFolder);
                    Directory.CreateDirectory(outputFolder);
                }

                // The .xap gets a copy whose image paths are the bare names of the images packed
                // beside them, so the caller's settings keep the paths the user chose.
                XPSConvertSettings packed = XPSConvertSettings.LoadFromString(settings.SaveToString());
                Dictionary<string, string> images = new Dictionary<string, string>();
                Appearance appearance = packed.Appearance;
                appearance.BackgroundImagePath = PackImage(appearance.BackgroundImagePath, images);
                appearance.ToolbarBackgroundImagePath = PackImage(appearance.ToolbarBackgroundImagePath, images);
                appearance.ViewerBackgroundImagePath = PackImage(appearance.ViewerBackgroundImagePath, images);

                WriteXap(xapPath, packed, images);
                string basePath = Path.Combine(outputFolder, Path.GetFileNameWithoutExtension(xapPath));
                if (settings.GenerateHTML)
                    File.WriteAllText(basePath + ".html", CreateHtml(Path.GetFileName(xapPath)), Encoding.UTF8);
                if (settings.GenerateEXE)
                    WriteExe(basePath + ".exe", packed);
                if (settings.GenerateThumbnail)
                    XpsPageRenderer.RenderPage(document.XpsPath, 1, ThumbnailWidth, basePath + ".png");
            }
            catch (Exception ex)
            {
                SetError(ex.Message);
            }
        }

        /// <summary>
        /// Notes an image of the appearance for the .xap and returns the name it has there.
        /// </summary>
        static string PackImage(string path, Dictionary<string, string> images)
        {
            if (string.IsNullOrEmpty(path))
                return path;
            if (!File.Exists(path))
                throw new FileNotFoundException("The image does not exist: " + path);
            string name = Path.GetFileName(path);
            images[name] = path;
            return name;
        }

        void WriteXap(string xapPath, XPSConvertSettings packed, Dictionary<string, string> images)
        {
            using (ZipArchive xap = new ZipArchive(File.Create(xapPath), ZipArchiveMode.Create))
            {
                List<string> assemblies = new List<string>();
                string viewerXap = Path.Combine(AssemblyFolder, ViewerXap);
                if (File.Exists(viewerXap))
                {
                    using (ZipArchive viewer = new ZipArchive(File.OpenRead(viewerXap), ZipArchiveMode.Read))
                    {
                        foreach (ZipArchiveEntry entry in viewer.Entries)
                        {
                            if (!entry.FullName.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
                                continue;
                            assemblies.Add(entry.FullName);
                            using (Stream source = entry.Open())
                                AddEntry(xap, entry.FullName, source);
                        }
                    }
                }
                AddText(xap, "AppManifest.xaml", CreateManifest(assemblies));
                using (Stream source = File.OpenRead(document.XpsPath))
                    AddEntry(xap, DocumentEntry, source);
                AddText(xap, SettingsEntry, packed.SaveToString());
                AddText(xap, AppearanceEntry, packed.Appearance.SaveToString());
                foreach (KeyValuePair<string, string> image in images)
                {
                    using (Stream source = File.OpenRead(image.Value))
                        AddEntry(xap, image.Key, source);
                }
                // The custom logo is a full-version feature: an unlicensed converter leaves it out.
                if (IsLicensed && customLogo != null)
                {
                    using (Stream target = xap.CreateEntry(CustomLogoEntry).Open())
                        customLogo.Save(target, ImageFormat.Png);
                    if (!string.IsNullOrEmpty(customLogoURL))
                        AddText(xap, CustomLogoURLEntry, customLogoURL);
                }
            }
        }

        /// <summary>
        /// The Silverlight deployment manifest: the viewer's entry point, its assemblies and, when
        /// allowed, the out-of-browser settings.
        /// </summary>
        string CreateManifest(List<string> assemblies)
        {
            XNamespace ns = "http://schemas.microsoft.com/client/2007/deployment";
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            XElement parts = new XElement(ns + "Deployment.Parts");
            foreach (string assembly in assemblies)
                parts.Add(new XElement(ns + "AssemblyPart", new XAttribute(x + "Name", Path.GetFileNameWithoutExtension(assembly)), new XAttribute("Source", assembly)));
            XElement deployment = new XElement(ns + "Deployment",
                new XAttribute(XNamespace.Xmlns + "x", x.NamespaceName),
                new XAttribute("EntryPointAssembly", "Selvorix.XPSViewer"),
                new XAttribute("EntryPointType", "Selvorix.XPSViewer.App"),
                new XAttribute("RuntimeVersion", "5.0.61118.0"),
                parts);
            if (settings.AllowOOBMode)
            {
                deployment.Add(new XElement(ns + "Deployment.OutOfBrowserSettings",
                    new XElement(ns + "OutOfBrowserSettings", new XAttribute("ShortName", settings.OOBName),
                        new XElement(ns + "OutOfBrowserSettings.Blurb", settings.OOBName),
                        new XElement(ns + "OutOfBrowserSettings.WindowSettings",
                            new XElement(ns + "WindowSettings", new XAttribute("Title", settings.OOBName))))));
            }
            return deployment.ToString();
        }

        /// <summary>
        /// A page that hosts the .xap in the Silverlight plug-in over the whole window.
        /// </summary>
        string CreateHtml(string xapName)
        {
            return string.Format(@"<!DOCTYPE html>
<html>
<head>
<meta charset=""utf-8"" />
<title>{0}</title>
<style type=""text/css"">html, body, #host {{ height: 100%; margin: 0; padding: 0; overflow: hidden; }}</style>
</head>
<body>
<div id=""host"">
<object data=""data:application/x-silverlight-2,"" type=""application/x-silverlight-2"" width=""100%"" height=""100%"">
<param name=""source"" value=""{1}"" />
<param name=""minRuntimeVersion"" value=""5.0.61118.0"" />
<param name=""enableHtmlAccess"" value=""true"" />
This document needs the Silverlight 5 plug-in.
</object>
</div>
</body>
</html>
", WebUtility.HtmlEncode(document.Name), WebUtility.HtmlEncode(Uri.EscapeDataString(xapName)));
        }

        /// <summary>
        /// Writes the .exe: the template program followed by a zip of the settings and every
        /// page (Page1.png, Page2.png, ...), and the zip's length in the last eight bytes, which
        /// the program reads back.
        /// </summary>
        void WriteExe(string exePath, XPSConvertSettings packed)
        {
            string pages = Path.Combine(Path.GetTempPath(), "o2sl-pages-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pages);
            try
            {
                XpsPageRenderer.RenderPages(document.XpsPath, settings.ExeWindowWidth, Path.Combine(pages, "Page%d.png"));
                MemoryStream payload = new MemoryStream();
                using (ZipArchive zip = new ZipArchive(payload, ZipArchiveMode.Create, true))
                {
                    AddText(zip, SettingsEntry, packed.SaveToString());
                    for (int number = 1; File.Exists(Path.Combine(pages, "Page" + number + ".png")); number++)
                    {
                        using (Stream source = File.OpenRead(Path.Combine(pages, "Page" + number + ".png")))
                            AddEntry(zip, "Page" + number + ".png", source);
                    }
                }
                using (FileStream exe = File.Create(exePath))
                {
                    using (Stream template = File.OpenRead(Path.Combine(AssemblyFolder, ExeTemplate)))
                        template.CopyTo(exe);
                    payload.WriteTo(exe);
                    new BinaryWriter(exe).Write(payload.Length);
                }
            }
            finally
            {
                Directory.Delete(pages, true);
            }
        }

        static void AddEntry(ZipArchive zip, string name, Stream source)
        {
            using (Stream target = zip.CreateEntry(name).Open())
                source.CopyTo(target);
        }

        static void AddText(ZipArchive zip, string name, string text)
        {
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
                writer.Write(text);
        }

        /// <summary>
        /// Where this assembly was loaded from, also when the host runs a shadow copy of it.
        /// </summary>
        static string AssemblyFolder
        {
            get { return Path.GetDirectoryName(new Uri(typeof(OfficeConverter).Assembly.CodeBase).LocalPath); }
        }

        #endregion

        /// <summary>
        /// Forgets the open document and removes the XPS the host printed for it.
        /// </summary>
        void CloseDocument()
        {
            if (document != null && document.XpsPath != document.Path && File.Exists(document.XpsPath))
                File.Delete(document.XpsPath);
            document = null;
        }

        void ClearError()
        {
            errorReturned = false;
            errorMessage = "";
        }

        void SetError(string message)
        {
            errorReturned = true;
            errorMessage = message;
        }
    }
}
