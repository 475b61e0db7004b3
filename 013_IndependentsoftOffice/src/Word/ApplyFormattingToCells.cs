/*
 * Keeps one lazily created shared instance that only GetInstance can create, because the
 * constructor is private; callers set and read its document field.
 */
namespace Independentsoft.Office.Word
{
    internal class ApplyFormattingToCells
    {
        private static ApplyFormattingToCells applyFormattingToCells;

        internal WordDocument document;

        private ApplyFormattingToCells()
        { 
        }

        internal static ApplyFormattingToCells GetInstance()
        {
            if(applyFormattingToCells == null)
            {
                applyFormattingToCells = new ApplyFormattingToCells();
            }

            return applyFormattingToCells;
        }
    }
}
