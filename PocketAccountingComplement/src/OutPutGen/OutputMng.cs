/*
 * Holds the printer, Excel and PDF output visitors in static fields that all callers share.
 * createReals or createFakes must run first, because before either call the getters return null. A
 * later call to either method replaces all three visitors at once.
 */
using PocketAccountingComplement.Logic;

namespace PocketAccountingComplement.OutPutGen
{
  class OutputMng
  {
    static AccElementVisitor printerOutput;
    static AccElementVisitor excelOutput;
    static AccElementVisitor pdfOutput;

    public static void createFakes()
    {
      printerOutput = new AccElementFakeVisitor();
      excelOutput = new AccElementFakeVisitor();
      pdfOutput = new AccElementFakeVisitor();
    }

    public static void createReals()
    {
      printerOutput = new AccElementPrintVisitor();
      excelOutput = new AccElementExcelVisitor();
      pdfOutput = new AccElementPDFVisitor();
    }

    public static AccElementVisitor getPrinterOutput()
    {
      return printerOutput;
    }

    public static AccElementVisitor getExcelOutput()
    {
      return excelOutput;
    }

    public static AccElementVisitor getPDFOutput()
    {
      return pdfOutput;
    }

  }

}
