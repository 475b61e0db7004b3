/*
 * Math element contract whose Clone returns an IMathElement.
 */
using System;

namespace Independentsoft.Office.Word.Math
{
	public interface IMathElement : IContentElement
	{
		IMathElement Clone();
	}
}
