/*
 * Stateless grid helpers. They create bound text columns, save and restore column widths and order
 * as XML files in the grid layout storage, and sum a column over the selected rows. They also
 * build a row filter from free text across all bound columns, and move a BindingSource's current
 * row with arrow and page keys. Save and load must use the same file name.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace PocketAccountingComplement.Util
{
  class GridLayoutMng
  {
    public static DataGridViewTextBoxColumn addColumn(String fieldName,
                                                String caption,
                                                DataGridView dgv,
                                                bool moneySep = false)
    {
      DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();

      col.DataPropertyName = fieldName;
      col.HeaderText = caption;
      col.Name = fieldName;
      // Groups digits and shows up to three decimals, and the final zero keeps one digit: with
      // comma grouping, 1234567.5 shows as 1,234,567.5 and 0 as 0.
      if (moneySep) col.DefaultCellStyle.Format = "###,###,###,##0.###";
      dgv.Columns.Add(col);
      return col;
    }

    public static void savestatdatatgrid(System.Windows.Forms.DataGridView DG, String fileName)
    {
      //در ابتدا ساختار جدول آمار گیری ایجاد می شود

      DataTable Mydatatable = new DataTable(DG.Name);

      //ایجاد ستونهای مربوطه در جدول

      Mydatatable.Columns.Add("name");
      Mydatatable.Columns.Add("width");
      Mydatatable.Columns.Add("index");

      //اضافه کردن رکوردها

      for (int i = 0; i < DG.Columns.Count; i++)
      {
        DataRow row = Mydatatable.NewRow();
        row["name"] = DG.Columns[i].Name;
        row["width"] = DG.Columns[i].Width;
        row["index"] = DG.Columns[i].DisplayIndex;
        Mydatatable.Rows.Add(row);
      }

      //ذخیره کردن آمار گیری در فایل    

      Mydatatable.WriteXml(DirectoryMng.getGridLayoutStorage() + fileName + ".xml");
      Mydatatable.WriteXmlSchema(DirectoryMng.getGridLayoutStorage() + fileName + ".csx");
    }

    public static void loadstatdatatgrid(System.Windows.Forms.DataGridView myDataGridView1, String fileName)
    {

      try
      {
        DataTable Mydatatable = new DataTable();

        Mydatatable.ReadXmlSchema(DirectoryMng.getGridLayoutStorage() + fileName + ".csx");
        // The schema is read before the data. Each row holds the column name, width and display
        // index in that order.
        Mydatatable.ReadXml(DirectoryMng.getGridLayoutStorage() + fileName + ".xml");

        foreach (DataRow r in Mydatatable.Rows)
        {
          myDataGridView1.Columns[r[0].ToString()].Width = int.Parse(r[1].ToString());
          myDataGridView1.Columns[r[0].ToString()].DisplayIndex = int.Parse(r[2].ToString());
        }
      }
      catch
      {
        // Any failure, such as a missing file or a saved column name the grid no longer has, stops
        // the restore at that row and shows this message.
        MessageBox.Show("خطا در بازیابی اندازه ستون ها");
      }
    }

    public static double sumCol(DataGridView dgv, String colName)
    {
      double sum = 0;

      foreach (DataGridViewRow dr in dgv.Rows)
      {
        if (dr.Selected) //only selected rows
        {
          // Each selected cell value must be a boxed double, so an int, decimal or null value
          // throws. With no rows selected the sum is 0.
          sum += (double)dr.Cells[colName].Value;
        }
      }

      return sum;
    }


    public static void filter(DataGridView dgv, String filterStr)
    {
      try
      {
        BindingSource bs = (BindingSource)dgv.DataSource;
        String s = "";

        if (filterStr == "")
        {
          bs.Filter = "";
          return;
        }

        foreach (DataGridViewColumn col in dgv.Columns)
        {
          if (col.DataPropertyName != "")
          {
            // String columns match the text anywhere. Other columns are compared only when the
            // text is numeric, and the number is written in invariant culture so that '.' is
            // always the decimal point.
            if (col.ValueType == typeof(String))
              s = s + col.DataPropertyName + " like " + StrPross.quote("%" + filterStr + "%") + " or ";
            else
              if (StrPross.isNum(filterStr))
              s = s + col.DataPropertyName + " = " + Double.Parse(filterStr).ToString(CultureInfo.InvariantCulture) + " or ";
          }
        }

        // Cuts "or " from the final " or ", e.g. "name like '%12%' or amount = 12 ". If no clause
        // was added, s is empty, Remove throws, and the catch keeps the previous filter.
        s = s.Remove(s.Length - 3, 3);
        bs.Filter = s;
      }
      catch
      {
      }
    }

    /// <summary>
    /// Down and Up move one row. Page Down (Keys.Next) and Page Up (Keys.Prior) move ten rows.
    /// Other keys do nothing.
    /// </summary>
    public static void handleSearchKeys(Keys k, BindingSource bindSource)
    {
      if (k == Keys.Down)
        bindSource.MoveNext();
      else
        if (k == Keys.Up)
          bindSource.MovePrevious();
        else
          if (k == Keys.Next)
            bindSource.Position = bindSource.Position + 10;
          else
            if (k == Keys.Prior)
            bindSource.Position = bindSource.Position - 10;
    }


  }
}
