using Microsoft.Reporting.WinForms;
using System.Windows.Forms;

namespace PocketAccountingComplement.OutPutGen
{
  /// <summary>
  /// Print preview of a report; the report is refreshed when the form is shown.
  /// </summary>
  public class PreviewFrm2 : Form
  {
    private ReportViewer reportViewer1 = new ReportViewer();

    public PreviewFrm2()
    {
      Text = "پیش نمایش چاپ";
      Width = 800;
      Height = 600;
      reportViewer1.Dock = DockStyle.Fill;
      Controls.Add(reportViewer1);
      Load += (s, e) => reportViewer1.RefreshReport();
    }

    public LocalReport getLocalRep()
    {
      return reportViewer1.LocalReport;
    }
  }
}
