namespace Independentsoft.Office.Word
{
    /// <summary>
    /// One match of a searched value in a paragraph's concatenated text: the index of its first
    /// and of its last character.
    /// </summary>
    internal class Occurence
    {
        internal int FirstIndex;
        internal int SecondIndex;

        internal Occurence(int firstIndex, int secondIndex)
        {
            FirstIndex = firstIndex;
            SecondIndex = secondIndex;
        }
    }
}
