/*
 * Declares a single check that callers run against an AccDoc.
 */
using PocketAccountingComplement.UI;
using PocketAccountingComplement.DB;
using System.Data.SQLite;

namespace PocketAccountingComplement.Logic
{
    public interface IDocValidator
    {
        void validateInfo(AccDoc aDoc);
    }
}
