/*
 * Holds a Text together with a start and an end index as settable values; nothing checks that the
 * indexes fit the text.
 */
using Independentsoft.Office.Word;

internal class TextSpan
{
	private Text text;
	private int startIndex;
	private int endIndex;

	internal TextSpan() 
	{		
	}

	internal Text Text
	{
		get{return text;}
		set{text = value;}
	}

	internal int StartIndex
	{
		get{return startIndex;}
		set{startIndex = value;}
	}

	internal int EndIndex
	{
		get{return endIndex;}
		set{endIndex = value;}
	}
}
