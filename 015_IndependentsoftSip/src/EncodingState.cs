/*
 * Adds only a public parameterless constructor to ByteEncoder, with missing-XML-comment warnings
 * off.
 */
#pragma warning disable 1591

internal class EncodingState : ByteEncoder
{
	public EncodingState()
	{
	}
}

#pragma warning restore 1591
