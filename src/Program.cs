/*
 * Starts the application on a single-threaded apartment thread with visual styles on, and runs the
 * main form's message loop until the form closes.
 */
using System;
using System.Windows.Forms;

namespace iExporter
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
        }
    }
}
