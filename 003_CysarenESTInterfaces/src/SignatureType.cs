namespace Cysaren.EST.Interfaces
{
    /// <summary>
    /// RSA is 0 and PKCS is 1 by declaration order, so inserting a member ahead of them shifts both
    /// values.
    /// </summary>
    public enum SignatureType
    {
        /// <summary>
        /// RSA signature type
        /// </summary>
        RSA,

        /// <summary>
        /// PKCS signaturen
        /// </summary>
        PKCS
    }
}
