/*
 * Fills a local report from the table behind a grid and shows it. Both visit overloads take the
 * DataTable behind the grid's BindingSource, point the report at an .rdlc file in the report
 * directory, attach the table as DataSet1, set named parameters and then pass the preview form to
 * output. The first overload takes its title and footer from the caller. The second builds invoice
 * parameters from an AccDoc and the print preferences. saveRendered and pickFile render the same
 * report to a file instead.
 */
using Microsoft.Reporting.WinForms;
using PocketAccountingComplement.Logic;
using PocketAccountingComplement.Pref;
using PocketAccountingComplement.Util;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace PocketAccountingComplement.OutPutGen
{
  public class AccElementPrintVisitor : AccElementVisitor
  {
    public override void visit(DataGridView dgv, String rdlcName, String header, String footer)
    {
      // The grid must be bound through a BindingSource whose DataSource is a DataSet and whose
      // DataMember names one of its tables, or these casts throw.
      BindingSource bs = (BindingSource)dgv.DataSource;
      String tableName = bs.DataMember;
      DataSet ds = (DataSet)bs.DataSource;
      DataTable dt = ds.Tables[tableName];
      PreviewFrm2 prwFrm = new PreviewFrm2();
      LocalReport rep = prwFrm.getLocalRep();

      // The parts are joined with no separator: for rdlcName "sales" the path is the report
      // directory string followed directly by "sales.rdlc".
      rep.ReportPath = DirectoryMng.getRepDir() + rdlcName + ".rdlc";
      // The data source name and every parameter name set below must match what the .rdlc file
      // declares.
      rep.DataSources.Add(new ReportDataSource("DataSet1", dt));

      ReportParameter rp = new ReportParameter("paramTlt");
      rp.Values.Add(header);
      ReportParameter rp2 = new ReportParameter("paramFooter");
      rp2.Values.Add(footer);

      rep.SetParameters(rp);
      rep.SetParameters(rp2);
      output(prwFrm);
    }

    public override void visit(AccDoc accDoc, DataGridView dgv, String rdlcName)
    {
      // The binding requirement and report setup are the same as in the other overload; only the
      // parameters differ.
      BindingSource bs = (BindingSource)dgv.DataSource;
      String tableName = bs.DataMember;
      DataSet ds = (DataSet)bs.DataSource;
      DataTable dt = ds.Tables[tableName];
      PreviewFrm2 prwFrm = new PreviewFrm2();
      LocalReport rep = prwFrm.getLocalRep();

      rep.ReportPath = DirectoryMng.getRepDir() + rdlcName + ".rdlc";
      rep.DataSources.Add(new ReportDataSource("DataSet1", dt));

      ReportParameter rp = new ReportParameter("invoiceHeader");
      rp.Values.Add(PrintPrefMng.getInvoiceHeader());

      ReportParameter rp2 = new ReportParameter("invoiceFooter");
      rp2.Values.Add(PrintPrefMng.getInvoiceFooter());

      ReportParameter rp3 = new ReportParameter("invoiceNum");
      rp3.Values.Add(accDoc.getDocNum());

      ReportParameter rp4 = new ReportParameter("personName");
      rp4.Values.Add(Persons.getPersonName(accDoc.getPersonId()));

      ReportParameter rp5 = new ReportParameter("invoiceDate");
      rp5.Values.Add(PersianDate.alPhaForm(accDoc.getDocDate()));

      // The array is indexed by the numeric document kind. Only 1, 2, 17 and 18 have a label, so
      // any other kind prints just the prefix word.
      String[] docKind = { "",
                           "فروش",
                           "خرید" ,
                           "",
                           "",
                           "",
                           "",
                           "",
                           "",
                           "",
                           "",
                           "",
                           "",
                           "",
                           "",
                           "",
                           "",
                           "برگشت فروش",
                           "برگشت خرید"
                         };

      ReportParameter rp6 = new ReportParameter("invoiceKind");
      // getDocKind must parse as an integer from 0 to 18. Non-numeric text throws FormatException,
      // and a larger number throws IndexOutOfRangeException before the preview opens.
      rp6.Values.Add("فاکتور " + docKind[int.Parse(accDoc.getDocKind())]);

      ReportParameter rp7 = new ReportParameter("invoiceDesc");
      rp7.Values.Add(accDoc.getDocDesc());

      ReportParameter rp8 = new ReportParameter("invoiceExtraDesc");
      rp8.Values.Add(accDoc.getDocDesc2());

      ReportParameter rp9 = new ReportParameter("invoiceTotal");
      rp9.Values.Add("مبلغ فاکتور: " + accDoc.getDocAmount() + " " + AppConfig.getCurrency());

      rep.SetParameters(rp);
      rep.SetParameters(rp2);
      rep.SetParameters(rp3);
      rep.SetParameters(rp4);
      rep.SetParameters(rp5);
      rep.SetParameters(rp6);
      rep.SetParameters(rp7);
      rep.SetParameters(rp8);
      rep.SetParameters(rp9);
      output(prwFrm);
    }

    /// <summary>
    /// The last step of both visits: shows the filled report.
    /// </summary>
    protected virtual void output(PreviewFrm2 prwFrm)
    {
      prwFrm.Show();
    }

    /// <summary>
    /// Renders the filled report in the format, writes it to a file picked in dir and keeps the
    /// folder picked with saveDir.
    /// </summary>
    protected void saveRendered(PreviewFrm2 prwFrm, String format, String ext, String dir, Action<String> saveDir)
    {
      // A null name means the dialog was cancelled, so nothing is rendered or stored.
      String fileName = pickFile(dir, ext);
      if (fileName == null)
        return;
      File.WriteAllBytes(fileName, prwFrm.getLocalRep().Render(format));
      // saveDir gets only the folder of the chosen file, and only after the write succeeds, so a
      // failed write leaves the stored folder unchanged.
      saveDir(Path.GetDirectoryName(fileName));
      AppConfig.commitPref();
    }

    protected virtual String pickFile(String dir, String ext)
    {
      SaveFileDialog dlg = new SaveFileDialog();
      dlg.InitialDirectory = dir;
      dlg.Filter = "*." + ext + "|*." + ext;
      // The filter allows one extension, e.g. ext "pdf" gives "*.pdf|*.pdf". The full path is
      // returned on OK and null otherwise.
      return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : null;
    }
  }
}
