/*
 * Totals sales per article between the two dates held in the shared parameters. The query runs
 * through the base runSql, so the grand total accumulates in the caller's variable.
 */
using System;
using System.Linq;

using PocketAccountingComplement.Util;
using System.Windows.Forms;

using System.Data.SQLite;

namespace PocketAccountingComplement.Logic
{
    class TotalSellSum : ITotalSqlRunner
    {
        public TotalSellSum(KeyValueMng parameters)
            : base(parameters)
        {

        }

        public override BindingSource run(ref double total)
        {
            String date01 = parameters.get(KeyValueMng.CDate1).ToString();
            String date02 = parameters.get(KeyValueMng.CDate2).ToString();
            // The -1 flips the sign of each article's count-times-price sum. The between test
            // includes both end dates.
            String sql = "select articleId, articleName, -1 * sum(theCount * price) as total"
                + " from vInvenTranWithDate where docDate between "
                + "@date01 and "
                + "@date02 and docKind in (1,17) group by articleId, articleName order by articleName";
            // The dates are bound as parameters, not spliced into the SQL text.
            return runSql(sql, "totals", ref total,
                new SQLiteParameter("@date01", date01),
                new SQLiteParameter("@date02", date02));
        }
    }
}
