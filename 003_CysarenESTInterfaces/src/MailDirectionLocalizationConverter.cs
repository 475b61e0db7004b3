/*
 * Turns a MailDirection value into its localized display text when the destination type is string,
 * and leaves other conversions to TypeConverter.
 */
using System;
using System.ComponentModel;
using Cysaren.EST.Interfaces.Properties;

namespace Cysaren.EST.Interfaces
{
    public class MailDirectionLocalizationConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext pContext, System.Globalization.CultureInfo pCulture, object pValue, Type pDestinationType)
        {
            if (pDestinationType == typeof(string))
            {
                // pValue is unboxed directly, so a value that is not a MailDirection throws here.
                return Localize((MailDirection)pValue);
            }

            return base.ConvertTo(pContext, pCulture, pValue, pDestinationType);
        }

        public static string Localize(MailDirection pDirection)
        {
            switch (pDirection)
            {
                // None has no display text and shows as an empty string.
                case MailDirection.None:
                    return String.Empty;
                case MailDirection.Incoming:
                    return Cysaren.EST.Interfaces.Properties.Resources.MailDirectionIncoming;
                case MailDirection.Outgoing:
                    return Cysaren.EST.Interfaces.Properties.Resources.MailDirectionOutgoing;
                case MailDirection.Internal:
                    return Cysaren.EST.Interfaces.Properties.Resources.MailDirectionInternal;
                default:
                    // Values without a resource show their enum name, or their number if they are
                    // undefined.
                    return pDirection.ToString();
            }
        }
    }
}
