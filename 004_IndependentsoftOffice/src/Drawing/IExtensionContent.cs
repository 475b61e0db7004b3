namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// A child of a drawing extension (a:ext). Each content copies itself and writes its own
    /// markup through ToString.
    /// </summary>
    public interface IExtensionContent
    {
        IExtensionContent Clone();
    }
}
