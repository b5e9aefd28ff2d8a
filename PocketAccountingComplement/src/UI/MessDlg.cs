/*
 * Shows a message in an OK box with an information icon and an empty title, right-aligned and read
 * right to left.
 */
using System.Windows.Forms;

namespace PocketAccountingComplement.UI
{
    class MessDlg
    {
        public static void simpleMess(string mess)
        {
            MessageBox.Show(mess, "", MessageBoxButtons.OK, MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
        }
    }
}
