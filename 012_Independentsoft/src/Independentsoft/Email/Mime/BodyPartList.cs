using System.Collections.Generic;
using System.Xml.Serialization;

namespace Independentsoft.Email.Mime
{
    /// <summary>
    /// Specifies a list of body parts.
    /// </summary>
    public class BodyPartList : List<BodyPart>
    {
        /// <summary>
        /// Wraps the attachment in a new BodyPart before adding it, so the list only ever holds
        /// BodyPart items.
        /// </summary>
        public void Add(Attachment attachment)
        {
            base.Add(new BodyPart(attachment));
        }
    }
}
