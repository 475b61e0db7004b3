/*
 * The common contract: each query piece renders itself as SQL text.
 */
#region Using Directives

#endregion

namespace Independentsoft.Webdav.Exchange.Sql
{
	public interface ISql
	{
		string ToSql();
	}
}
