/*
 * Ordered PDF array whose Items list may mix any object types.
 */
using System.Collections.Generic;

internal sealed class PdfArray : PdfObject
{
    public List<PdfObject> Items = new List<PdfObject>();
}
