/*
 * Numbered list of Exchange message kinds, running 0 through 17 with no gaps; the values travel
 * inside IWcfExchangeServerMessage, so appending a new kind at 18 keeps every existing number
 * meaning the same kind.
 */
namespace Cysaren.EST.Interfaces.Shared.Exchange {

    public enum ExchangeMessageClass {
        IPM_Note = 0,
        IPM_Note_SMIME = 1,
        IPM_Note_SMIME_MultipartSigned = 2,
        IPM_Note_Receipt_SMIME = 3,
        IPM_Appointment = 4,
        IPM_Contact = 5,
        IPM_Schedule_Meeting_Request = 6,
        IPM_Schedule_Meeting_Resp_Neg = 7,
        IPM_Schedule_Meeting_Resp_Pos = 8,
        IPM_Schedule_Meeting_Resp_Tent = 9,
        IPM_Schedule_Meeting_Cancelled = 10,
        IPM_Report = 11,
        IPM_Task = 12,
        IPM_TaskRequest = 13,
        IPM_TaskRequest_Update = 14,
        IPM_TaskRequest_Accept = 15,
        IPM_TaskRequest_Decline = 16,
        IPM_Note_MapiSubmitLAMProbe = 17,

    }
}
