using System.Collections.Generic;

namespace Independentsoft.Email.Mime
{
	/// <summary>
	/// Represents a collection of body parts.
	/// </summary>
	public class BodyPartList : List<BodyPart>
	{
		/// <summary>
		/// Adds an attachment to the collection.
		/// </summary>
		/// <param name="attachment">An attachment.</param>
		public new void Add(Attachment attachment)
		{
			// The attachment is wrapped in a new BodyPart; this hides the inherited Add only when
			// the static type is BodyPartList.
			base.Add(new BodyPart(attachment));
		}
	}
}
