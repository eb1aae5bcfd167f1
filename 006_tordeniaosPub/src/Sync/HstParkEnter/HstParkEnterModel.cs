/*
 * Holds one car-park entry or exit record that travels in two forms: as a DataContract object
 * whose DataMember properties serialize under the lower-camel names given, and as a binary package
 * body read by SetBody and written by PackBody. Only ActTime, ActType, the three remaining counts
 * and CarNumber enter the binary body, in a fixed order that both methods share, so changing one
 * side means changing the other. Properties without DataMember, including the Spot_ and HZ groups,
 * stay out of serialization, and ToHstParkingSpot is the only reader of the Spot_ group.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Pub.Sync.HstParkingSpot;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.Sync.HstParkEnter
{
    [DataContract]
    public class HstParkEnterModel : ClientReqPackage, HstUploadFailedModel, ClientSyncCommunicatorRequest
    {
        public const int PACKAGE_TYPE = 0x81;

        /// <summary>
        /// InOutFlag and AutoId have no DataMember, so the DataContract serializer neither writes
        /// nor reads them.
        /// </summary>
        public int InOutFlag { get; set; }
        public int AutoId { get; set; }

        [DataMember(Name = "uid")]
        public string Uid { get; set; }

        [DataMember(Name = "parkingSpotId")]
        public string ParkingSpotId { get; set; }

        [DataMember(Name = "berthId")]
        public string BerthId { get; set; }

        [DataMember(Name = "businessType")]
        public string BusinessType { get; set; }

        [DataMember(Name = "actType")]
        public string ActType { get; set; }

        [DataMember(Name = "actTime")]
        public string ActTime { get; set; }

        [DataMember(Name = "carNumber")]
        public string CarNumber { get; set; }

        [DataMember(Name = "plateColor")]
        public string PlateColor { get; set; }

        [DataMember(Name = "monthlyCertNumber")]
        public string MonthlyCertNumber { get; set; }

        [DataMember(Name = "carType")]
        public string CarType { get; set; }

        [DataMember(Name = "totRemainNum")]
        public string TotRemainNum { get; set; }

        [DataMember(Name = "monthlyRemainNum")]
        public string MonthlyRemainNum { get; set; }

        [DataMember(Name = "addBerth")]
        public string AddBerth { get; set; }

        /// <summary>
        /// The serialized name is guestRemainNum while the property is GuesRemainNum, and
        /// serialized data follows the attribute name.
        /// </summary>
        [DataMember(Name = "guestRemainNum")]
        public string GuesRemainNum { get; set; }

        [DataMember(Name = "voucherType")]
        public string VoucherType { get; set; }

        [DataMember(Name = "voucherNo")]
        public string VoucherNo { get; set; }

        public string ControllerNo { get; set; }
        public string ControllerName { get; set; }

        public DateTime UpdateTime { get; set; }

        [DataMember(Name = "batchCode", EmitDefaultValue = false)]
        public string BatchCode
        {
            get;
            set;
        }

        /// <summary>
        /// With EmitDefaultValue false, a BizSn of 0 is left out of the output, so a reader cannot
        /// tell 0 from an absent value.
        /// </summary>
        [DataMember(Name = "bizSn", EmitDefaultValue = false)]
        public int BizSn
        {
            get;
            set;
        }

        [DataMember(Name = "platformId", EmitDefaultValue = false)]
        public string PlatformId
        {
            get;
            set;
        }

        #region 停车场实体
        /// <summary>
        /// None of these Spot_ values is serialized or packed; they exist to fill the model that
        /// ToHstParkingSpot builds.
        /// </summary>
        public string Spot_ActTime { get; set; }

        public string Spot_ParkingSpotId { get; set; }

        public string Spot_TotBerthNum { get; set; }

        public string Spot_MonthlyBerthNum { get; set; }

        public string Spot_GuesBerthNum { get; set; }

        public string Spot_TotRemainNum { get; set; }

        public string Spot_MonthlyRemainNum { get; set; }

        public string Spot_GuesRemainNum { get; set; }

        public string Spot_PlatformId { get; set; }

        public string Spot_ComStatus { get; set; }
        #endregion

        #region 第三方进出记录
        /// <summary>
        /// 车辆进出记录ID 
        /// </summary>
        public string HZuId { get; set; }
        public string HZgateNo { get; set; }
        /// <summary>
        /// 第几个刷卡过闸（默认传1） 
        /// </summary>
        public string HZentryNum { get; set; }
        public string HZparkingType { get; set; }
        /// <summary>
        /// 图片id 
        /// </summary>
        public string HZfile { get; set; }
        /// <summary>
        /// 操作员代码 
        /// </summary>
        public string HZoperatorCode { get; set; }
        #endregion

        public string PictureId { get; set; }

        // car type code stored in the record's CaldaFenCarType column
        public int CaldaFenCarType { get; set; }

        public override string GetPackageName()
        {
            return "场库进场记录上报请求";
        }

        public override void SetBody(byte[] body)
        {
            // The layout is fixed: 6 bytes of time at offset 0, ActType at 6, the three 16-bit
            // counts at 7, 9 and 11, and 12 bytes of car number at 13, for 25 bytes in all. A body
            // that ends before offset 13 makes one of the reads below throw.
            int index = 0;
            ActTime = DateUtil.ToLongText(ExternalBitConverter.ToDateTime(body, index));
            index += 6;
            // The byte becomes its decimal text, so a byte of 2 gives "2".
            ActType = body[index].ToString();
            index += 1;
            // BitConverter uses the host's byte order, so on a little-endian host the bytes 2C 01
            // give 300, which is stored as the text "300".
            TotRemainNum = BitConverter.ToInt16(body, index).ToString();
            index += 2;
            MonthlyRemainNum = BitConverter.ToInt16(body, index).ToString();
            index += 2;
            GuesRemainNum = BitConverter.ToInt16(body, index).ToString();
            index += 2;
            CarNumber = ExternalBitConverter.ToCarNumberString(body, index);
            index += 12;
        }

        protected override byte[] PackBody()
        {
            // Writes the same fields in the same order and widths that SetBody reads. short.Parse
            // throws on null, on non-numeric text, or on values outside -32768 to 32767, and
            // byte.Parse throws on an ActType outside 0 to 255. The string fields must therefore
            // hold numbers in range before packing.
            var bodys = new List<byte>();
            // ActTime must be in the text form that DateUtil.FromLongText accepts, which is the
            // form SetBody produces with ToLongText.
            bodys.AddRange(ExternalBitConverter.GetBytes(DateUtil.FromLongText(ActTime)));
            bodys.Add(byte.Parse(ActType));
            bodys.AddRange(BitConverter.GetBytes(short.Parse(TotRemainNum)));
            bodys.AddRange(BitConverter.GetBytes(short.Parse(MonthlyRemainNum)));
            bodys.AddRange(BitConverter.GetBytes(short.Parse(GuesRemainNum)));
            // SetBody reads 12 bytes at this position, so the car number bytes must fill exactly
            // that width for a packed body to read back correctly.
            bodys.AddRange(ExternalBitConverter.GetCarNumberBytes(CarNumber));
            return bodys.ToArray();
        }

        public override string ToXml()
        {
            // The result is plain "name = value" lines under Head, Body and Footer rather than
            // XML, and of the body it lists only the packed fields.
            string xml = string.Empty;

            xml += string.Format("{0}: \r\n", "Head");
            xml += string.Format("{0} = {1}\r\n", "Start", Start);
            xml += string.Format("{0} = {1}\r\n", "FromAddr", FromAddr);
            xml += string.Format("{0} = {1}\r\n", "ToAddr", ToAddr);
            xml += string.Format("{0} = {1}\r\n", "Version", Version);
            xml += string.Format("{0} = {1}\r\n", "Length", Length);
            xml += string.Format("{0} = {1}\r\n", "Status", Status);
            xml += string.Format("{0} = {1}\r\n", "CommandID", CommandID);

            xml += string.Format("{0}: \r\n", "Body");
            xml += string.Format("{0} = {1}\r\n", "ActTime", ActTime);
            xml += string.Format("{0} = {1}\r\n", "ActType", ActType);
            xml += string.Format("{0} = {1}\r\n", "TotRemainNum", TotRemainNum);
            xml += string.Format("{0} = {1}\r\n", "MonthlyRemainNum", MonthlyRemainNum);
            xml += string.Format("{0} = {1}\r\n", "GuesRemainNum", GuesRemainNum);
            xml += string.Format("{0} = {1}\r\n", "CarNumber", CarNumber);

            xml += string.Format("{0}: \r\n", "Footer");
            xml += string.Format("{0} = {1}\r\n", "Validation", Validation);
            xml += string.Format("{0} = {1}\r\n", "End", End);
            return xml;
        }

        public HstParkingSpotModel ToHstParkingSpot()
        {
            HstParkingSpotModel spot = null;
            // The setting is read twice. Dortavia or Norvebex selects DortaviaParkingSpotModel,
            // and any other value, including none, gives the base model.
            if ("Dortavia".Equals(Config.Get("config.server.flag")) || "Norvebex".Equals(Config.Get("config.server.flag")))
            {
                spot = new DortaviaParkingSpotModel();
            }
            else
            {
                spot = new HstParkingSpotModel();
            }

            // Only the Spot_ fields are copied, and the record's own TotRemainNum and other counts
            // are not used here.
            spot.ActTime = Spot_ActTime;
            spot.ParkingSpotId = Spot_ParkingSpotId;
            spot.TotBerthNum = Spot_TotBerthNum;
            spot.MonthlyBerthNum = Spot_MonthlyBerthNum;
            spot.GuesBerthNum = Spot_GuesBerthNum;
            spot.TotRemainNum = Spot_TotRemainNum;
            spot.MonthlyRemainNum = Spot_MonthlyRemainNum;
            spot.GuesRemainNum = Spot_GuesRemainNum;
            spot.PlatformId = Spot_PlatformId;
            spot.ComStatus = Spot_ComStatus;

            return spot;
        }

    }
}
