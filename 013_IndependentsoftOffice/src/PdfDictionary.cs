/*
 * PDF dictionary keyed by name text; Get returns null for a missing key rather than throwing.
 */
using System.Collections.Generic;

internal sealed class PdfDictionary : PdfObject
{
    /// <summary>
    /// Keys compare ordinal and case-sensitive.
    /// </summary>
    public Dictionary<string, PdfObject> Entries = new Dictionary<string, PdfObject>();

    public PdfObject Get(string key)
    {
        if (!Entries.TryGetValue(key, out PdfObject value))
        {
            return null;
        }

        return value;
    }

    public bool ContainsKey(string key)
    {
        return Entries.ContainsKey(key);
    }
}
