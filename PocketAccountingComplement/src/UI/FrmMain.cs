/*
 * The main window. Its menu holds one factory per report and one for settings. Each click builds a
 * new form and shows it modelessly, so several reports can be open at once. Reports that ignore
 * their kind argument receive "".
 */
using System;
using System.Windows.Forms;
using PocketAccountingComplement.Logic;

namespace PocketAccountingComplement.UI
{
    /// <summary>
    /// Main window: its menu opens each report.
    /// </summary>
    class FrmMain : Form
    {
        protected internal MenuStrip menu = new MenuStrip();

        public FrmMain()
        {
            Text = "گزارش های حسابداری جیبی";
            Width = 800;
            Height = 500;
            RightToLeft = RightToLeft.Yes;
            ToolStripMenuItem reports = new ToolStripMenuItem("گزارش ها");
            // Comma-separated lists of document kinds. FrmInvenTrans titles a list that starts
            // with AccDoc.CCredit as purchases.
            reports.DropDownItems.Add(item("گردش کالای فروش", () => new FrmInvenTrans("1,17")));
            reports.DropDownItems.Add(item("گردش کالای خرید", () => new FrmInvenTrans("2,18")));
            reports.DropDownItems.Add(item("انبار", () => new FrmInventory("")));
            reports.DropDownItems.Add(item("فاکتورهای فروش", () => new FrmRepSellInv(AccDoc.CDebit)));
            reports.DropDownItems.Add(item("فاکتورهای خرید", () => new FrmRepSellInv(AccDoc.CCredit)));
            reports.DropDownItems.Add(item("چک های دریافتی", () => new FrmRepBankDocs(AccDoc.CChequeIn)));
            reports.DropDownItems.Add(item("چک های پرداختی", () => new FrmRepBankDocs(AccDoc.CChequeOut)));
            reports.DropDownItems.Add(item("حواله دریافتی", () => new FrmRepBankDocs(AccDoc.CBankTranIn)));
            reports.DropDownItems.Add(item("حواله پرداختی", () => new FrmRepBankDocs(AccDoc.CBankTranOut)));
            reports.DropDownItems.Add(item("هزینه ها", () => new FrmRepExpenIncom(AccDoc.CExpense)));
            reports.DropDownItems.Add(item("درآمدها", () => new FrmRepExpenIncom(AccDoc.CIncome)));
            // Both forms ignore docKind, so "" is passed.
            reports.DropDownItems.Add(item("صورت حساب شخص", () => new FrmPersonTrans("")));
            reports.DropDownItems.Add(item("فروش به تفکیک کالا", () => new FrmTotalSellSum("")));
            menu.Items.Add(reports);
            // Settings is a top-level item whose click opens the preferences form directly.
            menu.Items.Add(item("تنظیمات", () => new FrmPref()));
            MainMenuStrip = menu;
            Controls.Add(menu);
        }

        private static ToolStripMenuItem item(string text, Func<Form> create)
        {
            ToolStripMenuItem mnu = new ToolStripMenuItem(text);
            // create is called on every click, so reopening a report rebuilds it and rereads its
            // saved layout.
            mnu.Click += (s, e) => create().Show();
            return mnu;
        }
    }
}
