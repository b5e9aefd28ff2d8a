/*
 * Reads person records from the pocket database through the connection LiteConn keeps: one name by
 * id, or the whole list sorted by name.
 */
using System.Data;
using System.Data.SQLite;
using PocketAccountingComplement.DB;

namespace PocketAccountingComplement.Logic
{
    class Persons
    {
        /// <summary>
        /// An unknown id, or "null" for a document without a person, gives "".
        /// </summary>
        public static string getPersonName(string personId)
        {
            SQLiteCommand cmd = new SQLiteCommand("select fullName from persons where _id = @id", LiteConn.getConn());
            long id;
            // A non-numeric id binds null, and "_id = null" matches no row, so ExecuteScalar
            // returns null and the method gives "".
            cmd.Parameters.AddWithValue("@id", long.TryParse(personId, out id) ? (object)id : null);
            return (cmd.ExecuteScalar() as string) ?? "";
        }

        public static DataTable getPersons()
        {
            DataSet ds = new DataSet();
            // _id is kept next to fullName so a list box can show the name and return the id.
            new SQLiteDataAdapter("select _id, fullName from persons order by fullName", LiteConn.getConn()).Fill(ds, "persons");
            return ds.Tables["persons"];
        }
    }
}
