using System;
using System.Windows.Forms;

namespace AccountancySoftware
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. The clipboard used on the register tab needs
        /// a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrontPage());
        }
    }
}
