/*
 * Holds one OfficeDocument reference per thread, created lazily by GetInstance; callers set and
 * read the public OfficeDocument field directly.
 */
using System;

namespace Independentsoft.Office
{
    internal class SharedOfficeDocument
    {
        [ThreadStatic]
        private static SharedOfficeDocument instance = null;

        internal OfficeDocument OfficeDocument = null;

        private SharedOfficeDocument()
        {
        }

        internal static SharedOfficeDocument GetInstance()
        {
            if (instance == null)
            {
                instance = new SharedOfficeDocument();
            }

            return instance;
        }
    }
}
