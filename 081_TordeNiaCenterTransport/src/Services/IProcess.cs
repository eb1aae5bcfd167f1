using TordeNia.Center.Transport.Pakcages;
using System.Collections.Generic;

namespace TordeNia.Center.Transport.Services
{
    /// <summary>
    /// 数据处理方法
    /// </summary>
    public interface IProcess
    {
        /// <summary>
        /// 数据处理方法
        /// </summary>
        /// <param name="package">请求数据包</param>
        /// <returns>返回请求结果数据包</returns>
        IEnumerable<Package> Process(Package package);
    }
}
