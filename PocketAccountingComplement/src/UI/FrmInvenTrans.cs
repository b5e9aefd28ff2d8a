/*
 * Shows inventory transactions for a date range and serves as the base form for other reports. The
 * constructor builds the controls, then calls the virtual setProps, then addColumns unless
 * autoGenCols is true. On Load, showRows calls readParameters and then setBindings, and the grid
 * layout saved under the form's Name is applied. The layout is saved again when the form closes.
 * Output buttons call accept with a visitor from OutputMng, and accept passes the grid, report
 * file, header and footer. Subclasses change a report by overriding these hooks.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PocketAccountingComplement.Logic;
using PocketAccountingComplement.OutPutGen;
using PocketAccountingComplement.Pref;
using PocketAccountingComplement.Util;

namespace PocketAccountingComplement.UI
{
    /// <summary>
    /// Inventory transactions report of the kinds in docKind ("1,17" sales, "2,18" purchases), and
    /// the base of the other reports: date range, search box, grid whose column 0 is the row
    /// number, total, sum of the selected rows, column layout, help and output.
    /// </summary>
    class FrmInvenTrans : Form, IPrintableElement
    {
        /// <summary>
        /// Comma-separated document kinds, such as "1,17", handed to InvenTrans.
        /// </summary>
        protected internal string docKind;
        /// <summary>
        /// Copied from the text boxes only by readParameters, so date1 and date2 hold the dates of
        /// the last query shown, not what is typed now.
        /// </summary>
        protected internal string date1;
        protected internal string date2;
        /// <summary>
        /// Replaced on each showRows; the search keys act on whichever source is current.
        /// </summary>
        protected internal BindingSource bindSource;

        protected internal DataGridView dataGridView1 = new DataGridView();
        protected internal Label lblSum = new Label();
        protected internal TextBox txtSum = new TextBox();
        protected internal ToolStripMenuItem mnuSum = new ToolStripMenuItem();
        protected internal TextBox txtDate1 = new TextBox();
        protected internal TextBox txtDate2 = new TextBox();
        protected internal Button btnShow = new Button();
        protected internal TextBox txtSearch = new TextBox();
        protected internal FlowLayoutPanel pnlTop = new FlowLayoutPanel();

        public FrmInvenTrans(string docKind)
        {
            this.docKind = docKind;
            // These virtual calls run before a subclass constructor body, but after subclass field
            // initializers, so subclass fields created with new already exist here.
            initControls();
            setProps();
            dataGridView1.AutoGenerateColumns = autoGenCols();
            if (!autoGenCols())
                addColumns();
        }

        private void initControls()
        {
            Width = 900;
            Height = 600;
            RightToLeft = RightToLeft.Yes;

            string today = PersianDate.today();
            // Start of the current Persian year: "1405/09/27" gives "1405/01/01".
            txtDate1.Text = today.Substring(0, 4) + "/01/01";
            txtDate2.Text = today;
            btnShow.Text = "نمایش";
            btnShow.Click += (s, e) => showRows();
            txtSearch.TextChanged += (s, e) => GridLayoutMng.filter(dataGridView1, txtSearch.Text);
            txtSearch.KeyDown += (s, e) => GridLayoutMng.handleSearchKeys(e.KeyCode, bindSource);

            pnlTop.Dock = DockStyle.Top;
            pnlTop.AutoSize = true;
            pnlTop.Controls.AddRange(new Control[] { label("از تاریخ"), txtDate1, label("تا تاریخ"), txtDate2, btnShow,
                label("جستجو"), txtSearch, outputButton("چاپ", this, OutputMng.getPrinterOutput),
                outputButton("اکسل", this, OutputMng.getExcelOutput), outputButton("PDF", this, OutputMng.getPDFOutput) });

            FlowLayoutPanel bottom = new FlowLayoutPanel();
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 32;
            lblSum.AutoSize = true;
            txtSum.ReadOnly = true;
            txtSum.Width = 200;
            bottom.Controls.AddRange(new Control[] { lblSum, txtSum });

            dataGridView1.Name = "dataGridView1";
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.ReadOnly = true;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Added before any bound column so the row number stays at index 0. It has no
            // DataPropertyName, and CellFormatting supplies its value.
            dataGridView1.Columns.Add("rowNum", "ردیف");
            dataGridView1.CellFormatting += (s, e) =>
            {
                // RowIndex -1 is the header row. The third row shows 3, counted in the grid's
                // current order.
                if (e.ColumnIndex == 0 && e.RowIndex >= 0)
                    e.Value = e.RowIndex + 1;
            };
            dataGridView1.CellPainting += setLTRCols;
            dataGridView1.CellDoubleClick += handleDblClick;
            mnuSum.Click += (s, e) => sumSelRows();
            dataGridView1.ContextMenuStrip = new ContextMenuStrip();
            dataGridView1.ContextMenuStrip.Items.Add(mnuSum);

            // The Fill grid is added first, so it is laid out after the top and bottom panels and
            // takes only the space they leave.
            Controls.Add(dataGridView1);
            Controls.Add(pnlTop);
            Controls.Add(bottom);

            Load += (s, e) =>
            {
                showRows();
                // Rows are bound before the layout is applied, so the saved settings reach bound
                // columns. Name, set in setProps, gives each report its own layout file.
                if (File.Exists(DirectoryMng.getGridLayoutStorage() + Name + ".xml"))
                    GridLayoutMng.loadstatdatatgrid(dataGridView1, Name);
            };
            Shown += (s, e) => autoShowHlp();
            FormClosing += (s, e) => GridLayoutMng.savestatdatatgrid(dataGridView1, Name);
        }

        internal static Label label(string text)
        {
            Label lbl = new Label();
            lbl.Text = text;
            lbl.AutoSize = true;
            return lbl;
        }

        /// <summary>
        /// visitor is a factory called on each click, so every click gets a visitor from OutputMng
        /// at that moment.
        /// </summary>
        internal static Button outputButton(string text, IPrintableElement element, Func<AccElementVisitor> visitor)
        {
            Button btn = new Button();
            btn.Text = text;
            btn.Click += (s, e) => element.accept(visitor());
            return btn;
        }

        private void showRows()
        {
            // setBindings reads date1 and date2, so readParameters must run first.
            readParameters();
            setBindings();
            // Mono's grid leaves a bound column's ValueType null, and filter needs it to find the
            // text columns.
            DataTable dt = ((DataSet)bindSource.DataSource).Tables[bindSource.DataMember];
            foreach (DataGridViewColumn col in dataGridView1.Columns)
                if (dt.Columns.Contains(col.DataPropertyName))
                    col.ValueType = dt.Columns[col.DataPropertyName].DataType;
        }

        public void accept(AccElementVisitor visitor)
        {
            visitor.visit(dataGridView1, getReprtFile(), getRepHeader(), getRepFooter());
        }

        protected virtual void setProps()
        {
            Name = "FrmInvenTrans";
            // A kind list that starts with AccDoc.CCredit titles the report as purchases; any
            // other list titles it as sales.
            string caption = docKind.StartsWith(AccDoc.CCredit) ? "خرید" : "فروش";
            Text = "گردش کالای " + caption;
            lblSum.Text = "مجموع سود";
            mnuSum.Text = "مجموع سود";
        }

        public virtual void addColumns()
        {
            GridLayoutMng.addColumn("docDate", "تاریخ", dataGridView1, false);
            GridLayoutMng.addColumn("txtDocKind", "نوع", dataGridView1, false);
            GridLayoutMng.addColumn("docNum", "شماره فاکتور", dataGridView1, false);
            GridLayoutMng.addColumn("fullName", "نام شخص", dataGridView1, false);
            DataGridViewTextBoxColumn col = GridLayoutMng.addColumn("articleName", "نام کالا/خدمات", dataGridView1, false);
            col.DefaultCellStyle.BackColor = Color.LightBlue;
            GridLayoutMng.addColumn("absCount", "تعداد", dataGridView1, false);
            GridLayoutMng.addColumn("theUnit", "واحد", dataGridView1, false);
            GridLayoutMng.addColumn("price", "قیمت", dataGridView1, true);
            GridLayoutMng.addColumn("profit", "سود", dataGridView1, true);
        }

        public virtual void setBindings()
        {
            double totalProfit = 0;
            // invenTransactions returns the rows and fills totalProfit through ref, starting from
            // 0.
            bindSource = InvenTrans.invenTransactions(ref totalProfit, docKind, date1, date2);
            dataGridView1.DataSource = bindSource;
            // A profit of 1234567 shows as "1,234,567".
            txtSum.Text = ThousandSep.addSeparators(totalProfit.ToString());
        }

        protected virtual bool autoGenCols()
        {
            return false;
        }

        protected virtual void readParameters()
        {
            date1 = txtDate1.Text;
            date2 = txtDate2.Text;
        }

        /// <summary>
        /// Empty hook; subclasses may paint cells here.
        /// </summary>
        protected virtual void setLTRCols(object sender, DataGridViewCellPaintingEventArgs e)
        {
        }

        protected virtual void sumSelRows()
        {
            // Sums the "profit" column through GridLayoutMng.sumCol for the Sum menu.
            double sum = GridLayoutMng.sumCol(dataGridView1, "profit");
            MessDlg.simpleMess("مجموع سود: " + ThousandSep.addSeparators(sum.ToString()));
        }

        /// <summary>
        /// Empty hook; subclasses may react to a double-click here.
        /// </summary>
        protected virtual void handleDblClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        protected virtual void autoShowHlp()
        {
            // When help on open is on, a missing help file makes ReadAllText throw.
            if (AppConfig.getShowHelp())
                MessDlg.simpleMess(File.ReadAllText(DirectoryMng.getHlpDir() + getHelpFileName() + ".txt"));
        }

        protected virtual string getHelpFileName()
        {
            return "invenTrans";
        }

        protected virtual string getReprtFile()
        {
            return "RptInvenTrans";
        }

        protected virtual string getRepHeader()
        {
            return Text;
        }

        protected virtual string getRepFooter()
        {
            // Gives, for example, "مجموع سود: 1,250", joining the label with the total shown.
            return lblSum.Text + ": " + txtSum.Text;
        }
    }
}
