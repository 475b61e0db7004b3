/*
 * Other is the default value, 0; None is declared last and is 4.
 */
namespace Independentsoft.Graph
{
    /// <summary>
    /// Provider type.
    /// </summary>
    public enum ReferenceAttachmentProvider
    {
        Other,

        OneDriveBusiness,

        OneDriveConsumer,

        Dropbox,

        None
    }
}
