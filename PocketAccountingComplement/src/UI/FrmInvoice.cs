/*
 * Shows one invoice. Only create can build it: create sets the document, writes the header label
 * from the AccDoc getters, adds five bound columns and binds the lines from
 * InvenTrans.articleTrans. The print, Excel and PDF buttons call accept, which passes the document
 * and grid to the visitor with RptInvoice.
 */
using System.Windows.Forms;
using PocketAccountingComplement.Logic;
using PocketAccountingComplement.OutPutGen;
using PocketAccountingComplement.Pref;
using PocketAccountingComplement.Util;

namespace PocketAccountingComplement.UI
{
    /// <summary>
    /// One invoice with its inventory lines; prints and exports through the invoice report.
    /// </summary>
    class FrmInvoice : Form, IPrintableElement
    {
        /// <summary>
        /// Set by create after construction; accept relies on it being set.
        /// </summary>
        private AccDoc accDoc;
        protected internal Label lblInfo = new Label();
        protected internal DataGridView dataGridView1 = new DataGridView();

        public static FrmInvoice create(AccDoc accDoc)
        {
            FrmInvoice frm = new FrmInvoice();
            frm.accDoc = accDoc;
            // Opened from the sales and purchase invoices report, so the kind is 1 or 2.
            string[] kinds = { "", "فروش", "خرید" };
            // getDocKind must be "1" (sales) or "2" (purchase). "0" gives a title with no kind,
            // and any other value throws.
            frm.Text = "فاکتور " + kinds[int.Parse(accDoc.getDocKind())];
            // Three lines of information: number, date and person; both descriptions; amount with
            // currency. A document with no person shows an empty name.
            frm.lblInfo.Text = "شماره: " + accDoc.getDocNum() + "    تاریخ: " + PersianDate.alPhaForm(accDoc.getDocDate())
                + "    نام شخص: " + Persons.getPersonName(accDoc.getPersonId()) + "\n"
                + accDoc.getDocDesc() + " " + accDoc.getDocDesc2() + "\n"
                + "مبلغ فاکتور: " + accDoc.getDocAmount() + " " + AppConfig.getCurrency();
            GridLayoutMng.addColumn("articleName", "نام کالا/خدمات", frm.dataGridView1, false);
            GridLayoutMng.addColumn("countDisplay", "تعداد", frm.dataGridView1, false);
            GridLayoutMng.addColumn("theUnit", "واحد", frm.dataGridView1, false);
            GridLayoutMng.addColumn("price", "قیمت", frm.dataGridView1, true);
            GridLayoutMng.addColumn("totalPrice", "مبلغ", frm.dataGridView1, true);
            frm.dataGridView1.DataSource = InvenTrans.articleTrans(accDoc);
            return frm;
        }

        private FrmInvoice()
        {
            Width = 700;
            Height = 450;
            RightToLeft = RightToLeft.Yes;
            lblInfo.Dock = DockStyle.Top;
            lblInfo.Height = 60;
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.ReadOnly = true;
            dataGridView1.AllowUserToAddRows = false;
            // Only the five columns create adds are shown, not every column of the bound source.
            dataGridView1.AutoGenerateColumns = false;
            FlowLayoutPanel bottom = new FlowLayoutPanel();
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 32;
            // Each button passes this form, so a click calls accept below with a new visitor.
            bottom.Controls.Add(FrmInvenTrans.outputButton("چاپ", this, OutputMng.getPrinterOutput));
            bottom.Controls.Add(FrmInvenTrans.outputButton("اکسل", this, OutputMng.getExcelOutput));
            bottom.Controls.Add(FrmInvenTrans.outputButton("PDF", this, OutputMng.getPDFOutput));
            // The Fill grid is added first so the docked label and button panel keep their edges.
            Controls.Add(dataGridView1);
            Controls.Add(lblInfo);
            Controls.Add(bottom);
        }

        public void accept(AccElementVisitor visitor)
        {
            visitor.visit(accDoc, dataGridView1, "RptInvoice");
        }
    }
}
