/*
 * xUnit tests of the account, sales-per-article and preferences forms. xUnit makes a new instance
 * for each test, so the constructor rebuilds the pocket database before every test. PocketDb opens
 * a form with a given first date and reads a grid column as strings.
 */
using System.Linq;
using System.Windows.Forms;
using PocketAccountingComplement.Pref;
using PocketAccountingComplement.UI;
using Xunit;

namespace PocketAccountingComplement.Tests
{
    public class AccountTests
    {
        public AccountTests()
        {
            PocketDb.create();
        }

        static FrmPersonTrans account(string person, string date1, bool detail = false)
        {
            FrmPersonTrans frm = PocketDb.open(new FrmPersonTrans(""), date1);
            frm.cmbPerson.Text = person;
            frm.chkDetail.Checked = detail;
            // Load has already shown rows for the default person, so Show runs readParameters and
            // setBindings again with the chosen person and detail setting.
            frm.btnShow.PerformClick();
            return frm;
        }

        [Fact]
        public void AccountCarriesEarlierRowsOverAndRunsTheBalance()
        {
            FrmPersonTrans frm = account("Ali", "1405/01/01");
            // Newest first; the carried row, dated before the range, comes last.
            Assert.Equal(new[] { "1405/06/01", "1405/04/01", "1405/02/05", "1405/02/01", "1404/12/20" }, PocketDb.column(frm.dataGridView1, "inDate"));
            Assert.Equal("مانده از قبل", PocketDb.column(frm.dataGridView1, "summary").Last());
            // Read upward from the carried 100, each row moves the balance. Debits of 400 less
            // credits of 620 leave the final -220.
            Assert.Equal(new[] { "-220", "-150", "250", "400", "100" }, PocketDb.column(frm.dataGridView1, "balance"));
            Assert.Equal("-220", frm.txtSum.Text);
            // getRepFooter is protected, so it is called by reflection; Invoke still dispatches to
            // the FrmPersonTrans override.
            Assert.Contains("جمع بدهکار: 400    جمع بستانکار: 620", typeof(FrmInvenTrans)
                .GetMethod("getRepFooter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(frm, null).ToString());
        }

        [Fact]
        public void EmptyFirstDateListsEveryRowAndNoEarlierRowsLeaveTheCarriedRowEmpty()
        {
            // With an empty first date, Ali's five rows are listed with no date limit.
            Assert.Equal(5, account("Ali", "").dataGridView1.Rows.Count);
            FrmPersonTrans reza = account("Reza", "1405/01/01");
            // Reza has no rows before the range, so the carried row's debit is empty.
            Assert.Equal("", PocketDb.column(reza.dataGridView1, "debit").Last());
            Assert.Equal("-710", reza.txtSum.Text);
        }

        [Fact]
        public void DetailedAccountListsInventoryLinesWithReadableCounts()
        {
            FrmPersonTrans frm = account("Ali", "1405/01/01", true);
            string[] summaries = PocketDb.column(frm.dataGridView1, "summary");
            Assert.Contains("فروش 2 pcs Pen", summaries);
            Assert.Contains("برگشت فروش 1 pcs Pen", summaries);
            // Listing lines in place of invoices leaves the balance unchanged.
            Assert.Equal("-220", frm.txtSum.Text);
        }

        [Fact]
        public void SalesPerArticleAreGroupedNegatedAndTotalled()
        {
            FrmTotalSellSum frm = PocketDb.open(new FrmTotalSellSum(""), "1404/01/01");
            Assert.Equal(new[] { "Book", "Pen" }, PocketDb.column(frm.dataGridView1, "articleName"));
            // One row per article, totals in the same order.
            Assert.Equal(new[] { "100", "150" }, PocketDb.column(frm.dataGridView1, "total"));
            Assert.Equal("250", frm.txtSum.Text);
        }

        [Fact]
        public void PreferencesAreSavedAndSurviveARestart()
        {
            FrmPref pref = new FrmPref();
            pref.Show();
            pref.txtCurrency.Text = "تومان";
            pref.txtInvHeader.Text = "فروشگاه";
            pref.chkShowHelp.Checked = false;
            pref.btnOk.PerformClick();
            // Reload rereads the stored settings, so the assertions show that commitPref persisted
            // them.
            Properties.Settings.Default.Reload();
            Assert.Equal("تومان", AppConfig.getCurrency());
            Assert.Equal("فروشگاه", PrintPrefMng.getInvoiceHeader());
            Assert.False(AppConfig.getShowHelp());
        }
    }
}
