/*
 * Builds a person's ledger from SQLite views into a DataTable wrapped in a BindingSource. It adds
 * a running balance column and adds debit and credit totals to the ref parameters. With a start
 * date, the in-range rows are unioned with one aggregate row of all earlier rows, so the balance
 * starts from the prior total. allTransDetail also swaps inventory-linked payments for per-item
 * lines and passes summaries through correctSummary. Rows come back newest first, so the balance
 * loops walk upward from the last row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SQLite;
using PocketAccountingComplement.DB;
using PocketAccountingComplement.Util;

namespace PocketAccountingComplement.Logic
{
    class PersonTrans
    {
        //Build All of Person Transaction (Sat-Mon-20-Oct-1385(10/styczen/2007))
        public static System.Windows.Forms.BindingSource allTrans(long personId,
                                            ref double debitSum, ref double creditSum,
                                            ref double balance, String date1, String date2)
        {
            string sql;

            // An empty date1 means no date filter and date2 is ignored. Otherwise one aggregate
            // row with -1 ids is added; its inDate is the latest earlier date, so the descending
            // sort puts it last. With no earlier rows, its sums and date are NULL, which SQLite
            // also sorts last in descending order.
            if (date1.Length == 0)
                sql = "select * from vPaymentsFull where personId = " + personId + " order by inDate desc, inTime desc";
            else
                sql = "select * from vPaymentsFull where personId = " + personId + " and inDate between @date1 and " +
                "@date2 union all select -1, -1, cast(sum(docAmount) as real),  cast(sum(debit) as real),  cast(sum(credit) as real), max(inDate), 'مانده از قبل', -1, '000000', -1, max(docDate) from vPaymentsFull where personId = "
                 + personId + " and inDate < @date1 order by inDate desc, inTime desc";

            DataSet dataSet = new DataSet();
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, LiteConn.getConn());
            if (date1.Length != 0)
            {
                adapter.SelectCommand.Parameters.AddWithValue("@date1", date1);
                adapter.SelectCommand.Parameters.AddWithValue("@date2", date2);
            }
            adapter.Fill(dataSet, "payments");
            System.Data.DataTable dataTable = dataSet.Tables["payments"];

            dataTable.Columns.Add("balance", typeof(double));
            balance = 0;
            //بالانس را از اول محاسبه می کنم که با تاریخ برگشتی درست دربیاید
            for (int ind = dataTable.Rows.Count - 1; ind >= 0; ind--)
            {
                DataRow row = dataTable.Rows[ind];
                // Walking from the bottom accumulates in date order: docAmounts 50, -20, 100 from
                // the top give balances 130, 80, 100, and balance ends at 130. debitSum and
                // creditSum are added to, not reset, so callers pass them in zeroed.
                if (!row.IsNull("docAmount"))
                {
                    balance = balance + (double)row["docAmount"];
                    debitSum = debitSum + (double)row["debit"];
                    creditSum = creditSum + (double)row["credit"];
                }
                row["balance"] = balance;
            }


            return new System.Windows.Forms.BindingSource(dataSet, "payments");
        }

        //Build All of Person Transaction (Sat-Mon-20-Oct-1385(10/styczen/2007)) --in vInvenTran View in Detail
        public static System.Windows.Forms.BindingSource allTransDetail(long personId,
                                            ref double debitSum, ref double creditSum,
                                            ref double balance, String date1, String date2)
        {
            string dateSec = "";
            string sql4Trans = "";
            string sql;

            // dateSec is spliced into both halves of the union, so the date filter covers payments
            // and inventory lines alike.
            if (date1.Length > 0)
            {
                dateSec = " inDate between @date1 and " +
                "@date2 and ";
                sql4Trans = " union all select -1, -1, cast(sum(docAmount) as real),  cast(sum(debit) as real),  cast(sum(credit) as real), max(inDate), 'مانده از قبل', -1, '000000', -1, max(docDate) from vPaymentsFull where personId = "
                 + personId + " and inDate < @date1";
            }

            // Payments that have invenTran lines are excluded and replaced by one row per line.
            // Count -3 at price 10 gives debit 30 and credit 0; count 2 at price 10 gives debit 0
            // and credit 20.
            sql = "select * from vPaymentsFull a where " + dateSec + "personId = " + personId +
                  " and not exists (select docId from invenTran b where b.docId = a._id) union all "
                    + "select docId, personId, docAmount, cast((case when (theCount * -1 * price>0) then (theCount * -1 * price) else 0 end)as real) as debit, " +
                    "cast((case when (theCount * -1 * price<0) then (theCount * price) else 0 end)as real) as credit, inDate, "
                    + " (case when (docKind = 1) then 'فروش' when (docKind = 2) then 'خرید' when (docKind = 17) then 'برگشت فروش' else 'برگشت خرید' end || ' ' || abs(theCount) || ' ' || theUnit || ' ' || articleName) as summary, " 
                    + " docKind, inTime, docNum, docDate from vInvenTranWithDate where " + dateSec + "personId = " + personId + " " 
                    + sql4Trans
                    + " order by inDate desc, inTime desc";

            DataSet dataSet = new DataSet();
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, LiteConn.getConn());
            if (date1.Length > 0)
            {
                adapter.SelectCommand.Parameters.AddWithValue("@date1", date1);
                adapter.SelectCommand.Parameters.AddWithValue("@date2", date2);
            }
            adapter.Fill(dataSet, "payments");
            System.Data.DataTable dataTable = dataSet.Tables["payments"];
            
            dataTable.Columns.Add("balance", typeof(double));
            balance = 0;
            //بالانس را از اول محاسبه می کنم که با تاریخ برگشتی درست دربیاید
            for (int ind = dataTable.Rows.Count - 1; ind >= 0; ind--)
            {
                DataRow row = dataTable.Rows[ind];
                // Uses debit minus credit rather than docAmount, because per-line rows carry their
                // own computed debit and credit. A NULL aggregate row is skipped.
                if (!row.IsNull("debit"))
                {
                    balance = balance + (double)row["debit"] - (double)row["credit"];
                    debitSum = debitSum + (double)row["debit"];
                    creditSum = creditSum + (double)row["credit"];
                }
                row["balance"] = balance;

                // The aggregate row has docKind -1 and matches no kind.
                long docKind = ((long)row["docKind"]);
                if (docKind == long.Parse(AccDoc.CDebit) || docKind == long.Parse(AccDoc.CCredit))
                {
                    correctSummary(row, 0);
                }
                else if (docKind == long.Parse(AccDoc.CRetSell) || docKind == long.Parse(AccDoc.CRetBuy))
                {
                    // Starting at 7 passes over a space inside a leading two-word label, so the
                    // count token is the one found.
                    correctSummary(row, 7);
                }
            }


            return new System.Windows.Forms.BindingSource(dataSet, "payments");
        }

        /// <summary>
        /// Reformats the token after the first space at or after startIx with StrPross.readableNO.
        /// For "a 1500 kg" with startIx 0, firstInd is 1, secInd is 6, and theCount is " 1500" with
        /// its space. Rows whose token fails StrPross.isNum stay unchanged.
        /// </summary>
        private static void correctSummary(DataRow row, int startIx)
        {
            String summary = (String)row["summary"];
            int firstInd = summary.IndexOf(' ', startIx);
            int secInd = summary.IndexOf(' ', firstInd + 1);
            String theCount = summary.Substring(firstInd, secInd - firstInd);
            if (StrPross.isNum(theCount))
            {
                theCount = StrPross.readableNO(theCount);
                summary = summary.Remove(firstInd, secInd - firstInd);
                summary = summary.Insert(firstInd, " " + theCount);
                row["summary"] = summary;
            }
        }
    }
}
