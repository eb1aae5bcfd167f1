/*
 * Subclass of ParkLotModel that adds no members and exists only to carry its own contract name, in
 * the same namespace as its base.
 */
namespace ALROREN.Center.WSModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [DebuggerStepThrough, GeneratedCode("System.Runtime.Serialization", "4.0.0.0"), Serializable, DataContract(Name="ParkLotGroupInfoModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.BerthStatus")]
    public class ParkLotGroupInfoModel : ALROREN.Center.WSModel.ParkLotModel
    {
    }
}
