/*
 * Lists invoices of one docKind, 1 or 2, dated from date1 to date2, with the name of each
 * document's person, a sign-corrected amount and a total. docKind indexes three-element arrays
 * whose slot 0 is an empty placeholder, so only "1" and "2" give real captions and signs.
 * setBindings fills the grid from vPaymentsFull joined to persons and computes the total from
 * payments. Double-clicking a row reopens that document in FrmInvoice.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PocketAccountingComplement.DB;
using PocketAccountingComplement.Util;
using PocketAccountingComplement.Logic;
using PocketAccountingComplement.OutPutGen;
using System.Management;
using Microsoft.Reporting.WinForms;
using System.Data.SQLite;

namespace PocketAccountingComplement.UI
{
    class FrmRepSellInv : FrmInvenTrans
    {
        public FrmRepSellInv(string docKind) : base(docKind)
        {            
            
        }
        override protected void setProps()
        {            
            // Slot 0 is unused: "1" selects the first caption and form name, and "2" the second.
            string[] mainCaption = { "", "فروش", "خرید" };
            string[] strName = { "", "FrmRepSellInv", "FrmRepBuyInv" };
            Name = strName[(Int32.Parse(docKind))];
            lblSum.Text = "مجموع " + mainCaption[(Int32.Parse(docKind))];
            mnuSum.Text = "مجموع مبالغ";
            Text = "فاکتورهای " + mainCaption[(Int32.Parse(docKind))];
        }
        public override void addColumns()
        {

            DataGridViewTextBoxColumn col0 = GridLayoutMng.addColumn("docDate", "تاریخ", dataGridView1, false);
            DataGridViewTextBoxColumn col1 = GridLayoutMng.addColumn("summary", "شرح", dataGridView1, false);
            col1.DefaultCellStyle.BackColor = Color.LightBlue;
            DataGridViewTextBoxColumn col3 = GridLayoutMng.addColumn("displayAmount", "مبلغ", dataGridView1, true);
            DataGridViewTextBoxColumn col4 = GridLayoutMng.addColumn("bfullname", "نام شخص", dataGridView1, false);
        }
        public override void setBindings()
        {
            // Kind 1 keeps the stored sign and kind 2 flips it, so a kind-2 docAmount of -800
            // displays as 800.
            string[] maxMin = {"", "1", "-1"};
            string theOp = maxMin[(Int32.Parse(docKind))];

            // The inner join keeps only documents whose personId matches a persons row. doc_id
            // repeats the document's _id under the name handleDblClick reads, and bfullname feeds
            // the person column.
            string sql = "select a._id as doc_id, a.*,"+theOp+" * docAmount as displayAmount, b.fullname as bfullname from vPaymentsFull a inner join persons b on a.personId = b._id  where docDate between @date1 and @date2" +
                                " and docKind = @docKind order by inDate desc, inTime desc";
            DataSet dSet = new DataSet();
            SQLiteDataAdapter daInvenTran = new SQLiteDataAdapter(sql, LiteConn.getConn());
            daInvenTran.SelectCommand.Parameters.AddWithValue("@date1", date1);
            daInvenTran.SelectCommand.Parameters.AddWithValue("@date2", date2);
            daInvenTran.SelectCommand.Parameters.AddWithValue("@docKind", Int32.Parse(docKind));
            daInvenTran.Fill(dSet, "payments");
            DataTable dt2 = dSet.Tables["payments"];
            bindSource = new BindingSource(dSet, "payments");
            dataGridView1.DataSource = bindSource;

            // The total reads payments without the persons join, using the same date range, kind
            // and sign as the grid.
            string sqlSum = "select " + theOp + " * sum(docAmount) from payments where docDate between @date1 and @date2" +
                                " and docKind = @docKind";
            SQLiteCommand comSum = new SQLiteCommand(sqlSum, LiteConn.getConn());
            comSum.Parameters.AddWithValue("@date1", date1);
            comSum.Parameters.AddWithValue("@date2", date2);
            comSum.Parameters.AddWithValue("@docKind", Int32.Parse(docKind));
            SQLiteDataReader readerSum = comSum.ExecuteReader();
            // Preset to 0 because SUM over no matching rows returns NULL, and then the branch
            // below is skipped.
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
        override protected void setLTRCols(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Column 3 of data rows is drawn by hand with TextRenderer's default flags. e.Handled
            // stops the grid's own painting.
            if (e.ColumnIndex == 3 && e.RowIndex >= 0)
            {
                e.PaintBackground(e.CellBounds, true);
                TextRenderer.DrawText(e.Graphics, e.FormattedValue.ToString(),
                    e.CellStyle.Font, e.CellBounds, e.CellStyle.ForeColor, TextFormatFlags.Default);
                e.Handled = true;
            }
        }
        override protected void sumSelRows()
        {
            double sum = GridLayoutMng.sumCol(dataGridView1, "displayAmount");
            MessDlg.simpleMess("مجموع مبالغ: " + ThousandSep.addSeparators(sum.ToString()));
        }
        override protected void handleDblClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reads the document from bindSource's current row. SQLite returns doc_id as a 64-bit
            // integer, hence the cast to long.
            DataRow dr = ((DataRowView)bindSource.Current).Row;  //read from table to object
            long doc_id = (long) dr["doc_id"];
            // The id is passed to AccDoc.selectDoc as a string. The invoice form opens with Show,
            // not as a dialog, so the report form stays usable.
            AccDoc aDoc = new AccDoc(AccDoc.selectDoc(doc_id+""), null);
            FrmInvoice infoFrm = FrmInvoice.create(aDoc);
            infoFrm.Show();
        }
        override protected string getReprtFile()
        {
            return "RptRepInv";
        }
        override protected string getRepHeader()
        {
            return this.Text;
        }
        override protected string getRepFooter()
        {
            return this.lblSum.Text + ": "+ txtSum.Text;
        }
        override protected string getHelpFileName()
        {
            return "sorting";
        }
    }
}
