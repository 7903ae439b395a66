/*
 * Starts the application on an STA thread and runs FormMain's message loop until that form closes.
 */
using System;
using System.Windows.Forms;

namespace Selvorix.Office2Silverlight.Demo {
    static class Program {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            // Must run before any window is created.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
