namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Values of the SystemColorValue setting. Each value is mapped to and from its markup token by the
    /// enum helpers of this namespace.
    /// </summary>
    public enum SystemColorValue
    {
        None,
        Dark3D,
        Light3D,
        ActiveBorder,
        ActiveCaption,
        ApplicationWorkspace,
        Background,
        ButtonFace,
        ButtonHighlight,
        ButtonShadow,
        ButtonText,
        CaptionText,
        GradientActiveCaption,
        GradientInactiveCaption,
        GrayText,
        Highlight,
        HighlightText,
        HotLight,
        InactiveBorder,
        InactiveCaption,
        InactiveCaptionText,
        InfoBack,
        InfoText,
        Menu,
        MenuBar,
        MenuHighlight,
        MenuText,
        ScrollBar,
        Window,
        WindowFrame,
        WindowText
    }
}
