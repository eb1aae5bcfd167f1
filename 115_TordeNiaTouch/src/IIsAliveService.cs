/*
 * WCF service contract with one operation that returns whether the service answers calls.
 */
using System.ServiceModel;

namespace TordeNia.Touch
{
    [ServiceContract]
    public interface IIsAliveService
    {
        /// <summary>
        /// 判断是否可以访问的
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool IsAlive();
    }
}
