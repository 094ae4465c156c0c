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
            // The form does all of its work in the constructor, before the message loop starts.
            Application.Run(new Form1(args));
        }
    }
}
