/*
 * Detects the installed Exchange version, broadly or in full; pForceRefresh set to true asks for a
 * fresh detection.
 */
namespace Cysaren.EST.Interfaces.Shared.Exchange {
    using System;

    public interface IExchangeServer {
        #region Interface methods

        ExchangeVersion DetermineGeneralVersion(bool pForceRefresh = false);

        Version DetermineFullVersion(bool pForceRefresh = false);

        Version DetermineFullVersion(ExchangeVersion pExchangeVersion);

        #endregion
    }
}
