using System;
using System.Windows.Forms;

namespace RepeatPhrasesCS {
    static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            // Visual styles and text rendering defaults must be set before the first form is
            // created, so they run first.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args));
        }
    }
}
