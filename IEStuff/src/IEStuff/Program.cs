/*
 * Loads the sw.ini and licence settings into the shared singleton, then runs IERecordsForm on an
 * STA thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace IEStuff
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            new Zebra.UserInfo().LoadIniSettings();
            Application.Run(new IERecordsForm());
        }
    }
}
