/*
 * CLR major version an Exchange installation is detected as using.
 */
namespace Cysaren.EST.Interfaces.Shared.Exchange {
    public enum ExchangeClrVersion {
        Clr2 = 2,
        Clr4 = 4
    }
}
