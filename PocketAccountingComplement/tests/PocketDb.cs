using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PocketAccountingComplement.DB;
using PocketAccountingComplement.OutPutGen;
using PocketAccountingComplement.Pref;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PocketAccountingComplement.Tests
{
    /// <summary>
    /// A pocket database made from stubs/pocket-schema.sql and pocket-sample.sql, opened as the
    /// program opens it: the views built by DBUpdate, the real output visitors, help off.
    /// </summary>
    static class PocketDb
    {
        public static string create()
        {
            string path = Path.Combine(Path.GetTempPath(), "pocket-" + Guid.NewGuid() + ".db");
            SQLiteConnection.CreateFile(path);
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + path))
            {
                conn.Open();
                foreach (string sql in new[] { "pocket-schema.sql", "pocket-sample.sql" })
                    new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sql)), conn).ExecuteNonQuery();
            }
            AppConfig.saveDBPath(path);
            AppConfig.saveShowHelp(false);
            DBUpdate.createPersonTransView();
            DBUpdate.createInvenTransWithDate();
            DBUpdate.createInvenTransWithPersonInfo();
            Directory.CreateDirectory(Util.DirectoryMng.getGridLayoutStorage());
            OutputMng.createReals();
            return path;
        }

        /// <summary>Opens a report as the menu does and shows its rows for the range.</summary>
        public static T open<T>(T frm, string date1 = "1405/01/01", string date2 = "1405/12/29") where T : UI.FrmInvenTrans
        {
            frm.txtDate1.Text = date1;
            frm.txtDate2.Text = date2;
            frm.Show();
            return frm;
        }

        public static string[] column(DataGridView dgv, string name)
        {
            return dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[name].FormattedValue.ToString()).ToArray();
        }
    }
}
