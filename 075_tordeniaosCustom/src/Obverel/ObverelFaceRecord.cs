/*
 * Converts a VIORecordModel into a face-capture data contract for upload. From reuses AutoID as
 * both DataSourceID and FaceID, and ControllerNo as both SourceID and DeviceID. It formats IOTime
 * with DateUtil.ToLongText and adds a single sub-image only when CompareImg is non-empty. InfoKind
 * and CommunityCode come from the constructor.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Acss.Card;
using tordenia.os.Util;

namespace tordenia.os.Custom.Obverel
{
    [DataContract]
    public class ObverelFaceRecord : ResultData
    {
        [DataMember]
        public String FaceID { get; set; }

        [DataMember]
        public int InfoKind { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public String SourceID { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public String DeviceID { get; set; }

        [DataMember]
        public string FaceAppearTime { get; set; }

        [DataMember]
        public ObverelImageEventInfo[] SubImageList { get; set; }

        [DataMember(Name = "Community_Code")]
        public String CommunityCode { get; set; }

        //数据来源标识
        [DataMember]
        public string DataSourceID { get; set; }

        /// <summary>
        /// With EmitDefaultValue false, an IDType left at 0 is not written. That happens when no
        /// identity type is given or its conversion fails.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int IDType { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public String IDNumber { get; set; }

        public ObverelFaceRecord()
        {
            InfoKind = 1;
            CommunityCode = ObverelConfig.CommunityCode;
        }

        public static ObverelFaceRecord From(VIORecordModel uploadData)
        {
            if (uploadData == null) return null;
            var record = new ObverelFaceRecord();
            record.DataSourceID = uploadData.AutoID.ToString();
            record.FaceID = uploadData.AutoID.ToString();
            record.SourceID = uploadData.ControllerNo;
            record.DeviceID = uploadData.ControllerNo;
            record.FaceAppearTime = DateUtil.ToLongText(uploadData.IOTime);

            if (!String.IsNullOrEmpty(uploadData.CompareImg))
            {
                record.SubImageList = new ObverelImageEventInfo[1];
                // The image entry reuses DataSourceID, so that value must be set before this
                // point. Without CompareImg, SubImageList stays null.
                record.SubImageList[0] = new ObverelImageEventInfo(1, null, uploadData.CompareImg,
                                                                "jpg", uploadData.IOTime, record.DataSourceID);
            }
            if (!String.IsNullOrEmpty(uploadData.IdentityType))
            {
                // Any exception from int.Parse or the credential-type conversion is swallowed. For
                // example, an IdentityType of "abc" leaves IDType at 0, and the record is still
                // returned.
                try
                {
                    record.IDType = ObverelUtil.ConvertCredentialTypeToObverel(int.Parse(uploadData.IdentityType));
                }
                catch (Exception)
                {
                }
            }
            // IDNumber is copied even when no identity type was set. A null IDNumber is left out
            // of the output.
            record.IDNumber = uploadData.IdentityNo;
            return record;
        }
    }
}
