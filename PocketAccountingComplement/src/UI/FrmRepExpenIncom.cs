/*
 * Lists payments of one docKind, 11 or 12, dated from date1 to date2, newest first, with a
 * sign-corrected amount and its total. docKind chooses both the captions and the sign: setProps
 * and setBindings index their arrays with docKind - 11, so any other value falls outside them. The
 * grid reads from vPaymentsFull, while the total reads the payments table with the same filter and
 * sign, so txtSum matches the sum of displayAmount.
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
    class FrmRepExpenIncom : FrmInvenTrans
    {
        public FrmRepExpenIncom(string docKind) : base(docKind)
        {
        }
        override protected void setProps()
        {
            string[] mainCaption = { "هزینه ها", "درآمدها" };
            string[] strName = { "FrmRepExpense", "FrmRepIncome" };
            // docKind "11" gives index 0 and "12" gives index 1 in each caption array.
            Name = strName[(Int32.Parse(docKind) - 11)];
            lblSum.Text = "مجموع " + mainCaption[(Int32.Parse(docKind) - 11)];
            mnuSum.Text = "مجموع مبالغ";
            Text = "گزارش " + mainCaption[(Int32.Parse(docKind) - 11)];
        }
        public override void addColumns()
        {
            DataGridViewTextBoxColumn col0 = GridLayoutMng.addColumn("docDate", "تاریخ", dataGridView1, false);
            DataGridViewTextBoxColumn col1 = GridLayoutMng.addColumn("summary", "شرح", dataGridView1, false);
            col1.DefaultCellStyle.BackColor = Color.LightBlue;
            DataGridViewTextBoxColumn col3 = GridLayoutMng.addColumn("displayAmount", "مبلغ", dataGridView1, true);            
        }
        public override void setBindings()
        {
            // Kind 11 uses -1 so that stored negative amounts show as positive: docAmount -500
            // displays as 500. Kind 12 keeps the stored sign.
            string[] subt = {"-1", "1" };
            string subtract = subt[(Int32.Parse(docKind) - 11)];
            // between is inclusive at both ends. The sign is spliced into the SQL text from the
            // fixed subt array, while the dates and the kind go in as parameters.
            string sql = "select *, " + subtract + " * docAmount as displayAmount from vPaymentsFull  where docDate between @date1 and @date2" +
                                " and docKind = @docKind order by inDate desc, inTime desc";
            DataSet dSet = new DataSet();
            SQLiteDataAdapter daInvenTran = new SQLiteDataAdapter(sql, LiteConn.getConn());
            daInvenTran.SelectCommand.Parameters.AddWithValue("@date1", date1);
            daInvenTran.SelectCommand.Parameters.AddWithValue("@date2", date2);
            daInvenTran.SelectCommand.Parameters.AddWithValue("@docKind", Int32.Parse(docKind));
            daInvenTran.Fill(dSet, "ExpIncom");
            DataTable dt2 = dSet.Tables["ExpIncom"];
            bindSource = new BindingSource(dSet, "ExpIncom");
            dataGridView1.DataSource = bindSource;

            // The sign multiplies the sum, so amounts of -200 and -300 on kind 11 give -1 * -500 =
            // 500.
            string sqlSum = "select " + subtract + " * sum(docAmount) from payments where docDate between @date1 and @date2" +
                                " and docKind = @docKind";
            SQLiteCommand comSum = new SQLiteCommand(sqlSum, LiteConn.getConn());
            comSum.Parameters.AddWithValue("@date1", date1);
            comSum.Parameters.AddWithValue("@date2", date2);
            comSum.Parameters.AddWithValue("@docKind", Int32.Parse(docKind));
            SQLiteDataReader readerSum = comSum.ExecuteReader();
            // SUM over no rows returns NULL, and then txtSum shows 0.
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
            // Only column 3 of data rows is drawn by hand with TextRenderer's default flags.
            // e.Handled keeps the grid from painting it again.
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
            // Passes displayAmount to GridLayoutMng.sumCol, so the figure uses the sign-corrected
            // column shown in the grid.
            double sum = GridLayoutMng.sumCol(dataGridView1, "displayAmount");
            MessDlg.simpleMess("مجموع مبالغ: " + ThousandSep.addSeparators(sum.ToString()));
        }
        override protected string getReprtFile()
        {
            return "RptExpIncom";
        }
        override protected string getRepHeader()
        {
            return this.Text;
        }
        override protected string getRepFooter()
        {
            // The footer is the total label, a colon and the text already in txtSum, so it
            // reflects the last setBindings run.
            return this.lblSum.Text + ": " + txtSum.Text;
        }
        /// <summary>
        /// Empty override, so nothing runs for this form when it is called.
        /// </summary>
        override protected void autoShowHlp()
        {
        }
    }
}
