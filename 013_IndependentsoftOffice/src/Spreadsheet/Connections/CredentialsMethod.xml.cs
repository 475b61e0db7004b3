namespace Independentsoft.Office.Spreadsheet.Connections
{
    /// <summary>
    /// Represents the list of credential methods. 
    /// </summary>
    public enum CredentialsMethod
    {
        /// <summary>
        /// IntegratedAuthentication is zero and thus the default value.
        /// </summary>
        IntegratedAuthentication,
        PromptCredentials,
        StoredCredentials,

        None,
    }
}
