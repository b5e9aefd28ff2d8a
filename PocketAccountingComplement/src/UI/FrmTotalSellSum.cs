/*
 * Sales per article. It overrides setProps, addColumns and setBindings; the date boxes, search,
 * layout, help and output come from the base form. setBindings passes the two dates to
 * TotalSellSum through a KeyValueMng. Its run method returns the rows and fills the total through
 * ref.
 */
using System.Windows.Forms;
using PocketAccountingComplement.Logic;
using PocketAccountingComplement.Util;

namespace PocketAccountingComplement.UI
{
    /// <summary>
    /// Sales per article between two dates (kinds 1 and 17, returns subtracted), with their total.
    /// docKind is not used.
    /// </summary>
    class FrmTotalSellSum : FrmInvenTrans
    {
        public FrmTotalSellSum(string docKind) : base(docKind)
        {
        }
        override protected void setProps()
        {
            Name = "FrmTotalSellSum";
            Text = "فروش به تفکیک کالا";
            lblSum.Text = "مجموع فروش";
            mnuSum.Text = "مجموع مبالغ";
        }
        public override void addColumns()
        {
            GridLayoutMng.addColumn("articleName", "نام کالا/خدمات", dataGridView1, false).Width = 250;
            GridLayoutMng.addColumn("total", "مبلغ فروش", dataGridView1, true);
        }
        public override void setBindings()
        {
            KeyValueMng parameters = new KeyValueMng();
            // The dates go in under the KeyValueMng key constants, not as arguments.
            parameters.put(KeyValueMng.CDate1, date1);
            parameters.put(KeyValueMng.CDate2, date2);
            double total = 0;
            bindSource = new TotalSellSum(parameters).run(ref total);
            dataGridView1.DataSource = bindSource;
            // In the tests, Book 100 and Pen 150 show "250".
            txtSum.Text = ThousandSep.addSeparators(total.ToString());
        }
        override protected void sumSelRows()
        {
            // Sums the "total" column through GridLayoutMng.sumCol; the inherited footer still
            // shows the full total.
            double sum = GridLayoutMng.sumCol(dataGridView1, "total");
            MessDlg.simpleMess("مجموع مبالغ: " + ThousandSep.addSeparators(sum.ToString()));
        }
        override protected string getHelpFileName()
        {
            return "totalSellSum";
        }
        override protected string getReprtFile()
        {
            return "RptTotalSellSum";
        }
    }
}
