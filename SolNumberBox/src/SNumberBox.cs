/*
 * A TextBox that limits typing to digits, editing keys and, when switched on, one leading plus or
 * minus sign. On each key press OnKeyDown decides whether the key is allowed and sets ReadOnly
 * before the base handler runs, so a rejected key meets a read-only box and types nothing.
 * AllowMinus and AllowPlus enable the two signs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolNumberBox {
    public class SNumberBox : TextBox {
        private const char CSUBTRACT = '-';
        private const char CADD = '+';
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)

        {
            // The container made in InitializeComponent is released only on an explicit dispose,
            // not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;
        private bool allowMinus = false;
        private bool allowPlus = false;
        public SNumberBox() {
            // この呼び出しは、Windows フォーム デザイナで必要です。
            InitializeComponent();
            // InitializeComponent() 呼び出しの後で初期化を追加します。
            this.BackColor = Color.White;
        }

        /// <summary>
        /// デザイナサポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }

        protected override void OnKeyDown(KeyEventArgs e) {
            // Shifted top-row digits are rejected because they type symbols. Example: with
            // AllowMinus on and text "12", minus at caret 0 is accepted; on "-12" it is rejected
            // because NoSignAdded is false.
            if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9 || e.Shift == true) &&
                (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9) &&
                (e.KeyCode != Keys.Delete && e.KeyCode != Keys.Back) &&
                !(AllowMinus && e.KeyCode == Keys.Subtract && SelectionStart == 0 && NoSignAdded()) &&
                !(AllowMinus && e.KeyCode == Keys.OemMinus && e.Shift == false && SelectionStart == 0 && NoSignAdded()) &&
                !(AllowPlus && e.KeyCode == Keys.Add && SelectionStart == 0 && NoSignAdded()) &&
                !(AllowPlus && e.KeyCode == Keys.Oemplus && e.Shift == true && SelectionStart == 0 && NoSignAdded())
                ) {
                // ReadOnly stays set until the next key down.
                this.ReadOnly = true;
            }
            else {
                this.ReadOnly = false;
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Checks the whole text, not just the first character.
        /// </summary>
        private bool NoSignAdded() {
            return Text.IndexOf(CSUBTRACT) == -1 && Text.IndexOf(CADD) == -1;
        }

        [Category("NumberBox")]
        [Description("Can the user enter the minus sign?")]
        public bool AllowMinus
        {
            get { return (allowMinus); }
            set { allowMinus = value; }
        }
        [Description("Can the user enter the plus sign?")]
        [Category("NumberBox")]
        public bool AllowPlus
        {
            get { return (allowPlus); }
            set { allowPlus = value; }
        }
    }
}
