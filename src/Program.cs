/*
 * Starts the WinForms app with MainForm and sends unhandled exceptions, both UI-thread and
 * AppDomain-level, to MainForm.HandleException.
 */
using System;
using System.Windows.Forms;
using TCSConfigurator.UI;

namespace TCSConfigurator
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var mainForm = new MainForm();
            // The handlers are hooked after the form exists so they can reach it. HandleException
            // receives an Exception here and a plain object below.
            Application.ThreadException += (sender, e) => mainForm.HandleException(e.Exception);
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => mainForm.HandleException(e.ExceptionObject);

            Application.Run(mainForm);
        }
    }
}
