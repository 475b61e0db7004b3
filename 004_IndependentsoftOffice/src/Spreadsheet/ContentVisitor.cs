/*
 * Base visitor whose callbacks all return true; subclasses override what they need, and returning
 * false stops the walk.
 */
using Independentsoft.Office.Spreadsheet;

namespace Independentsoft.Office.Spreadsheet
{
    internal abstract class ContentVisitor
    {
        internal virtual bool Visit(object element)
        {
            return true;
        }

        internal virtual bool VisitText(TextHost host)
        {
            return true;
        }
    }
}
