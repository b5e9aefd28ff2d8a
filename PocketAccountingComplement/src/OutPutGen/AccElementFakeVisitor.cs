/*
 * A visitor whose two visit overloads do nothing, so any element can accept it and no output is
 * made.
 */
using PocketAccountingComplement.Logic;
using System;
using System.Windows.Forms;

namespace PocketAccountingComplement.OutPutGen
{
  /// <summary>
  /// Outputs nothing (OutputMng.createFakes).
  /// </summary>
  public class AccElementFakeVisitor : AccElementVisitor
  {
    public override void visit(DataGridView dgv, String rdlcName, String header, String footer)
    {
    }

    public override void visit(AccDoc accDoc, DataGridView dgv, String rdlcName)
    {
    }
  }
}
