/*
 * Reads inventory transactions from SQLite views and wraps each result in a BindingSource for
 * Windows Forms binding. invenTransactions filters by a date range and a document-kind list and
 * also sums profit into its ref argument; articleTrans loads the lines of one document with signed
 * counts and totals. Both queries use the connection returned by LiteConn.getConn().
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;
using PocketAccountingComplement.DB;
using PocketAccountingComplement.Util;
using System.Windows.Forms;

namespace PocketAccountingComplement.Logic
{
    class InvenTrans
    {
        public static BindingSource invenTransactions(ref double totalProfit, string aDocKind, string date1, string date2)
        {
            // docKinds is pasted into the SQL text rather than bound as a parameter, so it is
            // first reduced to digits, commas and spaces; for example "1,17;x" becomes "1,17".
            string docKinds = numberList(aDocKind);

            string qry = "select *, (case when docKind = 1 then 'فروش' when docKind = 17 then 'برگشت فروش' else 'خرید' end) as txtDocKind " +
                             "from vInvenTranPerson where docDate between " +
                             "@date1 and @date2" +
                             " and docKind in (" + docKinds + ")  order by inDate desc, inTime desc";


            DataSet ds = new DataSet();
            SQLiteDataAdapter adpt = new SQLiteDataAdapter(qry, LiteConn.getConn());
            adpt.SelectCommand.Parameters.AddWithValue("@date1", date1);
            adpt.SelectCommand.Parameters.AddWithValue("@date2", date2);
            adpt.Fill(ds, "vInvenTran");


            // Per-row profit is (price1 - price) * theCount; price 10, price1 15 and count 2 give
            // 10.
            string qryTotalProfit = "select sum((price-price1) * -1 * theCount)  from vInvenTranWithDate where docDate between @date1 and @date2 and docKind in (" + docKinds + ") ";

            SQLiteCommand cmd = new SQLiteCommand(qryTotalProfit, LiteConn.getConn());
            cmd.Parameters.AddWithValue("@date1", date1);
            cmd.Parameters.AddWithValue("@date2", date2);
            SQLiteDataReader rdr = cmd.ExecuteReader();

            // SUM yields NULL when no rows match, and then totalProfit keeps whatever value the
            // caller passed in.
            if (rdr.Read() && !rdr.IsDBNull(0))
            {
                totalProfit = (double)rdr[0];
            }
            rdr.Close();
            cmd.Dispose();

            BindingSource bs_vInvenTransLine = new BindingSource(ds, "vInvenTran");
            return bs_vInvenTransLine;
        }

        public static BindingSource articleTrans(AccDoc accDoc)
        {
   
            string[] multipliers = {"-1", "1", "1", "-1"};

            // Maps docKind 1, 2, 17 and 18 to multiplier indexes 0, 1, 2 and 3, so kinds 1 and 18
            // show negated counts and totals.
            int startDocKind = Convert.ToInt32(accDoc.getDocKind()) - 1;
            if (startDocKind > 1) startDocKind -= 14;

            string qry = "select *, (theCount * " + multipliers[startDocKind] + ") as countDisplay , (theCount * price * "+ multipliers[startDocKind] + ") as totalPrice  " +
                             "from vInvenTran where docId = @docId";



            DataSet ds = new DataSet();
            SQLiteDataAdapter adpt = new SQLiteDataAdapter(qry, LiteConn.getConn());
            adpt.SelectCommand.Parameters.AddWithValue("@docId", accDoc.get_id());
            adpt.Fill(ds, "vInvenTran");
            BindingSource bs_vInvenTran = new BindingSource(ds, "vInvenTran");
            return bs_vInvenTran;
        }

        /// <summary>
        /// A null value returns an empty string.
        /// </summary>
        private static string numberList(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value != null)
            {
                foreach (char ch in value)
                {
                    if ((ch >= '0' && ch <= '9') || ch == ',' || ch == ' ')
                        sb.Append(ch);
                }
            }
            return sb.ToString();
        }
    }
}
