/*
 * Bit flags to combine; Archive | ReceiveRules gives 5, None is 0.
 */
namespace Cysaren.EST.Interfaces.Shared.Processing {
    using System;

    [Flags]
    public enum MailProcessingModes {
        None = 0,
        Archive = 1,
        MainRules = 2,
        ReceiveRules = 4
    }
}
