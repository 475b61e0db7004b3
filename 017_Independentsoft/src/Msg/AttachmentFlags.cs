using System;

namespace Independentsoft.Msg
{
    /// <summary>
	/// An attachment flags specifies attachment traits which are hints for rendering, or no hints.
	/// </summary>
    public enum AttachmentFlags
    {
        /// <summary>
        /// Here None stands for no rendering hint and maps to 0.
        /// </summary>
        None,
        /// <summary>
        /// The attachment is not displayed in HTML.
        /// </summary>
        InvisibleInHtml,
        /// <summary>
        /// The attachment is not rendered in RTF.
        /// </summary>
        InvisibleInRtf
    }

    /// <summary>
    /// Treats the attachment flags as a single value, not a combination of bits.
    /// </summary>
    internal static class AttachmentFlagsHelper
    {
        /// <summary>
        /// The match is exact, so 3, with both hint bits set, is not recognised and reads as None.
        /// Only one hint at a time is kept.
        /// </summary>
        internal static AttachmentFlags GetAttachmentFlags(uint status)
        {
            switch (status)
            {
                case 1:
                    return AttachmentFlags.InvisibleInHtml;
                case 2:
                    return AttachmentFlags.InvisibleInRtf;                
                default:
                    return AttachmentFlags.None;
            }
        }

        /// <summary>
        /// None and unlisted values are written as 0.
        /// </summary>
        internal static uint Convert(AttachmentFlags status)
        {
            switch (status)
            {
                case AttachmentFlags.InvisibleInHtml:
                    return 1;
                case AttachmentFlags.InvisibleInRtf:
                    return 2;
                default:
                    return 0;
            }
        }
    }
}
