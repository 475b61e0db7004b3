/*
 * Proofing error markers in start and end pairs; the zero default is GrammaticalErrorStart.
 */
namespace Independentsoft.Office.Word
{
    public enum ProofingErrorType
    {
        GrammaticalErrorStart,
        GrammaticalErrorEnd,
        SpellingErrorStart,
        SpellingErrorEnd,
        None
    }
}
