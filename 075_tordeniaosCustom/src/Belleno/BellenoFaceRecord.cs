/*
 * Describes a face-recognition access record sent as a Belleno request. From turns a
 * VIORecordModel upload into one: it joins the area id and controller number into DeviceCode,
 * fixes the open type and open result, and copies the compare image into FaceData. Every other
 * member keeps its default unless it is set afterward.
 */
using tordenia.os.Acss.Card;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Belleno
{
    [DataContract]
    public class BellenoFaceRecord : BellenoRequest
    {
        [DataMember(Name = "cardUUID")]
        public string CardUuId { get; set; }
        [DataMember(Name = "cardType")]
        public int CardType { get; set; }
        [DataMember(Name = "faceId")]
        public string FaceId { get; set; }
        [DataMember(Name = "faceData")]
        public string FaceData { get; set; }
        [DataMember(Name = "fingerprintId")]
        public string FingerprintId { get; set; }
        [DataMember(Name = "contractId")]
        public string ContractId { get; set; }
        [DataMember(Name = "openType")]
        public string OpenType { get; set; }
        [DataMember(Name = "enterOrExit")]
        public int EnterOrExit { get; set; }
        [DataMember(Name = "openResult")]
        public int OpenResult { get; set; }
        [DataMember(Name = "sign")]
        public string Sign { get; set; }
        public BellenoFaceRecord(string productCode)
        {
            ProductCode = productCode;
        }

        /// <summary>
        /// A null upload returns null rather than throwing. Example: areaId 3 with ControllerNo 12
        /// gives DeviceCode "3_12", while OpenType is always "7" and OpenResult always 1.
        /// </summary>
        public static BellenoFaceRecord From(VIORecordModel uploadData,string productCode,int areaId)
        {
            if (null == uploadData)
            {
                return null;
            }

            return new BellenoFaceRecord(productCode)
            {
                DeviceCode = $"{areaId}_{uploadData.ControllerNo}",
                OpenType = "7",
                OpenResult = 1,
                FaceData = uploadData.CompareImg
            };
        }
    }
}
