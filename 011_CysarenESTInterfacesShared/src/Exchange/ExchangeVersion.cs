/*
 * Each version is its own bit, 0x2 to 0x20, so values can be OR-ed.
 */
namespace Cysaren.EST.Interfaces.Shared.Exchange {
    public enum ExchangeVersion {
        Unknown = 0x0,
        Exchange2007 = 0x2,
        Exchange2010 = 0x4,
        Exchange2013 = 0x8,
        Exchange2016 = 0x10,
        Exchange2019 = 0x20
    }
}
