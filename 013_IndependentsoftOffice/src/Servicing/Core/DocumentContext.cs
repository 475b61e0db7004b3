/*
 * Keeps one shared DocumentContext, created on the first GetInstance call and returned on every
 * later call, whose Document field any caller can read or replace.
 */
namespace Independentsoft.Office.Servicing.Core
{
    using Independentsoft.Office;

    internal class DocumentContext
    {
        private static DocumentContext instance;
        internal OfficeDocument Document;

        private DocumentContext()
        {
        }

        internal static DocumentContext GetInstance()
        {
            if (instance == null)
            {
                instance = new DocumentContext();
            }
            return instance;
        }
    }
}
