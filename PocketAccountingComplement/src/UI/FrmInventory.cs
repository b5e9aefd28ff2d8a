/*
 * Shows the whole inventory table in a FrmInvenTrans grid sorted by article name, with a fixed set
 * of columns and the total purchase value in txtSum. setBindings fills a DataSet from inventory,
 * binds it through bindSource, and runs a second query for the total. The other overrides supply
 * captions, report names and cell painting. Unlike the report forms, this one takes no date range.
 */
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PocketAccountingComplement.DB;
using PocketAccountingComplement.Util;
using System.Data.SQLite;

namespace PocketAccountingComplement.UI
{
    class FrmInventory : FrmInvenTrans
    {
        public FrmInventory(string docKind) : base(docKind)
        {
        }
        /// <summary>
        /// Sets the form name and the Persian captions for the window, the total label and the
        /// total menu item.
        /// </summary>
        override protected void setProps()
        {            
            Name = "FrmInventory";
            lblSum.Text = "مجموع قیمت های خرید";
            mnuSum.Text = "مجموع خرید";
            Text = "انبار";
        }
        public override void addColumns()
        {            
            // Columns come from GridLayoutMng rather than auto-generation, since autoGenCols
            // returns false. The last argument is true only for the two price columns.
            DataGridViewTextBoxColumn col0 = GridLayoutMng.addColumn("articleName", "نام کالا/خدمات", dataGridView1, false);
            DataGridViewTextBoxColumn col1 = GridLayoutMng.addColumn("theCount", "تعداد", dataGridView1, false);
            col1.DefaultCellStyle.BackColor = Color.LightBlue;
            DataGridViewTextBoxColumn col2 = GridLayoutMng.addColumn("theUnit1", "واحد اول", dataGridView1, false);
            DataGridViewTextBoxColumn col3 = GridLayoutMng.addColumn("theUnit2", "واحد دوم", dataGridView1, false);
            DataGridViewTextBoxColumn col4 = GridLayoutMng.addColumn("unitMulti", "نسبت واحد", dataGridView1, false);
            DataGridViewTextBoxColumn col5 = GridLayoutMng.addColumn("priceBuy", "قیمت خرید", dataGridView1, true);
            DataGridViewTextBoxColumn col6 = GridLayoutMng.addColumn("priceSell", "قیمت فروش", dataGridView1, true);           
        }
        public override void setBindings()
        {
            string sql = "select * from inventory  order by articleName";
            DataSet dSet = new DataSet();
            SQLiteDataAdapter daInvenTran = new SQLiteDataAdapter(sql, LiteConn.getConn());
            daInvenTran.Fill(dSet, "inventory");
            DataTable dt2 = dSet.Tables["inventory"];
            bindSource = new BindingSource(dSet, "inventory");
            dataGridView1.DataSource = bindSource;

            // Adds priceBuy times theCount across all rows. Rows with priceBuy 100 and 250 and
            // counts 3 and 1 total 550.
            string sqlSum = "select sum(priceBuy * theCount) from inventory";
            SQLiteCommand comSum = new SQLiteCommand(sqlSum, LiteConn.getConn());
            SQLiteDataReader readerSum = comSum.ExecuteReader();
            // With an empty table SUM returns NULL, so txtSum keeps whatever text it already held.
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
        /// Empty: this form reads no parameters.
        /// </summary>
        override protected void readParameters()
        {
        }
        override protected void setLTRCols(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // For columns 2, 5, 6 and 7 of data rows (RowIndex -1 is the header), the text is
            // drawn with TextRenderer's default flags instead of the grid's own painting.
            // e.Handled stops the grid from painting the cell again.
            if ((e.ColumnIndex == 2 || e.ColumnIndex == 5 || e.ColumnIndex ==  6 || e.ColumnIndex ==  7)  && e.RowIndex >= 0)
            {
                e.PaintBackground(e.CellBounds, true);
                TextRenderer.DrawText(e.Graphics, e.FormattedValue.ToString(),
                    e.CellStyle.Font, e.CellBounds, e.CellStyle.ForeColor, TextFormatFlags.Default);
                e.Handled = true;
            }        	
        }
        
        override protected void sumSelRows()
        {            
            // Like the grand total, this sums priceBuy times theCount over the selected rows.
            double sum = 0;
            foreach (DataGridViewRow dr in dataGridView1.SelectedRows)
                sum += (double)dr.Cells["priceBuy"].Value * (double)dr.Cells["theCount"].Value;
            MessDlg.simpleMess("مجموع مبالغ: " + ThousandSep.addSeparators(sum.ToString()));
        }
        override protected string getHelpFileName()
        {
            return "sorting";
        }
        override protected string getRepHeader()
        {
            return "انبار"; 
        }
        override protected string getRepFooter()
        {
            return "";
        }
        override protected string getReprtFile()
        {
            return "rptInventory";
        }
    }
}
