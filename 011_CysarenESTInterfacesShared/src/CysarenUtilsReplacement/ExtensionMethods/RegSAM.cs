/*
 * Windows registry access-rights mask values used when opening keys; the WOW64 members select the
 * 32- or 64-bit registry view. Read and Execute share 0x20019, so converting that value back to a
 * name cannot tell them apart.
 */
namespace Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.ExtensionMethods {
    public enum RegSAM {
        QueryValue        = 0x00001,
        SetValue          = 0x00002,
        CreateSubKey      = 0x00004,
        EnumerateSubKeys  = 0x00008,
        Notify            = 0x00010,
        CreateLink        = 0x00020,
        WOW64_32Key       = 0x00200,
        WOW64_64Key       = 0x00100,
        WOW64_Res         = 0x00300,
        Read              = 0x20019,
        Write             = 0x20006,
        Execute           = 0x20019,
        AllAccess         = 0xF003F,
    }
}
