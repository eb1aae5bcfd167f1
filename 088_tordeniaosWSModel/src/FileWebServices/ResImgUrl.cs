/*
 * Declares a single-string data contract under a fixed contract name and namespace. It implements
 * IExtensibleDataObject, so members it does not know survive a deserialize-serialize round trip.
 */
namespace tordenia.os.WSModel.FileWebServices {
    using System.Runtime.Serialization;

    /// <summary>
    /// 图片地址：ResImgUrlLst 的元素
    /// </summary>
    [DataContract(Namespace="http://www.parking-vendor.example", Name="ResImgUrl")]
    [System.SerializableAttribute()]
    public partial class ResImgUrl : object, System.Runtime.Serialization.IExtensibleDataObject {

        /// <summary>
        /// Stores those unknown members. NonSerialized keeps this field out of binary
        /// serialization, which the Serializable attribute would otherwise include it in.
        /// </summary>
        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImgPathUrl { get; set; }
    }
}
