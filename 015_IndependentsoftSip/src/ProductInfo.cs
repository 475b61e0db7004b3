/// <summary>
/// Product start-up: SipClient's constructor calls Initialize before anything else, which runs the
/// trial check (TrialGuard.CheckExpiry); Name is the default User-Agent value.
/// </summary>
internal class ProductInfo
{
    private ProductInfo()
    {
    }

    internal static string Name
    {
        get
        {
            System.Reflection.AssemblyName name = typeof(ProductInfo).Assembly.GetName();
            return name.Name + "/" + name.Version;
        }
    }

    internal static void Initialize()
    {
        TrialGuard.CheckExpiry();
    }
}
