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
        private AccDoc accDoc;
        protected internal Label lblInfo = new Label();
        protected internal DataGridView dataGridView1 = new DataGridView();

        public static FrmInvoice create(AccDoc accDoc)
        {
            FrmInvoice frm = new FrmInvoice();
            frm.accDoc = accDoc;
            string[] kinds = { "", "فروش", "خرید" };
            string kind = accDoc.getDocKind();
            frm.Text = "فاکتور " + (kind == AccDoc.CRetSell ? "برگشت فروش" : kind == AccDoc.CRetBuy ? "برگشت خرید" : kinds[int.Parse(kind)]);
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
            dataGridView1.AutoGenerateColumns = false;
            FlowLayoutPanel bottom = new FlowLayoutPanel();
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 32;
            bottom.Controls.Add(outputButton("چاپ", OutputMng.getPrinterOutput()));
            bottom.Controls.Add(outputButton("اکسل", OutputMng.getExcelOutput()));
            bottom.Controls.Add(outputButton("PDF", OutputMng.getPDFOutput()));
            Controls.Add(dataGridView1);
            Controls.Add(lblInfo);
            Controls.Add(bottom);
        }

        private Button outputButton(string text, AccElementVisitor visitor)
        {
            Button btn = new Button();
            btn.Text = text;
            btn.Click += (s, e) => accept(visitor);
            return btn;
        }

        public void accept(AccElementVisitor visitor)
        {
            visitor.visit(accDoc, dataGridView1, "RptInvoice");
        }
    }
}
