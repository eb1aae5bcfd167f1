// Written for the build: client copies of the server data contracts this model's classes name but that were
// missing (as svcutil would make them). Each keeps the server's contract name and namespace; members that no
// caller here reads or sets are not spelled out, and ResultData's ExtensionData carries them on a round trip.
namespace ALROREN.Center.WSModel
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The contract name and namespace must match the server's exactly, or the serializer will not
    /// recognize the element. KnownType registers ParkOutEventModel, so an element of that contract
    /// arriving in a slot typed ParkInEventModel can be read as ParkOutEventModel.
    /// </summary>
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
        /// <summary>
        /// A DataMember without a Name is written under the property's own name. The serializer
        /// orders members alphabetically, not by declaration, and these are already declared in
        /// that order.
        /// </summary>
        [DataMember] public int AreaId { get; set; }
        [DataMember] public int AutoId { get; set; }
        [DataMember] public DateTime CDateTime { get; set; }
        [DataMember] public string LicensePlate { get; set; }
        [DataMember] public string Mobile { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public int Status { get; set; }
        [DataMember] public int TariffID { get; set; }
        [DataMember] public string TariffName { get; set; }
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
        /// <summary>
        /// IsRequired = false is the default, so these three members behave the same as the
        /// unmarked ones below. An absent element leaves 0 or null.
        /// </summary>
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

    /// <summary>
    /// The namespace differs from the other contracts. The class does not derive from ResultData,
    /// so it carries its own ExtensionData.
    /// </summary>
    [DataContract(Name = "ReqImgPath", Namespace = "http://www.tordenia.com.cn")]
    [Serializable]
    public class ReqImgPath : IExtensibleDataObject
    {
        /// <summary>
        /// [NonSerialized] keeps the field out of formatter serialization under [Serializable]. The
        /// data contract serializer fills it through the ExtensionData property instead.
        /// </summary>
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        /// <summary>
        /// Through IExtensibleDataObject, elements the contract does not declare are kept here when
        /// the object is read and written out again when it is serialized.
        /// </summary>
        public ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [DataMember]
        public string ImgPath { get; set; }
    }

    /// <summary>
    /// Data2 and List are typed as ResultData. A derived payload such as BillOrderModel is read as
    /// that class only if the serializer knows the derived type.
    /// </summary>
    [DataContract(Name = "ResResult", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Util")]
    [Serializable]
    public class ResResult : IExtensibleDataObject
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [DataMember]
        public int ErrCode { get; set; }
        [DataMember]
        public string ErrMsg { get; set; }
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public ResultData Data2 { get; set; }
        [DataMember]
        public ResultData[] List { get; set; }
        [DataMember]
        public int Total { get; set; }
        [DataMember]
        public long RowIndex { get; set; }

        /// <summary>
        /// Leaves ErrCode 0, ErrMsg null, Success false, and Data2 and List null.
        /// </summary>
        public ResResult()
        {
        }

        /// <summary>
        /// Sets only the code and the message; Success stays false.
        /// </summary>
        public ResResult(int errCode, string errMsg)
        {
            ErrCode = errCode;
            ErrMsg = errMsg;
        }
    }

    [DataContract(Name = "EInvoiceModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Invoice")]
    [Serializable]
    public class EInvoiceModel : ResultData
    {
    }

    /// <summary>
    /// OutInfo neither derives from ResultData nor implements IExtensibleDataObject, so elements it
    /// does not declare are dropped when it is read.
    /// </summary>
    [DataContract(Name = "OutInfo", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone")]
    [Serializable]
    public class OutInfo
    {
        [DataMember] public int AreaId { get; set; }
        [DataMember] public int CardInId { get; set; }
        [DataMember] public DateTime OutDate { get; set; }
        [DataMember] public string CardNo { get; set; }
        [DataMember] public int SourceType { get; set; }
        [DataMember] public string Username { get; set; }
        [DataMember] public string Mobile { get; set; }
        [DataMember] public string Gatename { get; set; }
        [DataMember] public string UserNo { get; set; }
        [DataMember] public string GateNo { get; set; }
        [DataMember] public string OpenMode { get; set; }
        [DataMember] public string OpenModeName { get; set; }
    }
}
