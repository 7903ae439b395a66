using System;

namespace Selvorix.Office2Silverlight
{
    /// <summary>
    /// A document opened by the converter: the file the user chose and the XPS that is packed from
    /// it. Serializable, so that it also reaches a client of the remoting service.
    /// </summary>
    [Serializable]
    public class Document
    {
        internal Document(string path, string xpsPath)
        {
            this.path = path;
            this.xpsPath = xpsPath;
        }

        private readonly string path;
        /// <summary>
        /// The full path of the file the user opened.
        /// </summary>
        public string Path
        {
            get { return path; }
        }

        /// <summary>
        /// The name shown for the document: its file name without the extension, so
        /// C:\docs\report.docx is "report".
        /// </summary>
        public string Name
        {
            get { return System.IO.Path.GetFileNameWithoutExtension(path); }
        }

        private readonly string xpsPath;
        /// <summary>
        /// The XPS file that is packed into the .xap: the opened file itself for .xps, else the
        /// XPS the host printed.
        /// </summary>
        internal string XpsPath
        {
            get { return xpsPath; }
        }
    }
}
