using System;
using System.Windows.Forms;

namespace ZalleDor
{
    static class Program
    {
        /// <summary>
        /// Takes the log file's path as its one argument, loads that log, and runs Bulk Edit on it.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            MainWorker.userPathFile = args[0];
            MainWorker.LoadLog(MainWorker.userPathFile);
            Application.Run(new frmBulkEdit());
        }
    }
}
