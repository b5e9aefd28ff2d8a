using PocketAccountingComplement.Logic;
using System;
using System.Windows.Forms;

namespace PocketAccountingComplement.OutPutGen
{
  /// <summary>
  /// Output of a report grid or of an invoice with its lines, through the named .rdlc.
  /// </summary>
  public abstract class AccElementVisitor
  {
    public abstract void visit(DataGridView dgv, String rdlcName, String header, String footer);

    public abstract void visit(AccDoc accDoc, DataGridView dgv, String rdlcName);
  }
}
