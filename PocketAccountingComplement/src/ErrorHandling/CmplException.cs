/*
 * Exception type carrying only a message, passed unchanged to the base Exception.
 */
using System;

namespace PocketAccountingComplement.ErrorHandling
{
    class CmplException : Exception
    {
        public CmplException(String mess)
            : base(mess)
        {
        }
    }
}
