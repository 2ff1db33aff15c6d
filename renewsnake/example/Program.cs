using System;
using System.Windows.Forms;
using renewsnake;

namespace RenewsnakeExample
{
    /// <summary>
    /// Usage: RenewsnakeExample PROGNAME VERSION LOCATION. Checks for an update of PROGNAME, downloads
    /// its setup.exe to LOCATION when the user agrees, and prints what Update returned.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Console.WriteLine(Renewsnake.Update(args[0], args[1], args[2]));
        }
    }
}
