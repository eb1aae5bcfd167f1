// Written for the build: client copies of the server data contracts this model's classes name but that were
// missing (as svcutil would make them). Each keeps the server's contract name and namespace; members that no
// caller here reads or sets are not spelled out, and ResultData's ExtensionData carries them on a round trip.
namespace ALROREN.Center.WSModel
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "ParkInEventModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Car")]
    [KnownType(typeof(ParkOutEventModel))]
    [Serializable]
    public class ParkInEventModel : ResultData
    {
    }

    [DataContract(Name = "IntercomRecordModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.IntercomRecord")]
    [Serializable]
    public class IntercomRecordModel : IntercomRequestModel
    {
    }

    [DataContract(Name = "MonthlyCardOnlinePayModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Card")]
    [Serializable]
    public class MonthlyCardOnlinePayModel : ResultData
    {
    }

    [DataContract(Name = "UserModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.User")]
    [Serializable]
    public class UserModel : ResultData
    {
    }

    [DataContract(Name = "BillOrderModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Order")]
    [Serializable]
    public class BillOrderModel : ResultData
    {
        [DataMember(IsRequired = false)]
        public int AreaID { get; set; }
        [DataMember(IsRequired = false)]
        public string OrderNo { get; set; }
        [DataMember(IsRequired = false)]
        public long TollID { get; set; }
        [DataMember]
        public string BarCode { get; set; }
        [DataMember]
        public int PresentType { get; set; }
        [DataMember]
        public decimal DiscountRate { get; set; }
    }

    [DataContract(Name = "ReqImgPath", Namespace = "http://www.tordenia.com.cn")]
    [Serializable]
    public class ReqImgPath : IExtensibleDataObject
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [DataMember]
        public string ImgPath { get; set; }
    }
}
