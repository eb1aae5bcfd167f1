using System;
using System.Runtime.Serialization;

namespace ALROREN.Center.WSModel
{
    /// <summary>
    /// 请求数据包
    /// </summary>
    [Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ReqPackage", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Communicator.Packages")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientReqPackage))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CatHealthCheckReqPackage))]
    public class ReqPackage : Package
    {
        public ReqPackage()
        {
        }
    }
}
