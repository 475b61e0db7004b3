using System;

namespace Independentsoft.Msg
{
	/// <summary>
	/// An attachment method specifies how an attachment is structured.
	/// </summary>
    public enum AttachmentMethod
    {
        /// <summary>
        /// None has no code. It is used only for codes above 6, because 0 means NoAttachment.
        /// </summary>
        None, 
        /// <summary>
        /// No attachment.
        /// </summary>
        NoAttachment,
        /// <summary>
        /// The attachment data is saved in the attachment object.
        /// </summary>
        AttachByValue, 
        /// <summary>
        /// The file is saved in an external location.
        /// </summary>
        AttachByReference,
        /// <summary>
        /// Stored code 3. This is the only method without a doc comment, and the helper maps it
        /// like the others.
        /// </summary>
        AttachByReferenceResolve,
        /// <summary>
        /// Specifies a reference to an attachment.
        /// </summary>
        AttachByReferenceOnly,
        /// <summary>
        /// The attached file is a message and is saved in the attachment as an attached object.
        /// </summary>
        EmbeddedMessage,
        /// <summary>
        /// The attached file is an OLE object.
        /// </summary>
        Ole,
        AttachByWebReference
    }

    /// <summary>
    /// Maps attachment methods to stored codes 0 to 6, in the same order as the enum after None.
    /// </summary>
    internal static class AttachmentMethodHelper
    {
        /// <summary>
        /// Codes 0 to 6 map one to one. Anything larger reads as None.
        /// </summary>
        internal static AttachmentMethod GetAttachmentMethod(uint status)
        {
            switch (status)
            {
                case 0:
                    return AttachmentMethod.NoAttachment;
                case 1:
                    return AttachmentMethod.AttachByValue;
                case 2:
                    return AttachmentMethod.AttachByReference;
                case 3:
                    return AttachmentMethod.AttachByReferenceResolve;
                case 4:
                    return AttachmentMethod.AttachByReferenceOnly;
                case 5:
                    return AttachmentMethod.EmbeddedMessage;
                case 6:
                    return AttachmentMethod.Ole;
                default:
                    return AttachmentMethod.None;
            }
        }



        /// <summary>
        /// None is written as 0, which reads back as NoAttachment rather than None.
        /// </summary>
        internal static uint Convert(AttachmentMethod status)
        {
            switch (status)
            {
                case AttachmentMethod.NoAttachment:
                    return 0;
                case AttachmentMethod.AttachByValue:
                    return 1;
                case AttachmentMethod.AttachByReference:
                    return 2;
                case AttachmentMethod.AttachByReferenceResolve:
                    return 3;
                case AttachmentMethod.AttachByReferenceOnly:
                    return 4;
                case AttachmentMethod.EmbeddedMessage:
                    return 5;
                case AttachmentMethod.Ole:
                    return 6;
                default:
                    return 0;
            }
        }
    }
}
