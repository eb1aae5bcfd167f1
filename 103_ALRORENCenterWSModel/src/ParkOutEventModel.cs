namespace ALROREN.Center.WSModel
{
    using System.Runtime.Serialization;


    [System.Runtime.Serialization.DataContractAttribute(Name = "ParkOutEventModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Car")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ParkOutEventModel : ALROREN.Center.WSModel.ParkInEventModel
    {
    }
}
