namespace ALROREN.Center.WSModel {
    using System;
    using System.Runtime.Serialization;


    /// <summary>
    /// 包头
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "PackageHead", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Communicator.Packages")]
    [KnownType(typeof(Package))]
    [KnownType(typeof(ReqPackage))]
    [KnownType(typeof(CatHealthCheckReqPackage))]
    [KnownType(typeof(ClientReqPackage))]

    public class PackageHead : ResultData {
        public PackageHead() {
        }
    }

    /// <summary>
    /// 数据包
    /// </summary>
    [Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "Package", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Communicator.Packages")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ReqPackage))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientReqPackage))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CatHealthCheckReqPackage))]
    public class Package : PackageHead {
        public Package() {
        }
    }
}
