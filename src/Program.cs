using System;
using System.Windows.Forms;

namespace XeroApi.NorleRix
{
    static class Program
    {
        /// <summary>
        /// FrmImport by default; FrmExport with the argument "export".
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "export")
                Application.Run(new FrmExport());
            else
                Application.Run(new FrmImport());
        }
    }
}
