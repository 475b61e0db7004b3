/*
 * Abstract base with no members; only derived types can be created.
 */
using System;

namespace Independentsoft.Webdav.Exchange
{
	public abstract class Range
	{
		protected Range()
		{
		}
	}
}
