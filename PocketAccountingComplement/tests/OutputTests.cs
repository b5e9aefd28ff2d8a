/*
 * Tests the printed, Excel and PDF outputs of report and invoice forms against a sample database
 * that the constructor rebuilds for every test. Printing goes through the form's accept with the
 * printer visitor, which opens a PreviewFrm2. shownPreview renders that preview's report as text:
 * one tab-separated "name value" line per parameter, then the field names and one line per row for
 * each data set. The export tests subclass the Excel and PDF visitors so pickFile returns a fixed
 * path instead of asking the user, and they record the folder each export is offered.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PocketAccountingComplement.Logic;
using PocketAccountingComplement.OutPutGen;
using PocketAccountingComplement.Pref;
using PocketAccountingComplement.UI;
using Xunit;

namespace PocketAccountingComplement.Tests
{
    public class OutputTests
    {
        public OutputTests()
        {
            // xUnit builds a new instance for each test, so each test gets its own database file;
            // create also points AppConfig at it.
            PocketDb.create();
        }

        static string shownPreview()
        {
            // Forms are not closed here, so several previews can be open; Last takes the newest
            // one.
            PreviewFrm2 preview = Application.OpenForms.OfType<PreviewFrm2>().Last();
            // The format name does not change the rendered text, so "Image" and "PDF" yield the
            // same tab-joined lines.
            return Encoding.UTF8.GetString(preview.getLocalRep().Render("Image"));
        }

        [Fact]
        public void ReportPrintPreviewShowsHeaderFooterAndRows()
        {
            FrmRepExpenIncom frm = PocketDb.open(new FrmRepExpenIncom("11"));
            frm.accept(OutputMng.getPrinterOutput());
            string text = shownPreview();
            Assert.Contains("گزارش هزینه ها", text);
            Assert.Contains("مجموع هزینه ها: 50", text);
            // A data row renders as its fields joined by tabs: date, summary and amount.
            Assert.Contains("1405/05/01\tهزینه rent May\t50", text);
        }

        [Fact]
        public void InvoicePrintsWithItsParametersAndLines()
        {
            // The currency is saved before the invoice is built, which is why the invoiceTotal
            // line ends in that unit.
            AppConfig.saveCurrency("ریال");
            FrmInvoice.create(new AccDoc(AccDoc.selectDoc("1"), null)).accept(OutputMng.getPrinterOutput());
            string text = shownPreview();
            foreach (string value in new[] { "invoiceKind\tفاکتور فروش", "invoiceNum\t101", "personName\tAli", "invoiceDate\t1 اردیبهشت 1405",
                                             "invoiceDesc\tsale", "invoiceTotal\tمبلغ فاکتور: 300 ریال", "Pen\t2\tpcs\t150\t300" })
                Assert.Contains(value, text);
        }

        class ExcelTo : AccElementExcelVisitor
        {
            public string file, offeredDir;
            /// <summary>
            /// Records the folder that would be offered and returns the fixed path plus the
            /// visitor's extension, so the export writes to a known file.
            /// </summary>
            protected override string pickFile(string dir, string ext) { offeredDir = dir; return file + "." + ext; }
        }

        class PdfTo : AccElementPDFVisitor
        {
            public string file, offeredDir;
            protected override string pickFile(string dir, string ext) { offeredDir = dir; return file + "." + ext; }
        }

        [Fact]
        public void ExcelAndPdfExportsWriteTheRowsAndRememberTheFolder()
        {
            // A fresh folder keeps the remembered directory distinct from any folder an earlier
            // run left in the settings.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            FrmInventory frm = PocketDb.open(new FrmInventory(""));
            ExcelTo excel = new ExcelTo { file = Path.Combine(dir, "stock") };
            frm.accept(excel);
            // offeredDir is overwritten on each call, so after this second export it holds the
            // folder the first export wrote to.
            frm.accept(excel);
            Assert.Equal(dir, excel.offeredDir);
            Assert.Contains("Pen\t10\tpcs\tbox\t12\t100\t150", File.ReadAllText(excel.file + ".xls"));

            PdfTo pdf = new PdfTo { file = Path.Combine(dir, "stock") };
            frm.accept(pdf);
            // The PDF visitor stores its folder in AppConfig rather than in a field, so this
            // checks the saved setting.
            Assert.Equal(dir, AppConfig.getPDFDir());
            Assert.Contains("Book\t5", File.ReadAllText(pdf.file + ".pdf"));
        }
    }
}
