using PocketAccountingComplement.Pref;

namespace PocketAccountingComplement.OutPutGen
{
  /// <summary>
  /// Fills the report as the print visitor does and writes it as a PDF file.
  /// </summary>
  public class AccElementPDFVisitor : AccElementPrintVisitor
  {
    protected override void output(PreviewFrm2 prwFrm)
    {
      saveRendered(prwFrm, "PDF", "pdf", AppConfig.getPDFDir(), AppConfig.savePDFDir);
    }
  }
}
