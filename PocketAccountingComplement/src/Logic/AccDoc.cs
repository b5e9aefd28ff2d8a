/*
 * Represents one accounting document (a payment row) and offers static queries over the payments
 * table and the vPayments view. An instance is built in one of two ways. From form input, the
 * amount arrives with thousand separators, which are stripped. From a fetched DataRow, the stored
 * amount is re-signed by document kind. Every field is kept as a string, and the amount gets its
 * separators added back when read. The static queries bind ids through toIdParam, so an id that
 * does not parse becomes a NULL parameter.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using PocketAccountingComplement.DB;
using PocketAccountingComplement.Util;

namespace PocketAccountingComplement.Logic
{
	public class AccDoc
	{
		public const int CMoneyIxCol = 2;
		public const int CKindIxCol = 4;
		public const int CSummaryIxCol = 3;

		/// <summary>
		/// Kind codes are compared as strings against docKind; no kind is defined for 15 or 16.
		/// </summary>
		public const string CDebit = "1";
		public const string CCredit = "2";
		public const string CCashIn = "3";
		public const string CCashOut = "4";
		public const string CChequeIn = "5";
		public const string CChequeOut = "6";
		public const string CBankTranIn = "7";
		public const string CBankTranOut = "8";
		public const string CDiscountGet = "9";
		public const string CDiscountGive = "10";
		public const string CExpense = "11";
		public const string CIncome = "12";
		public const string CSundryDeb = "13";
		public const string CSundryCrd = "14";
		public const string CRetSell = "17";
		public const string CRetBuy = "18";

		private string _id;
		private string personId;
		private string invoiceId;
		private string docKind;
		private string inDate;
		private string docNum;
		private string docDate;
		private string docAmount;
		private string docDesc;
		private string docDesc2;
		private string docDesc3;

		private string inTime;

		private IDocValidator validator;

		//used when inserting
		public AccDoc(string aid, string aPersonId, string aInvoiceId, string aDocKind, string aInDate, string aDocNum,
			string aDocDate, string aDocAmount, string aDocDesc, string aDocDesc2, string aDocDesc3, IDocValidator v, string aInTime)
		{
			this._id = aid;
			this.personId = aPersonId;
			this.invoiceId = aInvoiceId;
			this.docKind = aDocKind;
			this.inDate = aInDate;
			this.docNum = aDocNum;
			this.docDate = aDocDate;
			// The amount is stored without separators so that getDocAmount can add them back in
			// one consistent format.
			this.docAmount = ThousandSep.removeSeps(aDocAmount);
			this.docDesc = aDocDesc;
			this.docDesc2 = aDocDesc2;
			this.docDesc3 = aDocDesc3;
			this.inTime = aInTime;
			this.validator = v;

			validateInfo();
		}

		private string amountSign()
		{
			if (docKind.Equals(CDiscountGive)
				|| docKind.Equals(CCashIn)
				|| docKind.Equals(CCredit)
				|| docKind.Equals(CExpense)
				|| docKind.Equals(CBankTranIn)
				|| docKind.Equals(CChequeIn)
				|| docKind.Equals(CSundryCrd)
				|| docKind.Equals(CRetSell))
				return "(-1) * ";
			return "(+1) * ";
		}

		private int amountSignInt()
		{
			// These eight kinds flip the sign; any other kind, including an unknown code, keeps it
			// positive.
			if (docKind.Equals(CDiscountGive)
				|| docKind.Equals(CCashIn)
				|| docKind.Equals(CCredit)
				|| docKind.Equals(CExpense)
				|| docKind.Equals(CBankTranIn)
				|| docKind.Equals(CChequeIn)
				|| docKind.Equals(CSundryCrd)
				|| docKind.Equals(CRetSell))
				return -1;
			return 1;
		}

		//used when editing
		public AccDoc(DataRow c, IDocValidator v)
		{
			// Columns are read by position and unboxed to exact types, so a cell of another type
			// (for instance Int32 instead of Int64) throws InvalidCastException, as does DBNull in
			// any column not checked with IsNull.
			_id = ((System.Int64) c[0]).ToString();
			// A missing person or invoice becomes the literal text "null", which toIdParam later
			// turns into DBNull.
			personId = (c.IsNull(1)) ? "null" : ((System.Int64) c[1]).ToString();
			invoiceId = (c.IsNull(2)) ? "null" : ((System.Int64) c[2]).ToString();
			docKind = ((System.Int64) c[3]).ToString();
			inDate = (System.String) c[4];
			docNum = (System.String) c[5];
			docDate = (System.String) c[6];
			// The stored value is negated for sign-flipping kinds: a cash-in ("3") row holding 500
			// yields "-500", while a debit ("1") row holding 500 stays "500".
			docAmount = ((System.Double) c[7]*amountSignInt()).ToString();
			docDesc = (System.String) c[8];
			docDesc2 = (System.String) c[9];
			docDesc3 = (System.String) c[10];
			inTime = (System.String) c[11];

			validator = v;

			validateInfo();
		}

		public string get_id()
		{
			return _id;
		}

		public string getPersonId()
		{
			return personId;
		}

		public string getInvoiceId()
		{
			return invoiceId;
		}

		public string getDocKind()
		{
			return docKind;
		}

		public string getInDate()
		{
			return inDate;
		}

		public string getDocNum()
		{
			return docNum;
		}

		public string getDocDate()
		{
			return docDate;
		}

		public string getDocAmount()
		{
			return ThousandSep.addSeparators(docAmount);
		}

		public string getDocDesc()
		{
			return docDesc;
		}

		public string getDocDesc2()
		{
			return docDesc2;
		}

		public string getDocDesc3()
		{
			return docDesc3;
		}

		private void validateInfo()
		{
		}

		/// <summary>
		/// long.TryParse fails on null, empty or non-numeric text such as "null", so those give
		/// DBNull; a comparison like personId = NULL matches no row in SQL, so the query returns an
		/// empty result rather than an error.
		/// </summary>
		private static object toIdParam(string id)
		{
			long parsed;
			if (long.TryParse(id, out parsed))
				return parsed;
			return DBNull.Value;
		}
		
		public static BindingSource selectAll(string personId)
		{
			//select docs
			String select_stmt = "select * from vPayments "
			                     + "where personId = @personId";

			DataSet ds = new DataSet();
			SQLiteDataAdapter da = new SQLiteDataAdapter(select_stmt,
			                                             LiteConn.getConn());
			da.SelectCommand.Parameters.AddWithValue("@personId", toIdParam(personId));
			da.Fill(ds, "vPayments");

			// The BindingSource wraps a DataSet filled once at this call, so it does not pick up
			// later changes to the database.
			return new BindingSource(ds, "vPayments");
		}
		
		public static BindingSource select(string personId, string whereClause)
		{
			//select docs
			String select_stmt = "select * from vPayments "
			                     + "where personId = @personId"
			                     + " and " + whereClause;

			DataSet ds = new DataSet();
			SQLiteDataAdapter da = new SQLiteDataAdapter(select_stmt,
			                                             LiteConn.getConn());
			da.SelectCommand.Parameters.AddWithValue("@personId", toIdParam(personId));
			da.Fill(ds, "vPayments");

			return new BindingSource(ds, "vPayments");
		}

		public static int getCashInID()
		{
			// Returns the same number as CCashIn, as an int.
			return 3;
		}

		public static int getCashInOut()
		{
			// Returns the same number as CCashOut, as an int.
			return 4;
		}

		public static DataRow selectDoc(string docID)
		{
			String select_stmt = "select * from payments "
			                     + "where _id = @docID";
			DataSet ds = new DataSet();
			SQLiteDataAdapter da = new SQLiteDataAdapter(select_stmt,
			                                             LiteConn.getConn());
			da.SelectCommand.Parameters.AddWithValue("@docID", toIdParam(docID));
			da.Fill(ds, "payments");
			DataTable a = ds.Tables["payments"];
			// Zero matching rows, or more than one, gives null, so callers must check the result
			// before passing it to the editing constructor.
			if (a.Rows.Count == 1)
				return a.Rows[0];
			return null;
		}

		public string getInTime()
		{
			return inTime;
		}
	}
}
