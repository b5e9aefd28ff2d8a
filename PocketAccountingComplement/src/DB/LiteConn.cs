using System.Data.SQLite;
using System.IO;
using PocketAccountingComplement.ErrorHandling;
using PocketAccountingComplement.Pref;

namespace PocketAccountingComplement.DB
{
    /// <summary>
    /// Holds one open connection to the pocket database named by AppConfig.getDBPath(), and opens
    /// a new one when that path changes.
    /// </summary>
    class LiteConn
    {
        private static SQLiteConnection conn;
        private static string connPath;

        public static SQLiteConnection getConn()
        {
            string path = AppConfig.getDBPath();
            if (conn == null || path != connPath)
            {
                // SQLite would create an empty database for a missing file.
                if (!File.Exists(path))
                    throw new CmplException("فایل پایگاه داده پیدا نشد: " + path);
                conn = new SQLiteConnection("Data Source=" + path);
                conn.Open();
                connPath = path;
            }
            return conn;
        }
    }
}
