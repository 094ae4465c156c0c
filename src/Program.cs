using System;
using System.Windows.Forms;

namespace valoscore_update
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The form does all of its work in the constructor and closes itself there, which
            // disposes it; the message loop runs only for a form that is still open.
            Form1 form = new Form1(args);
            if (!form.IsDisposed)
            {
                Application.Run(form);
            }
        }
    }
}
