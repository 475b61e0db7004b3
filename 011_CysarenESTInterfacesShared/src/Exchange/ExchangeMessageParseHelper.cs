/*
 * Maps a dotted message class onto ExchangeMessageClass.
 */
using System;


namespace Cysaren.EST.Interfaces.Shared.Exchange
{
    public static class ExchangeMessageParseHelper
    {
        public static ExchangeMessageClass ParseExchangeMessageClass(string pAlignedMessageClass)
        {
            // Dots become underscores, so "IPM.Note" becomes IPM_Note. The parse is
            // case-sensitive, and unmatched text falls back to IPM_Note.
            if (Enum.TryParse(pAlignedMessageClass.Replace('.', '_'), out ExchangeMessageClass lExchangeMessageClass))
            {
                return lExchangeMessageClass;
            }
            return ExchangeMessageClass.IPM_Note;
        }
    }
}
