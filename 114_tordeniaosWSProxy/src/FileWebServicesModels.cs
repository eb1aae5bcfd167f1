// Data contracts of the file service that IFileWebServices names and tordenia.os.WSModel lacks, written from the file service's models (ReqImgPath/ReqImgPathLst/ResImgPath/ResImgPathLst) and IFileWebServices.
namespace tordenia.os.WSModel.FileWebServices {
    using System.Runtime.Serialization;

    [DataContract(Namespace="http://www.parking-vendor.example", Name="ReqImgPath")]
    [System.SerializableAttribute()]
    public partial class ReqImgPath : object, IExtensibleDataObject {
        /// <summary>
        /// NonSerialized keeps the extension bag out of the [Serializable] formatter path.
        /// DataContractSerializer reaches it only through the ExtensionData property below.
        /// </summary>
        [System.NonSerialized()]
        private ExtensionDataObject extensionDataField;

        /// <summary>
        /// DataContractSerializer stores here any elements it reads that match no DataMember. It
        /// writes them back out when the same object is serialized again, so a received message
        /// passes through unchanged.
        /// </summary>
        public ExtensionDataObject ExtensionData { get { return this.extensionDataField; } set { this.extensionDataField = value; } }

        /// <summary>
        /// The attribute sets no Name or Order, so the element is named ImgPath. A null value is
        /// written as a nil element rather than left out.
        /// </summary>
        [DataMember()]
        public string ImgPath { get; set; }
    }

    [DataContract(Namespace="http://www.parking-vendor.example", Name="ReqImgPathLst")]
    [System.SerializableAttribute()]
    public partial class ReqImgPathLst : object, IExtensibleDataObject {
        [System.NonSerialized()]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData { get { return this.extensionDataField; } set { this.extensionDataField = value; } }

        /// <summary>
        /// Serialized as an ImgPathLst element holding one ReqImgPath child per entry. A null array
        /// goes out as nil and an empty array as an empty element.
        /// </summary>
        [DataMember()]
        public ReqImgPath[] ImgPathLst { get; set; }
    }

    [DataContract(Namespace="http://www.parking-vendor.example", Name="ResImgPath")]
    [System.SerializableAttribute()]
    public partial class ResImgPath : object, IExtensibleDataObject {
        [System.NonSerialized()]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData { get { return this.extensionDataField; } set { this.extensionDataField = value; } }

        /// <summary>
        /// DataContractSerializer carries the bytes as base64 text, so the XML is about four thirds
        /// the size of the raw data.
        /// </summary>
        [DataMember()]
        public byte[] ImgPathData { get; set; }
    }

    [DataContract(Namespace="http://www.parking-vendor.example", Name="ResImgPathLst")]
    [System.SerializableAttribute()]
    public partial class ResImgPathLst : object, IExtensibleDataObject {
        [System.NonSerialized()]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData { get { return this.extensionDataField; } set { this.extensionDataField = value; } }

        /// <summary>
        /// Each entry wraps one byte array. The contract itself does not pair entries with the
        /// paths sent in a ReqImgPathLst.
        /// </summary>
        [DataMember()]
        public ResImgPath[] ImgPathDataLst { get; set; }
    }

    // Nothing here sets a member of it; unknown members ride in ExtensionData.
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/TordeNia.ParkLotSystem.Entity", Name="PLS_LedInfo")]
    [System.SerializableAttribute()]
    public partial class PLS_LedInfo : object, IExtensibleDataObject {
        [System.NonSerialized()]
        private ExtensionDataObject extensionDataField;

        /// <summary>
        /// An instance created in code rather than deserialized has a null ExtensionData. It
        /// therefore serializes to an empty PLS_LedInfo element.
        /// </summary>
        public ExtensionDataObject ExtensionData { get { return this.extensionDataField; } set { this.extensionDataField = value; } }
    }
}
