namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of fill methods.  
    /// </summary>
    public enum FillMethod
    {
        /// <summary>
        /// Any is zero and the default value.
        /// </summary>
        Any,
        Linear,
        LinearSigma,
        Sigma,

        None,
    }
}
