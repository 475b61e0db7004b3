/*
 * WCF transport choices numbered from 1, so the default 0 matches no member.
 */
namespace Cysaren.EST.Interfaces.Shared.WCF.Bindings {
    public enum WcfBindingType {
        Http = 1,
        Tcp = 2,
        NamedPipe = 3,
        HttpDual = 4
    }
}
