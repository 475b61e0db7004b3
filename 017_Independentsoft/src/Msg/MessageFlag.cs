using System;
using System.Collections.Generic;
using System.Linq;

namespace Independentsoft.Msg
{
    /// <summary>
	/// A message flag defines the specific flags of the message.
	/// </summary>
    public enum MessageFlag
    {
        /// <summary>
        /// Indicates that a message is an associated message.
        /// </summary>
        Associated,        
        /// <summary>
        /// Indicates that a message has been sent by the current user.
        /// </summary>
        FromMe,
        /// <summary>
        /// Indicates that a message has an attachment.
        /// </summary>
        HasAttachment,
        /// <summary>
        /// Indicates that a nonread report is pending for the message.
        /// </summary>
        NonReadReportPending,
        /// <summary>
        /// Indicates that a message originated from the Internet. This is sent as part of the message out of the message store.
        /// </summary>
        OriginInternet,
        /// <summary>
        /// Indicates that a message originated outside Exchange and outside Internet in the Microsoft Mail format.
        /// </summary>
        OriginMiscExternal,
        /// <summary>
        /// Indicates that a message originated from an x.400 message.
        /// </summary>
        OriginX400,
        /// <summary>
        /// Indicates that a message has been read.
        /// </summary>
        Read,
        /// <summary>
        /// Indicates that a message is to be resent.
        /// </summary>
        Resend,
        /// <summary>
        /// Indicates that a read report is pending for the message.
        /// </summary>
        ReadReportPending,
        /// <summary>
        /// Indicates that a message is marked for sending.
        /// </summary>
        Submit,
        /// <summary>
        /// Indicates that a message has not been modified.
        /// </summary>
        Unmodified,
        /// <summary>
        /// Indicates that a message has not been sent.
        /// </summary>
        Unsent
    }

    /// <summary>
    /// Translates between the message flags bit field and a list of MessageFlag values.
    /// </summary>
    internal static class MessageFlagHelper
    {
        /// <summary>
        /// Bits not listed here are ignored. For example, 17 (16 + 1) gives [HasAttachment, Read],
        /// in enum order rather than bit order.
        /// </summary>
        internal static IList<MessageFlag> GetMessageFlags(uint status)
        {
            IList<MessageFlag> flags = new List<MessageFlag>();

            if ((status & 64) == 64)
            {
                flags.Add(MessageFlag.Associated);
            }

            if ((status & 32) == 32)
            {
                flags.Add(MessageFlag.FromMe);
            }

            if ((status & 16) == 16)
            {
                flags.Add(MessageFlag.HasAttachment);
            }

            if ((status & 512) == 512)
            {
                flags.Add(MessageFlag.NonReadReportPending);
            }

            if ((status & 8192) == 8192)
            {
                flags.Add(MessageFlag.OriginInternet);
            }

            if ((status & 32768) == 32768)
            {
                flags.Add(MessageFlag.OriginMiscExternal);
            }

            if ((status & 4096) == 4096)
            {
                flags.Add(MessageFlag.OriginX400);
            }

            if ((status & 1) == 1)
            {
                flags.Add(MessageFlag.Read);
            }

            if ((status & 128) == 128)
            {
                flags.Add(MessageFlag.Resend);
            }

            if ((status & 256) == 256)
            {
                flags.Add(MessageFlag.ReadReportPending);
            }

            if ((status & 4) == 4)
            {
                flags.Add(MessageFlag.Submit);
            }

            if ((status & 2) == 2)
            {
                flags.Add(MessageFlag.Unmodified);
            }

            if ((status & 8) == 8)
            {
                flags.Add(MessageFlag.Unsent);
            }

            return flags;
        }

        /// <summary>
        /// Bits are combined by addition, so a repeated flag carries into a higher bit. Read listed
        /// twice gives 2, which reads back as Unmodified. Callers must pass each flag at most once.
        /// </summary>
        internal static uint Convert(IList<MessageFlag> flags)
        {
            uint status = 0;

            for (int i = 0; i < flags.Count; i++)
            {
                switch (flags[i])
                {
                    case MessageFlag.Associated:
                        status += 64;
                        break;
                    case MessageFlag.FromMe:
                        status += 32;
                        break;
                    case MessageFlag.HasAttachment:
                        status += 16;
                        break;
                    case MessageFlag.NonReadReportPending:
                        status += 512;
                        break;
                    case MessageFlag.OriginInternet:
                        status += 8192;
                        break;
                    case MessageFlag.OriginMiscExternal:
                        status += 32768;
                        break;
                    case MessageFlag.OriginX400:
                        status += 4096;
                        break;
                    case MessageFlag.Read:
                        status += 1;
                        break;
                    case MessageFlag.Resend:
                        status += 128;
                        break;
                    case MessageFlag.ReadReportPending:
                        status += 256;
                        break;
                    case MessageFlag.Submit:
                        status += 4;
                        break;
                    case MessageFlag.Unmodified:
                        status += 2;
                        break;
                    case MessageFlag.Unsent:
                        status += 8;
                        break;
                    default:
                        break;
                }
            }

            return status;
        }
    }
}
