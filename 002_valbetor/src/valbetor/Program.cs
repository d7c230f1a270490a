using System;
using System.Windows.Forms;

namespace valbetor
{
    static class Program
    {
        /// <summary>
        /// Opens the order import window, or the form whose class name is the first argument.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            valbetor.Common.SQLiteHelper.EnsureDatabase(valbetor.Common.ConnStrHelper.getConnStr());
            Application.Run(args.Length > 0 ? FormHelper.CreateForm("", args[0]) : ImportOrdersFrm.CreateFrom());
        }
    }
}
