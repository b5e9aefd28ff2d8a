using PocketAccountingComplement.Pref;

namespace PocketAccountingComplement.OutPutGen
{
  /// <summary>
  /// Fills the report as the print visitor does and writes it as an Excel file.
  /// </summary>
  public class AccElementExcelVisitor : AccElementPrintVisitor
  {
    protected override void output(PreviewFrm2 prwFrm)
    {
      saveRendered(prwFrm, "Excel", "xls", AppConfig.getExcelDir(), AppConfig.saveExcelDir);
    }
  }
}
