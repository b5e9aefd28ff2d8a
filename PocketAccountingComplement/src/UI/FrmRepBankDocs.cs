/*
 * Lists the bank documents of one kind within a date range in a grid and shows their total.
 * setProps picks the form name and captions from docKind, addColumns defines fixed columns, and
 * setBindings fills the grid from payments joined to persons and runs a separate sum query into
 * txtSum. Both queries bind the date1 and date2 fields from the base form. The report header and
 * footer reuse the title and the last total, so they reflect the most recent setBindings.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PocketAccountingComplement.DB;
using PocketAccountingComplement.Util;
using System.Data.SQLite;

namespace PocketAccountingComplement.UI
{
    /// <summary>
    /// Report for docKind 5 to 8: received cheques, paid cheques, received transfers and paid
    /// transfers. Every array is indexed by docKind - 5.
    /// </summary>
    class FrmRepBankDocs : FrmInvenTrans
    {
        public FrmRepBankDocs(string docKind) : base(docKind)
        {            
            
        }
        override protected void setProps()
        {            
            string[] mainCaption ={"چک های دریافتی", "چک های پرداختی", "حواله دریافتی", "حواله پرداختی" };
            string[] strName = {"FrmRepCehqueIn", "FrmRepCehqueOut", "FrmRepTransferIn", "FrmRepTransferOut"};
            // Int32.Parse throws on non-numeric text, and a kind outside 5 to 8 falls outside the
            // arrays and throws IndexOutOfRangeException. Kind 7 gives index 2, the
            // received-transfer caption.
            Name = strName[(Int32.Parse(docKind)-5)];
            lblSum.Text = "مجموع " + mainCaption[(Int32.Parse(docKind)-5)];
            mnuSum.Text = "مجموع مبالغ";
            Text = "گزارش " + mainCaption[(Int32.Parse(docKind)-5)];
        }
        public override void addColumns()
        {

            // Each column binds by name to a field of the grid query. displayAmount is the
            // computed alias from setBindings, and fullName comes from the persons join.
            DataGridViewTextBoxColumn col0 = GridLayoutMng.addColumn("inDate", "تاریخ ورود", dataGridView1, false);
            DataGridViewTextBoxColumn col1 = GridLayoutMng.addColumn("docDate", "تاریخ سند", dataGridView1, false);
            DataGridViewTextBoxColumn col2 = GridLayoutMng.addColumn("docNum", "شماره سند", dataGridView1, false);
            DataGridViewTextBoxColumn col3 = GridLayoutMng.addColumn("docDesc", "نام بانک", dataGridView1, false);
            col3.DefaultCellStyle.BackColor = Color.LightBlue;
            DataGridViewTextBoxColumn col4 = GridLayoutMng.addColumn("docDesc2", "شماره حساب", dataGridView1, false);
            DataGridViewTextBoxColumn col5 = GridLayoutMng.addColumn("docDesc3", "شرح", dataGridView1, false);
            DataGridViewTextBoxColumn col6 = GridLayoutMng.addColumn("displayAmount", "مبلغ", dataGridView1, true);
            DataGridViewTextBoxColumn col7 = GridLayoutMng.addColumn("fullName", "نام شخص", dataGridView1, false);

        }
        public override void setBindings()
        {
            // The received kinds (5 and 7) flip the sign and the paid kinds (6 and 8) keep it: a
            // kind 5 row with docAmount -300 displays 300.
            string[] maxMin ={"-1", "1", "-1", "1"};
            // ORDER BY text cannot be a bound parameter, so it is picked from this fixed array by
            // kind. All four entries are currently the same.
            string[] orders = {"docDate asc", "docDate asc", "docDate asc", "docDate asc" };
            // theOp is spliced into both SQL strings as text, so the grid rows and the total apply
            // the same sign.
            string theOp = maxMin[(Int32.Parse(docKind) - 5)];
            // Reads payments directly rather than vPaymentsFull, so there is no summary column.
            // The inner join hides rows with no matching person, while the total below counts
            // them.
            string sql = "select a.*, " + theOp + " * docAmount as displayAmount, b.fullName from payments a  inner join persons b on a.personId = b._id where docDate between @date1 and @date2" +
                                " and docKind = @docKind order by " + orders[(Int32.Parse(docKind) - 5)] +", inTime desc";
            DataSet dSet = new DataSet();
            SQLiteDataAdapter daInvenTran = new SQLiteDataAdapter(sql, LiteConn.getConn());
            daInvenTran.SelectCommand.Parameters.AddWithValue("@date1", date1);
            daInvenTran.SelectCommand.Parameters.AddWithValue("@date2", date2);
            daInvenTran.SelectCommand.Parameters.AddWithValue("@docKind", Int32.Parse(docKind));
            daInvenTran.Fill(dSet, "RepBankDocs");
            DataTable dt2 = dSet.Tables["RepBankDocs"];
            // A new BindingSource is built on every call, so each refresh rebinds the grid to
            // freshly filled data.
            bindSource = new BindingSource(dSet, "RepBankDocs");
            dataGridView1.DataSource = bindSource;

            // The sign is applied once to the whole sum. For kind 5, rows with -100 and -50 give
            // -1 * -150 = 150, which matches the two displayed amounts 100 and 50.
            string sqlSum = "select " + theOp + " * sum(docAmount) from payments where docDate between @date1 and @date2" +
                                " and docKind = @docKind";
            SQLiteCommand comSum = new SQLiteCommand(sqlSum, LiteConn.getConn());
            comSum.Parameters.AddWithValue("@date1", date1);
            comSum.Parameters.AddWithValue("@date2", date2);
            comSum.Parameters.AddWithValue("@docKind", Int32.Parse(docKind));
            SQLiteDataReader readerSum = comSum.ExecuteReader();
            // Reset first, so a range with no rows, where SUM returns NULL, shows 0 rather than
            // the previous total.
            txtSum.Text = "0";
            if (readerSum.Read() && !readerSum.IsDBNull(0))
            {
                txtSum.Text = ThousandSep.addSeparators(((double)readerSum[0]).ToString());                
            }
            readerSum.Close();
            comSum.Dispose();
        }
        override protected bool autoGenCols()
        {
            return false;
        }
        /// <summary>
        /// Index 7 is fullName, the eighth column added in addColumns, so reordering the columns
        /// there means changing this index too.
        /// </summary>
        override protected void setLTRCols(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only data cells in column 7 are drawn by hand. Handled suppresses the default paint.
            if (e.ColumnIndex == 7 && e.RowIndex >= 0)
            {
                e.PaintBackground(e.CellBounds, true);
                TextRenderer.DrawText(e.Graphics, e.FormattedValue.ToString(),
                    e.CellStyle.Font, e.CellBounds, e.CellStyle.ForeColor, TextFormatFlags.Default);
                e.Handled = true;
            }
        }
        override protected void sumSelRows()
        {
            // Sums displayAmount, so the result carries the same sign the grid shows, not the
            // stored docAmount.
            double sum = GridLayoutMng.sumCol(dataGridView1, "displayAmount");
            MessDlg.simpleMess("مجموع مبالغ: " + ThousandSep.addSeparators(sum.ToString()));
        }
        override protected string getReprtFile()
        {
            return "RptBankDoc";
        }
        override protected string getRepHeader()
        {
            // The header is the title that setProps built from docKind.
            return this.Text;
        }
        override protected string getRepFooter()
        {
            // The footer joins the sum label with txtSum as set by the last setBindings.
            return this.lblSum.Text + ": "+ txtSum.Text;
        }
    }
}
