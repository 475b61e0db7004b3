/// <summary>
/// Two states; Disabled is 0, so the default is Disabled.
/// </summary>
enum ReadOption
{
    Disabled,
    Enabled
}
