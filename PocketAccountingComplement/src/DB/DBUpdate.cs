/*
 * Rebuilds three SQLite views over the payments data on the shared LiteConn connection, each by
 * dropping any view of that name and creating it again. vPaymentsFull adds debit, credit and a
 * readable summary to each payments row. vInvenTranWithDate joins vInvenTran rows to
 * vPaymentsFull, and vInvenTranPerson adds the matching persons row. Each later view selects from
 * an earlier one, so vPaymentsFull and vInvenTranWithDate must exist before the views built on
 * them can be queried.
 */
using System.Linq;
using PocketAccountingComplement.Util;
using System.Data.SQLite;

namespace PocketAccountingComplement.DB
{
    class DBUpdate
    {
        public static void createPersonTransView(){
            
            // The view is dropped first so the method can run again on a database that already has
            // it, because create view fails if the name exists.
            SQLiteCommand comdelView = new SQLiteCommand("drop view if exists vPaymentsFull ", LiteConn.getConn());
            comdelView.ExecuteNonQuery();
            // A positive docAmount goes to debit, and a negative one goes to credit as a positive
            // number: docAmount -300 gives debit 0 and credit 300. The summary joins a quoted
            // label for each docKind with that kind's number, date or description columns. A
            // docKind with no branch, such as 16, gets NULL, and in SQLite a NULL column joined
            // with || also makes the whole summary NULL.
            string sql = "create view vPaymentsFull as select _id, personId, docAmount,cast((case when (docAmount>0) then docAmount else 0 end) as real) as debit, cast((case when (docAmount<0) then -1 * docAmount else 0 end) as real) as credit, inDate,  (case docKind " +
                             " when 1 then " + StrPross.quote("فاکتور فروش") + " || ' ' || docNum || ' ' || docDesc " +
                             " when 2 then " + StrPross.quote("فاکتور خرید") + " || ' ' || docNum || ' ' || docDesc " +
                             " when 3 then " + StrPross.quote("دریافت نقدی") + " || ' ' || docDesc3 " +
                             " when 4 then " + StrPross.quote("پرداخت نقدی") + " || ' ' || docDesc3 " +
                             " when 5 then " + StrPross.quote("دریافت چک") + " || ' ' || docDate || ' - ' || docNum|| ' ' || docDesc " +
                             " when 6 then " + StrPross.quote("پرداخت چک") + " || ' ' || docDate || ' - ' || docNum|| ' ' || docDesc " +
                             " when 7 then " + StrPross.quote("حواله دریافتی") + " || ' ' || docDate ||' - ' || docNum || ' ' || docDesc " +
                             " when 8 then " + StrPross.quote("حواله پرداختی") + " || ' ' || docDate || ' - ' || docNum|| ' ' || docDesc " +
                             " when 9 then " + StrPross.quote("تخفیف گرفتن") + " || ' ' || docDesc " +
                             " when 10 then " + StrPross.quote("تخفیف دادن") + " || ' ' || docDesc " +
                             " when 11 then " + StrPross.quote("هزینه") + " || ' ' || docDesc || ' ' || docDesc2" +
                             " when 12 then " + StrPross.quote("درآمد") + " || ' ' || docDesc || ' ' || docDesc2" +
                             " when 13 then docDesc " +
                             " when 14 then docDesc " +
                             " when 15 then " + StrPross.quote("خرج چک") + " || ' ' || docDate || ' ' || docDesc " +
                             " when 17 then " + StrPross.quote("برگشت فروش")  + " || ' ' || docNum || ' ' || docDesc " +
                             " when 18 then " + StrPross.quote("برگشت خرید")  + " || ' ' || docNum || ' ' || docDesc " +
                             " end) as summary, docKind, inTime, docNum, docDate from payments";

           SQLiteCommand com = new SQLiteCommand(sql, LiteConn.getConn());
           com.ExecuteNonQuery();
        }
        public static void createInvenTransWithDate(){
            SQLiteCommand delView = new SQLiteCommand("drop view if exists vInvenTranWithDate ", LiteConn.getConn());
            delView.ExecuteNonQuery();
            // absCount flips the sign of theCount for docKind 1 and 18 only, so 5 on kind 1
            // becomes -5. profit is theCount times -1 times (price - price1): theCount 2, price
            // 120 and price1 100 give -40.
            string sql = "create view vInvenTranWithDate as select a.*, a.theCount * (case b.docKind when 1 then -1 when 18 then -1 else 1 end) as absCount, a.theCount * -1 * (a.price-a.price1) as profit, b.*  from vInvenTran a inner join vPaymentsFull b on a.docId = b._id";
            SQLiteCommand com = new SQLiteCommand(sql, LiteConn.getConn());
            com.ExecuteNonQuery();
        }
        public static void createInvenTransWithPersonInfo()
        {
            SQLiteCommand delView = new SQLiteCommand("drop view if exists vInvenTranPerson ", LiteConn.getConn());
            delView.ExecuteNonQuery();
            string sql = "create view vInvenTranPerson as select * from vInvenTranWithDate a inner join persons b on b._id = a.personId";
            SQLiteCommand com = new SQLiteCommand(sql, LiteConn.getConn());
            com.ExecuteNonQuery();
        }
    }
}
