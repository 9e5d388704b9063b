/*
 * Runs frmSaisiesBoutons as the main window, and closing it ends the program.
 */
using System;
using System.Windows.Forms;

namespace FENSARA
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmSaisiesBoutons());
        }
    }
}
