/*
 * Marks the ISql pieces that act as query conditions, such as Like.
 */
#region Using Directives

#endregion

namespace Independentsoft.Webdav.Exchange.Sql
{
	public interface IPredicate : ISql
	{
	}
}
