/*
 * Loads the current settings into the fields when the form is built. Save writes all four values,
 * commits them once and closes. Closing the form any other way saves nothing.
 */
using System.Windows.Forms;
using PocketAccountingComplement.Pref;

namespace PocketAccountingComplement.UI
{
    /// <summary>
    /// Preferences that the reports read: currency, invoice header and footer, help on open.
    /// </summary>
    class FrmPref : Form
    {
        protected internal TextBox txtCurrency = new TextBox();
        protected internal TextBox txtInvHeader = new TextBox();
        protected internal TextBox txtInvFooter = new TextBox();
        protected internal CheckBox chkShowHelp = new CheckBox();
        protected internal Button btnOk = new Button();

        public FrmPref()
        {
            Text = "تنظیمات";
            Width = 420;
            Height = 260;
            RightToLeft = RightToLeft.Yes;
            txtCurrency.Text = AppConfig.getCurrency();
            txtInvHeader.Text = PrintPrefMng.getInvoiceHeader();
            txtInvFooter.Text = PrintPrefMng.getInvoiceFooter();
            chkShowHelp.Checked = AppConfig.getShowHelp();
            chkShowHelp.Text = "نمایش راهنما هنگام باز شدن گزارش";
            chkShowHelp.AutoSize = true;
            btnOk.Text = "ذخیره";
            btnOk.Click += (s, e) =>
            {
                AppConfig.saveCurrency(txtCurrency.Text);
                PrintPrefMng.saveInvoiceHeader(txtInvHeader.Text);
                PrintPrefMng.saveInvoiceFooter(txtInvFooter.Text);
                AppConfig.saveShowHelp(chkShowHelp.Checked);
                // Commits after all four saves, so one commit stores them together; the test
                // reloads the settings and finds them.
                AppConfig.commitPref();
                Close();
            };
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            // With two columns, controls fill row by row as label then field. The empty Labels
            // keep the check box and button in the second column.
            table.Controls.AddRange(new Control[] { FrmInvenTrans.label("واحد پول"), txtCurrency, FrmInvenTrans.label("سربرگ فاکتور"), txtInvHeader,
                FrmInvenTrans.label("پانویس فاکتور"), txtInvFooter, new Label(), chkShowHelp, new Label(), btnOk });
            // Only the text boxes are widened; labels keep their AutoSize width.
            foreach (Control c in table.Controls)
                if (c is TextBox)
                    c.Width = 250;
            Controls.Add(table);
            // Pressing Enter saves, as a click on btnOk does.
            AcceptButton = btnOk;
        }
    }
}
