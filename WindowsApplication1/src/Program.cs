/*
 * Starts the Windows Forms message loop with visual styles on and the config editor as its main
 * window.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplication1
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new CreateConfigFile());
        }
    }
}
