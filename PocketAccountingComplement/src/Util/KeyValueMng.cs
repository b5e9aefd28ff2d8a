/*
 * Stores named values in a Hashtable; CDate1 and CDate2 are predefined key strings.
 */
using System;
using System.Collections;

namespace PocketAccountingComplement.Util
{
    public class KeyValueMng
    {
        public const string CDate1 = "CDate1";
        public const string CDate2 = "CDate2";

        private Hashtable entries = new Hashtable();

        public void put(String key, Object value)
        {
            // Hashtable.Add throws on a duplicate key, so clear before reusing keys. getInt fails
            // on a missing key, where get returns null.
            entries.Add(key, value);
        }

        public Object get(String key)
        {
            return entries[key];
        }

        internal int getInt(String key)
        {
            return (int)entries[key];
        }

        internal void clear()
        {
            entries.Clear();
        }
    }
}
