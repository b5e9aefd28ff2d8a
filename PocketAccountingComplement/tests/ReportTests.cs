/*
 * Exercises the report forms against the sample database rebuilt for each test. The tests cover
 * the main menu opening each report, filtering by date range and kind, signed and summed amounts,
 * search and keyboard navigation, sums over selected rows, persisted column widths, and refusal of
 * a database path with no file. Reports are opened through PocketDb.open, which fills both date
 * boxes with a full-year range and shows the form. Grid cells are then read as formatted strings,
 * so the expected values include thousand separators.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PocketAccountingComplement.DB;
using PocketAccountingComplement.ErrorHandling;
using PocketAccountingComplement.Logic;
using PocketAccountingComplement.OutPutGen;
using PocketAccountingComplement.Pref;
using PocketAccountingComplement.UI;
using PocketAccountingComplement.Util;
using Xunit;

namespace PocketAccountingComplement.Tests
{
    public class ReportTests
    {
        public ReportTests()
        {
            PocketDb.create();
        }

        [Fact]
        public void MainMenuOpensEveryReportWithItsRows()
        {
            FrmMain main = new FrmMain();
            // Items[0] is the first top-level menu; each of its drop-down items should open one
            // report form.
            foreach (ToolStripMenuItem item in ((ToolStripMenuItem)main.menu.Items[0]).DropDownItems)
            {
                item.PerformClick();
                // FrmInventory and the other report forms derive from FrmInvenTrans, so this finds
                // whichever report the click just opened.
                FrmInvenTrans frm = Application.OpenForms.OfType<FrmInvenTrans>().Last();
                // item.Text is the failure message, so a failing run names the report whose grid
                // was empty.
                Assert.True(frm.dataGridView1.Rows.Count > 0, item.Text);
                frm.accept(OutputMng.getPrinterOutput());
                PreviewFrm2 preview = Application.OpenForms.OfType<PreviewFrm2>().Last();
                // Rendering writes "#Error" for a report field that the data table has no column
                // for, so this checks each report definition against its query's columns.
                Assert.DoesNotContain("#Error", Encoding.UTF8.GetString(preview.getLocalRep().Render("PDF")));
                // Closing each report keeps Last() pointing at the form that the next item opens.
                frm.Close();
            }
        }

        [Fact]
        public void MissingDatabaseIsRefused()
        {
            AppConfig.saveDBPath(Path.Combine(Path.GetTempPath(), "no-such-pocket.db"));
            // getConn must throw CmplException for a path with no file, and the next assertion
            // checks that it did not create an empty database there.
            Assert.Throws<CmplException>(() => LiteConn.getConn());
            Assert.False(File.Exists(AppConfig.getDBPath()));
        }

        [Fact]
        public void InventoryTransactionsListKindsInRangeWithProfit()
        {
            // The kind list is comma-separated. The expected rows are newest first, and absCount
            // shows counts without their sign.
            FrmInvenTrans sales = PocketDb.open(new FrmInvenTrans("1,17"));
            Assert.Equal(new[] { "1405/02/05", "1405/02/01" }, PocketDb.column(sales.dataGridView1, "docDate"));
            Assert.Equal(new[] { "برگشت فروش", "فروش" }, PocketDb.column(sales.dataGridView1, "txtDocKind"));
            Assert.Equal(new[] { "1", "2" }, PocketDb.column(sales.dataGridView1, "absCount"));
            Assert.Equal("50", sales.txtSum.Text);

            FrmInvenTrans buys = PocketDb.open(new FrmInvenTrans("2,18"));
            Assert.Equal(new[] { "Book" }, PocketDb.column(buys.dataGridView1, "articleName"));
            // A different kind list gives a single purchase row, and this range's sum is 0.
            Assert.Equal("0", buys.txtSum.Text);
        }

        [Fact]
        public void StockListsEveryArticleWithBuyPriceTotal()
        {
            FrmInventory frm = PocketDb.open(new FrmInventory(""));
            Assert.Equal(new[] { "Book", "Pen" }, PocketDb.column(frm.dataGridView1, "articleName"));
            // The total is consistent with count times buy price: Book 5 × 250 = 1,250 plus Pen 10
            // × 100 = 1,000 gives 2,250.
            Assert.Equal("2,250", frm.txtSum.Text);
        }

        [Fact]
        public void InvoicesShowSignedAmountsAndOpenTheInvoiceLines()
        {
            FrmRepSellInv buys = PocketDb.open(new FrmRepSellInv("2"));
            // The purchase invoice is shown as a positive 1,000, not with the sign of its kind.
            Assert.Equal(new[] { "1,000" }, PocketDb.column(buys.dataGridView1, "displayAmount"));
            Assert.Equal("1,000", buys.txtSum.Text);

            FrmRepSellInv sales = PocketDb.open(new FrmRepSellInv("1"));
            Assert.Equal(new[] { "Ali" }, PocketDb.column(sales.dataGridView1, "bfullname"));
            Assert.Equal("300", sales.txtSum.Text);
            // handleDblClick is private and receives null sender and args; it opens the invoice of
            // the current row.
            typeof(FrmRepSellInv).GetMethod("handleDblClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(sales, new object[] { null, null });
            FrmInvoice invoice = Application.OpenForms.OfType<FrmInvoice>().Last();
            Assert.Equal("فاکتور فروش", invoice.Text);
            Assert.Contains("Ali", invoice.lblInfo.Text);
            Assert.Contains("1 اردیبهشت 1405", invoice.lblInfo.Text);
            Assert.Equal(new[] { "2" }, PocketDb.column(invoice.dataGridView1, "countDisplay"));
            Assert.Equal(new[] { "300" }, PocketDb.column(invoice.dataGridView1, "totalPrice"));
        }

        [Theory]
        [InlineData("5", "400")]
        [InlineData("6", "200")]
        public void ChequesShowReceivedAndPaidAsPositive(string kind, string total)
        {
            // Both cheque kinds are expected as a positive amount, in the grid and in the sum.
            FrmRepBankDocs frm = PocketDb.open(new FrmRepBankDocs(kind));
            Assert.Equal(new[] { total }, PocketDb.column(frm.dataGridView1, "displayAmount"));
            Assert.Equal(total, frm.txtSum.Text);
        }

        [Fact]
        public void ExpensesAndIncomesShowTheirAmounts()
        {
            FrmRepExpenIncom expenses = PocketDb.open(new FrmRepExpenIncom("11"));
            Assert.Equal(new[] { "هزینه rent May" }, PocketDb.column(expenses.dataGridView1, "summary"));
            Assert.Equal("50", expenses.txtSum.Text);
            Assert.Equal("80", PocketDb.open(new FrmRepExpenIncom("12")).txtSum.Text);
            expenses.txtDate1.Text = "1404/01/01";
            expenses.txtDate2.Text = "1404/12/29";
            // Show reloads the grid for the new range; the earlier year has no expenses, so the
            // sum drops to 0.
            expenses.btnShow.PerformClick();
            Assert.Equal("0", expenses.txtSum.Text);
        }

        [Fact]
        public void SearchBoxFiltersTextAndNumbersAndKeysMoveTheRow()
        {
            FrmInventory frm = PocketDb.open(new FrmInventory(""));
            // The search is case-insensitive: "pen" keeps the single row for Pen.
            frm.txtSearch.Text = "pen";
            Assert.Single(PocketDb.column(frm.dataGridView1, "articleName"));
            // Numeric text matches cell values, so "250" keeps Book, whose buy price is 250.
            frm.txtSearch.Text = "250";
            Assert.Equal(new[] { "Book" }, PocketDb.column(frm.dataGridView1, "articleName"));
            frm.txtSearch.Text = "";
            Assert.Equal(2, frm.bindSource.Count);
            // Down moves the binding position from 0 to 1, and Prior (Page Up) moves it back to 0.
            GridLayoutMng.handleSearchKeys(Keys.Down, frm.bindSource);
            Assert.Equal(1, frm.bindSource.Position);
            GridLayoutMng.handleSearchKeys(Keys.Prior, frm.bindSource);
            Assert.Equal(0, frm.bindSource.Position);
        }

        [Fact]
        public void SumOfSelectedRowsCountsOnlySelectedRows()
        {
            FrmInventory frm = PocketDb.open(new FrmInventory(""));
            frm.dataGridView1.ClearSelection();
            // sumCol adds only selected rows, so with no selection it returns 0 rather than the
            // column total.
            Assert.Equal(0, GridLayoutMng.sumCol(frm.dataGridView1, "priceBuy"));
            frm.dataGridView1.Rows[0].Selected = true;
            Assert.Equal(250, GridLayoutMng.sumCol(frm.dataGridView1, "priceBuy"));
        }

        [Fact]
        public void ColumnLayoutIsSavedOnCloseAndRestoredOnOpen()
        {
            FrmRepExpenIncom frm = PocketDb.open(new FrmRepExpenIncom("12"));
            // Close saves the column widths to the layout folder that PocketDb.create made, and
            // opening the same report again restores them.
            frm.dataGridView1.Columns["summary"].Width = 321;
            frm.Close();
            FrmRepExpenIncom again = PocketDb.open(new FrmRepExpenIncom("12"));
            Assert.Equal(321, again.dataGridView1.Columns["summary"].Width);
        }
    }
}
