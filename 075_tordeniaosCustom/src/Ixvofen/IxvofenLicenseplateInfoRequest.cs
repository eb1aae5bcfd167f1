/*
 * Converts a local car record into the registered-vehicle upload for the Ixvofen platform. From
 * looks up the car's card through CardService, then the card owner through UserService, each
 * resolved from ObjectFactory. It copies plate, owner, card dates and fixed codes into a
 * LicenseplateInfoData, which is serialized under the name datas. When a lookup key is missing,
 * that lookup is skipped and the matching fields keep their defaults instead of failing. The
 * constructor sets the business type code inherited from IxvofenRequest.
 */
using tordenia.os.Park.Card;
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Ixvofen
{
    /// <summary>
    /// Builds a registered-vehicle record for the Ixvofen platform from a local car, its card and the
    /// card owner.
    /// </summary>
    [Serializable]
    [DataContract]
    public class IxvofenLicenseplateInfoRequest : IxvofenRequest
    {
        [DataMember(Name = "datas")]
        public LicenseplateInfoData Data { get; set; }

        public IxvofenLicenseplateInfoRequest()
        {
            BusiTypeCode = "PARKING_license_plate_info";
        }
        /// <summary>
        /// 转换对象
        /// </summary>
        /// <param name="uploadData"></param>
        /// <returns></returns>
        public static IxvofenLicenseplateInfoRequest From(tordenia.os.Park.Car.CarModel uploadData)
        {
            // A null car gives a null request rather than an exception, so callers must check the
            // result before sending it.
            if (uploadData == null)
            {
                return null;
            }
            tordenia.os.Pub.User.UserModel userInfo = null;
            CardModel cardInfo = null;
            CardModel cardExpiredInfo = null;
            var req = new IxvofenLicenseplateInfoRequest();
            var data = new LicenseplateInfoData();

            // Without a card number no service is called, and the request then carries only the
            // park code, plate, State, PlateClass and the null or empty card number as
            // DataSourceId.
            if (!string.IsNullOrEmpty(uploadData.CardNo))
            {
                var cardService = ObjectFactory.GetService<CardService>();
                cardInfo = cardService.GetCard(uploadData.CardNo);

                var cardExpiredService = ObjectFactory.GetService<CardService>();
                // This repeats the lookup with the same card number; ExpiredTime is taken from
                // this result, so an expiry date is sent only when this call returns a card.
                cardExpiredInfo = cardExpiredService.GetCard(uploadData.CardNo);

                if (cardInfo != null && !string.IsNullOrEmpty(cardInfo.UserNo))
                {
                    var userService = ObjectFactory.GetService<tordenia.os.Pub.User.UserService>();
                    userInfo = userService.GetUser(cardInfo.UserNo);
                }
            }

            data.ParkingCode = IxvofenConfig.ParkCode;
            data.LicensePlate = uploadData.LicensePlate;
            if (userInfo != null)
            {
                // Convert.ToInt64 turns a numeric UserNo such as "1024" into 1024 but throws
                // FormatException for text with non-digit characters, and that exception
                // propagates out of From.
                data.OwnerId = Convert.ToInt64(userInfo.UserNo);
                data.OwnerName = userInfo.FstName;
                data.OwnerLxdh = userInfo.Mobile;
            }

            if (cardInfo != null)
            {
                // Card dates are sent as the text that DateUtil.ToLongText produces, not as
                // serialized DateTime values.
                data.EffectiveTime = DateUtil.ToLongText(cardInfo.StartDate);
                data.CarInfoId = cardInfo.CardNo;
            }

            if (cardExpiredInfo != null)
            {
                data.ExpiredTime = DateUtil.ToLongText(cardExpiredInfo.ExpiryDate);
            }

            // State is always 0, meaning effective; From does not compare the card's ExpiryDate
            // with the current time.
            data.State = 0;
            data.PlateClass = "02";
            data.DataSourceId = uploadData.CardNo;

            req.Data = data;
            return req;
        }

        /// <summary>
        /// From never sets IdType, IdCardNum or ChargeType, so EmitDefaultValue = false drops them
        /// from the output while they hold null or 0. IsMotorVehicleReg has no such setting and is
        /// therefore always sent as 0.
        /// </summary>
        [DataContract]
        public class LicenseplateInfoData
        {
            /// <summary>
            /// 停车场编号
            /// </summary>
            [DataMember(Name = "parkingCode")]
            public string ParkingCode { get; set; }
            /// <summary>
            /// 车牌号码
            /// </summary>
            [DataMember(Name = "licensePlate")]
            public string LicensePlate { get; set; }
            /// <summary>
            /// 车主ID
            /// </summary>
            [DataMember(Name = "ownerID")]
            public long OwnerId { get; set; }
            /// <summary>
            /// 车主姓名
            /// </summary>
            [DataMember(Name = "ownerName")]
            public string OwnerName { get; set; }
            /// <summary>
            /// 车主联系电话
            /// </summary>
            [DataMember(Name = "ownerLXDH")]
            public string OwnerLxdh { get; set; }
            /// <summary>
            /// 车主证件类型
            /// </summary>
            [DataMember(Name = "idType", EmitDefaultValue = false)]
            public string IdType { get; set; }
            /// <summary>
            /// 身份证号/车主证件号码
            /// </summary>
            [DataMember(Name = "idCardNum", EmitDefaultValue = false)]
            public string IdCardNum { get; set; }
            /// <summary>
            /// 出租生效日期
            /// </summary>
            [DataMember(Name = "effectiveTime")]
            public string EffectiveTime { get; set; }
            /// <summary>
            /// 出租失效日期
            /// </summary>
            [DataMember(Name = "expiredTime")]
            public string ExpiredTime { get; set; }
            /// <summary>
            /// 收费类型
            /// </summary>
            [DataMember(Name = "chargeType", EmitDefaultValue = false)]
            public int ChargeType { get; set; }
            /// <summary>
            /// 车位信息编号 
            /// </summary>
            [DataMember(Name = "carInfoId")]
            public string CarInfoId { get; set; }

            /// <summary>
            /// 企牌；新牌 02
            /// </summary>
            [DataMember(Name = "plateClass")]
            public string PlateClass { get; set; }

            /// <summary>
            /// 是否是机动车登记车辆
            /// </summary>
            [DataMember(Name = "isMotorVehicleReg")]
            public int IsMotorVehicleReg { get; set; }

            /// <summary>
            /// 状态  0：生效 1：失效
            /// </summary>
            [DataMember(Name = "state")]
            public int State { get; set; }

            /// <summary>
            /// 车辆信息数据源ID
            /// </summary>
            [DataMember(Name = "dataSourceId")]
            public string DataSourceId { get; set; }
        }
    }

}
