using System;
using System.Windows.Forms;

namespace dsbuff
{
    /// <summary>
    /// Entry point, which runs Form1 on the single-threaded apartment that Windows Forms requires.
    /// </summary>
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
            Application.Run(new Form1());
        }
    }
}
