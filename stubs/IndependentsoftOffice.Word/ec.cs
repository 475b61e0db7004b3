// Stand-in for the .doc importer `ec` (013 src/ec.cs), which stays out of the build: its parts ei (file information block),
// et (style sheet), em (document text), ej (formatting tables), ek (list tables), eb (pictures), eo, en and ep are in no
// file under these names. Until they are joined (PieceTableText, DocumentTableReader, BlipStore, CharacterFormat,
// ParagraphFormat, Sprm* are the candidates) WordDocument.LoadFromDoc refuses with NotSupportedException.
using System;
using Independentsoft.Office.Word;

internal sealed class ec
{
    public ec(byte[] data, WordDocument document)
    {
    }

    public void dkb()
    {
        throw new NotSupportedException("The .doc reader is not part of this build.");
    }
}
