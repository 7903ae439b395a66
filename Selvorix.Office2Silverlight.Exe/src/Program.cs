using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using Selvorix.XPSViewer.Viewer;

namespace Selvorix.Office2Silverlight.Exe
{
    /// <summary>
    /// A converted document as a stand-alone program. The converter appends to this program a zip
    /// of the viewer settings and the document's pages (Page1.png, Page2.png, ...), followed by
    /// the zip's length in eight bytes; the window shows the pages one under another, scrolling,
    /// and takes its title, size and border from the settings.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            byte[] program = File.ReadAllBytes(typeof(Program).Assembly.Location);
            long length = BitConverter.ToInt64(program, program.Length - 8);
            if (length <= 0 || length > program.Length - 8)
            {
                MessageBox.Show("This program holds no document.");
                return;
            }
            XPSConvertSettings settings;
            List<Image> pages = new List<Image>();
            using (ZipArchive payload = new ZipArchive(new MemoryStream(program, (int)(program.Length - 8 - length), (int)length)))
            {
                using (Stream stream = payload.GetEntry("XPSConvertSettings.xml").Open())
                    settings = XPSConvertSettings.LoadFromStream(stream);
                for (int number = 1; payload.GetEntry("Page" + number + ".png") != null; number++)
                {
                    using (Stream stream = payload.GetEntry("Page" + number + ".png").Open())
                    {
                        MemoryStream buffer = new MemoryStream();
                        stream.CopyTo(buffer);
                        pages.Add(Image.FromStream(buffer));
                    }
                }
            }

            Form window = new Form();
            window.Text = settings.ExeWindowTitle;
            window.ClientSize = new Size(settings.ExeWindowWidth, settings.ExeWindowHeight);
            switch (settings.ExeWindowBorder)
            {
                case ExeWindowBorderStyle.Fixed:
                    window.FormBorderStyle = FormBorderStyle.FixedSingle;
                    window.MaximizeBox = false;
                    break;
                case ExeWindowBorderStyle.None:
                    window.FormBorderStyle = FormBorderStyle.None;
                    break;
                default:
                    window.FormBorderStyle = FormBorderStyle.Sizable;
                    break;
            }
            window.AutoScroll = true;
            window.BackColor = Color.White;
            foreach (Image page in pages)
            {
                // Each page fills the window's width; brought to the front, it docks below the pages before it.
                PictureBox view = new PictureBox();
                view.Dock = DockStyle.Top;
                view.SizeMode = PictureBoxSizeMode.Zoom;
                view.Height = page.Height * window.ClientSize.Width / page.Width;
                view.Image = page;
                window.Controls.Add(view);
                view.BringToFront();
            }
            Application.Run(window);
        }
    }
}
