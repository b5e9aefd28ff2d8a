/*
 * Extends the inventory form. setProps adds a person list and a detail box to the top panel, and
 * readParameters also reads the selected person id. setBindings calls PersonTrans.allTransDetail
 * or allTrans, depending on the box. Both fill the debit sum, credit sum and balance through ref.
 * The balance goes into the sum box, and the footer joins both sums with the base footer.
 */
using System;
using System.Windows.Forms;
using PocketAccountingComplement.Logic;
using PocketAccountingComplement.Util;

namespace PocketAccountingComplement.UI
{
    /// <summary>
    /// A person's account between two dates (an empty first date lists every row), newest first,
    /// with the carried-over row and the running balance; the detailed form lists inventory lines
    /// in place of the invoices that have them. docKind is not used.
    /// </summary>
    class FrmPersonTrans : FrmInvenTrans
    {
        protected internal ComboBox cmbPerson = new ComboBox();
        protected internal CheckBox chkDetail = new CheckBox();
        private long personId;
        /// <summary>
        /// Totals of the last query shown; setBindings resets them and the footer reads them.
        /// </summary>
        private double debitSum, creditSum;

        public FrmPersonTrans(string docKind) : base(docKind)
        {
        }
        override protected void setProps()
        {
            Name = "FrmPersonTrans";
            Text = "صورت حساب شخص";
            lblSum.Text = "مانده";
            mnuSum.Text = "مجموع بدهکار و بستانکار";
            // Runs inside the base constructor; cmbPerson already exists because field
            // initializers run first. Setting DataSource here queries the persons table at
            // construction.
            cmbPerson.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPerson.DisplayMember = "fullName";
            cmbPerson.ValueMember = "_id";
            cmbPerson.DataSource = Persons.getPersons();
            chkDetail.Text = "ریز اقلام";
            pnlTop.Controls.Add(cmbPerson);
            pnlTop.Controls.Add(chkDetail);
            // Indexes 0 and 1 place the person list and the detail box before the date boxes in
            // the flow panel.
            pnlTop.Controls.SetChildIndex(cmbPerson, 0);
            pnlTop.Controls.SetChildIndex(chkDetail, 1);
        }
        public override void addColumns()
        {
            GridLayoutMng.addColumn("inDate", "تاریخ", dataGridView1, false);
            GridLayoutMng.addColumn("summary", "شرح", dataGridView1, false).Width = 300;
            GridLayoutMng.addColumn("debit", "بدهکار", dataGridView1, true);
            GridLayoutMng.addColumn("credit", "بستانکار", dataGridView1, true);
            GridLayoutMng.addColumn("balance", "مانده", dataGridView1, true);
        }
        override protected void readParameters()
        {
            base.readParameters();
            // SelectedValue is the _id set by ValueMember; when nothing is selected it is null,
            // and Convert.ToInt64 gives 0.
            personId = Convert.ToInt64(cmbPerson.SelectedValue);
        }
        public override void setBindings()
        {
            double balance = 0;
            // The ref totals start at 0 on every show, so a second query does not add to the
            // first.
            debitSum = 0;
            creditSum = 0;
            if (chkDetail.Checked)
                bindSource = PersonTrans.allTransDetail(personId, ref debitSum, ref creditSum, ref balance, date1, date2);
            else
                bindSource = PersonTrans.allTrans(personId, ref debitSum, ref creditSum, ref balance, date1, date2);
            dataGridView1.DataSource = bindSource;
            txtSum.Text = ThousandSep.addSeparators(balance.ToString());
        }
        override protected void sumSelRows()
        {
            // Sums the debit and credit columns separately through GridLayoutMng.sumCol.
            MessDlg.simpleMess("بدهکار: " + ThousandSep.addSeparators(GridLayoutMng.sumCol(dataGridView1, "debit").ToString())
                + "    بستانکار: " + ThousandSep.addSeparators(GridLayoutMng.sumCol(dataGridView1, "credit").ToString()));
        }
        override protected string getHelpFileName()
        {
            return "personTrans";
        }
        override protected string getReprtFile()
        {
            return "RptPersonTrans";
        }
        override protected string getRepHeader()
        {
            // Adds the chosen person's name, as shown in the list.
            return Text + " " + cmbPerson.Text;
        }
        override protected string getRepFooter()
        {
            // In the tests this gives "جمع بدهکار: 400    جمع بستانکار: 620    مانده: -220".
            return "جمع بدهکار: " + ThousandSep.addSeparators(debitSum.ToString()) + "    جمع بستانکار: "
                + ThousandSep.addSeparators(creditSum.ToString()) + "    " + base.getRepFooter();
        }
    }
}
