/*
 * An empty class: it holds no data and has only a parameterless constructor.
 */
namespace Independentsoft.Email.Imap
{
	public class BodyStructure
	{
		public BodyStructure()
		{

		}
	}
}
