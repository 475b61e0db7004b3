/*
 * Holds MIME body parts; adding an attachment wraps it in a new BodyPart.
 */
namespace Independentsoft.Email.Mime
{
	public class BodyPartList : System.Collections.Generic.List<BodyPart>
	{
		public void Add(Attachment attachment)
		{
            base.Add(new BodyPart(attachment));
		}
	}
}
