using Independentsoft.Office.Odf;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Base for walk callbacks; both members have default bodies, so a subclass overrides only what
	/// it needs.
	/// </summary>
	internal abstract class ContentVisitor
	{
		// Return false to stop the whole walk.
		internal virtual bool Visit(ContentLocation location)
		{
			return true;
		}

		// Called once the walk has finished a text host's subtree.
		internal virtual void EndTextHost(IContentElement textHost)
		{
		}
	}
}
