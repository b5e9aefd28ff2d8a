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
            cmd.Parameters.AddWithValue("@id", long.TryParse(personId, out id) ? (object)id : null);
            return (cmd.ExecuteScalar() as string) ?? "";
        }
    }
}
