namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SysTypeConditionModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Pub.SysType")]
    [System.SerializableAttribute()]
    public class SysTypeConditionModel : tordenia.CATone.WSModel.SysTypeBase {
    }
}
