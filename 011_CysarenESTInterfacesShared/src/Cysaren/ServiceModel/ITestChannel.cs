using System.ServiceModel;

namespace Cysaren.ServiceModel
{
    /// <summary>
    /// Base of the service contracts. Nothing in the program calls an operation of it, so it holds
    /// none.
    /// </summary>
    [ServiceContract]
    public interface ITestChannel
    {
    }
}
