/*
 * Declares one method through which an element accepts an AccElementVisitor.
 */
using PocketAccountingComplement.Logic;

namespace PocketAccountingComplement.OutPutGen
{
    interface IPrintableElement
    {
        void accept(AccElementVisitor visitor);
    }    
}
