/*
 * Base for summary report queries. A subclass builds its SQL from the shared KeyValueMng
 * parameters in run and passes it to runSql. runSql fills a DataSet over the LiteConn connection,
 * adds each row's total column to the caller's running total and returns a BindingSource over the
 * filled table.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.Windows.Forms;

using PocketAccountingComplement.DB;
using PocketAccountingComplement.Util;

using System.Data.SQLite;

namespace PocketAccountingComplement.Logic
{
    abstract class ITotalSqlRunner
    {
        protected KeyValueMng parameters;

        public ITotalSqlRunner(KeyValueMng parameters)
        {
            this.parameters = parameters;
        }

        public abstract BindingSource run(ref double total);

        protected BindingSource runSql(string sql, string tblName, ref double total, params SQLiteParameter[] sqlParams)
        {
            DataSet ds = new DataSet();
            SQLiteDataAdapter da = new SQLiteDataAdapter(sql, LiteConn.getConn());
            if (sqlParams != null && sqlParams.Length > 0)
            {
                da.SelectCommand.Parameters.AddRange(sqlParams);
            }
            da.Fill(ds, tblName);
            DataTable dt = ds.Tables[tblName];
            // Adds to the caller's value without resetting it: starting at 10 with rows 5 and null
            // leaves 15.
            foreach(DataRow row in dt.Rows)
            {
                if (!row.IsNull("total"))
                {
                    // The unboxing cast requires the column value to be a Double.
                    total += (Double)row["total"];
                }
            }
            return new BindingSource(ds, tblName);
        }
    }
}
