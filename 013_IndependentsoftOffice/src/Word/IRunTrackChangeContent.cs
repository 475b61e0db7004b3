/*
 * Tracked-change run content contract; Clone returns an IRunTrackChangeContent.
 */
namespace Independentsoft.Office.Word
{
	public interface IRunTrackChangeContent : IContentElement
	{
		 IRunTrackChangeContent Clone();
    }
}
