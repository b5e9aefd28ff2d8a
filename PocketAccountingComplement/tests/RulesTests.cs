/*
 * Checks the rules of the helpers and settings: separators added and removed, Persian dates with
 * the month spelled out, invoice amounts and lines signed by document kind, each preference name
 * present in Settings, and a help text file for each report. Only the tests that read documents or
 * build report forms create the sample database.
 */
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PocketAccountingComplement.Const;
using PocketAccountingComplement.Logic;
using PocketAccountingComplement.UI;
using PocketAccountingComplement.Util;
using Xunit;

namespace PocketAccountingComplement.Tests
{
    public class RulesTests
    {
        [Theory]
        [InlineData("1234567.5", "1,234,567.5")]
        [InlineData("-1234", "-1,234")]
        [InlineData("999", "999")]
        public void ThousandSeparatorsKeepSignAndDecimals(string plain, string separated)
        {
            Assert.Equal(separated, ThousandSep.addSeparators(plain));
            // Removing separators must give back the exact input, keeping the minus sign and the
            // decimal part.
            Assert.Equal(plain, ThousandSep.removeSeps(separated));
        }

        [Fact]
        public void PersianDateSpellsTheMonth()
        {
            Assert.Equal("27 آذر 1405", PersianDate.alPhaForm("1405/09/27"));
            Assert.Equal("1 فروردین 1404", PersianDate.alPhaForm("1404/01/01"));
        }

        [Theory]
        [InlineData("1", "300", "2", "300")]
        [InlineData("2", "1,000", "4", "1000")]
        [InlineData("8", "150", "1", "150")]
        public void InvoiceAmountAndLinesTakeTheSignOfTheirKind(string docId, string amount, string count, string total)
        {
            PocketDb.create();
            // Documents 1, 2 and 8 come from the sample data. The document amount is formatted
            // with separators ("1,000"), while the line totals are plain ("1000").
            AccDoc doc = new AccDoc(AccDoc.selectDoc(docId), null);
            Assert.Equal(amount, doc.getDocAmount());
            DataRowView line = (DataRowView)InvenTrans.articleTrans(doc)[0];
            Assert.Equal(count, line["countDisplay"].ToString());
            Assert.Equal(total, line["totalPrice"].ToString());
        }

        [Fact]
        public void EveryPreferenceNameIsASetting()
        {
            // The value of each public field of CmplConst must name a Settings property, and the
            // indexer returns null for an unknown name.
            foreach (FieldInfo f in typeof(CmplConst).GetFields())
                Assert.NotNull(Properties.Settings.Default.Properties[(string)f.GetValue(null)]);
        }

        [Fact]
        public void EveryReportNamesAHelpTextThatShips()
        {
            PocketDb.create();
            // getHelpFileName is private on FrmInvenTrans and is invoked on each derived report
            // form.
            MethodInfo helpName = typeof(FrmInvenTrans).GetMethod("getHelpFileName", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (Form frm in new Form[] { new FrmInvenTrans("1,17"), new FrmInventory(""), new FrmRepSellInv("1"), new FrmRepBankDocs("5"), new FrmRepExpenIncom("11") })
                Assert.True(File.Exists(DirectoryMng.getHlpDir() + helpName.Invoke(frm, null) + ".txt"), frm.Name);
        }
    }
}
