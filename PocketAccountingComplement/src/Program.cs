using System;
using System.IO;
using System.Windows.Forms;
using PocketAccountingComplement.DB;
using PocketAccountingComplement.ErrorHandling;
using PocketAccountingComplement.OutPutGen;
using PocketAccountingComplement.Pref;
using PocketAccountingComplement.UI;
using PocketAccountingComplement.Util;

namespace PocketAccountingComplement
{
    static class Program
    {
        /// <summary>
        /// Opens the pocket database given as the first argument (and keeps it for the next start)
        /// or the one kept before, builds the report views and shows the main window.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length > 0)
            {
                AppConfig.saveDBPath(Path.GetFullPath(args[0]));
                AppConfig.commitPref();
            }
            try
            {
                LiteConn.getConn();
            }
            catch (CmplException ex)
            {
                MessDlg.simpleMess(ex.Message);
                return;
            }
            // Each view reads the one built before it.
            DBUpdate.createPersonTransView();
            DBUpdate.createInvenTransWithDate();
            DBUpdate.createInvenTransWithPersonInfo();
            Directory.CreateDirectory(DirectoryMng.getGridLayoutStorage());
            OutputMng.createReals();
            Application.Run(new FrmMain());
        }
    }
}
