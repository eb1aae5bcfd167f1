/*
 * Builds face-enrollment records from either a guest or a cardholder and exposes their validity
 * window. Both From overloads fill the same fields in the same way, except for where the user
 * number, name and remark come from. MobileNo, CardType, CardID, FaceFeature and the two grant
 * objects are left unset for the caller to fill. StartTime and ExpiryTime read through the Access
 * grant first and the Gate grant second, so the grants must be attached before the window is read.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Pub.Guest;
using tordenia.os.Pub.User;

namespace tordenia.os.Pub.Face
{
    [Serializable]
    [DataContract]
    public class FaceEnrollModel
    {
        /// <summary>
        /// 从访客信息对象生成
        /// </summary>
        /// <param name="guestInfo"></param>
        /// <param name="faceUUID"></param>
        /// <param name="facePhoto"></param>
        /// <returns></returns>
        public static FaceEnrollModel From(GuestInfoModel guestInfo, string faceUUID, string facePhoto)
        {
            FaceEnrollModel model = new FaceEnrollModel();
            model.UUID = faceUUID;

            // Creation and last-modified timestamps share one DateTime.Now reading, while
            // RegisterTime takes its own later reading and can differ by a few ticks. Operator IDs
            // are 0 because no operator is known here.
            model.CDateTime = DateTime.Now;
            model.COperID = 0;

            model.LMDateTime = model.CDateTime;
            model.LMOperID = 0;

            // The guest's numeric AutoID becomes the user number as text, so a guest with AutoID
            // 42 is enrolled as "42".
            model.UserNo = guestInfo.AutoID.ToString();
            model.UserName = guestInfo.UserName;
            model.RegisterTime = DateTime.Now;
            model.IDCard = guestInfo.IdentityNo;
            model.CertificationType = 1;
            model.Gender = (short)guestInfo.Gender;
            model.FaceImgData = facePhoto;
            model.Status = 1;
            model.Remark = "来自访客";

            return model;
        }

        /// <summary>
        /// 从商户对象生成
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="faceUUID"></param>
        /// <param name="facePhoto"></param>
        /// <returns></returns>
        public static FaceEnrollModel From(UserModel userInfo, string faceUUID, string facePhoto)
        {
            FaceEnrollModel model = new FaceEnrollModel();
            model.UUID = faceUUID;

            model.CDateTime = DateTime.Now;
            model.COperID = 0;

            model.LMDateTime = model.CDateTime;
            model.LMOperID = 0;

            // Unlike the guest path, the cardholder keeps its own UserNo string and only FstName
            // is used as the name.
            model.UserNo = userInfo.UserNo;
            model.UserName = userInfo.FstName;
            model.RegisterTime = DateTime.Now;

            model.IDCard = userInfo.IdentityNo;

            model.CertificationType = 1;
            model.Gender = (short)userInfo.Gender;

            model.FaceImgData = facePhoto;
            model.Status = 1;

            model.Remark = "来自持卡人";

            return model;
        }

        [DataMember]
        public string UUID { get; set; }

        [DataMember]
        public string UserNo { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string MobileNo { get; set; }

        [DataMember]
        public DateTime RegisterTime { get; set; }

        [DataMember]
        public short? CardType { get; set; }

        [DataMember]
        public string CardID { get; set; }

        [DataMember]
        public string IDCard { get; set; }

        [DataMember]
        public short CertificationType { get; set; }

        [DataMember]
        public short? Gender { get; set; }

        [DataMember]
        public string FaceImgData { get; set; }

        [DataMember]
        public string FaceFeature { get; set; }

        //1 注册  0 作废
        [DataMember]
        public short Status { get; set; }

        [DataMember]
        public string Remark { get; set; }

        [DataMember]
        public int? COperID { get; set; }

        [DataMember]
        public DateTime? CDateTime { get; set; }

        [DataMember]
        public int? LMOperID { get; set; }

        [DataMember]
        public DateTime? LMDateTime { get; set; }

        /// <summary>
        /// 闸机授权对象
        /// </summary>
        [DataMember]
        public PubFaceGrantModel Access { get; set; }

        /// <summary>
        /// 保共体授权对象
        /// </summary>
        [DataMember]
        public PubFaceGrantModel Gate { get; set; }

        /// <summary>
        /// 生效时间
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                // Access wins whenever it is present, even when Gate is also set. With neither
                // grant the result is DateTime.MinValue.
                if (this.Access != null)
                {
                    return this.Access.StartTime;
                }
                if (this.Gate != null)
                {
                    return this.Gate.StartTime;
                }

                return default(DateTime);
            }
        }

        /// <summary>
        /// 失效时间
        /// </summary>
        public DateTime ExpiryTime
        {
            get
            {
                // Access is used only if it carries an expiry. So an Access grant with no expiry
                // plus a Gate grant with one yields the Gate expiry, and with neither the result
                // is DateTime.MinValue.
                if (this.Access != null && this.Access.ExpiryTime.HasValue)
                {
                    return this.Access.ExpiryTime.Value;
                }
                if (this.Gate != null && this.Gate.ExpiryTime.HasValue)
                {
                    return this.Gate.ExpiryTime.Value;
                }

                return default(DateTime);
            }
        }
    }
}
