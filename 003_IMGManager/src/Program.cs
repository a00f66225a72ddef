using System;
using System.Windows.Forms;

namespace IMGManager
{
    static class Program
    {
        /// <summary>
        /// Starts the main window, opening the archives named on the command line.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main(args));
        }
    }
}
