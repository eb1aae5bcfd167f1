/*
 * Holds one parking-lot exit record and moves it between three forms. SetBody reads a binary body
 * of fixed layout and PackBody writes it; a serialized form uses the DataMember names; ToXml
 * produces a text dump. The Spot_ properties carry parking-spot values, and ToHstParkingSpot
 * copies them into a separate HstParkingSpotModel whose concrete type depends on a configuration
 * flag. Header and footer values such as FromAddr, CommandID and Validation come from
 * ClientReqPackage.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Pub.Sync.HstParkingSpot;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace tordenia.os.Pub.Sync.HstParkLeave
{
    /// <summary>
    /// Because the class is marked DataContract, only properties with DataMember are serialized,
    /// under the given names. AutoId, InOutFlag, Aeceivable, ControllerNo, ControllerName,
    /// UpdateTime, PictureId and the Spot_, HZ and CaldaFen properties stay out. BatchCode and
    /// BizSn set EmitDefaultValue to false, so a null BatchCode or a BizSn of 0 is omitted.
    /// </summary>
    [DataContract]
    public class HstParkLeaveModel : ClientReqPackage, HstUploadFailedModel, ClientSyncCommunicatorRequest
    {
        public const int PACKAGE_TYPE = 130;

        //临时存储其他表的字段
        /// <summary>
        /// 进出场标记，是否允许离开
        /// </summary>
        public int InOutFlag { get; set; }
        public int AutoId { get; set; }


        /// <summary>
        /// 唯一标识
        /// </summary>
        [DataMember(Name = "uid")]
        public string Uid { get; set; }
        /// <summary>
        /// 场库编号
        /// </summary>
        [DataMember(Name = "parkingSpotId")]
        public string ParkingSpotId { get; set; }
        /// <summary>
        /// 泊位编号
        /// </summary>
        [DataMember(Name = "berthId")]
        public string BerthId { get; set; }
        /// <summary>
        /// 业务类型
        /// </summary>
        [DataMember(Name = "businessType")]
        public string BusinessType { get; set; }
        /// <summary>
        /// 活动类型
        /// </summary>
        [DataMember(Name = "actType")]
        public string ActType { get; set; }
        /// <summary>
        /// 活动时间
        /// </summary>
        [DataMember(Name = "actTime")]
        public string ActTime { get; set; }

        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember(Name = "carNumber")]
        public string CarNumber { get; set; }

        /// <summary>
        /// 车牌颜色
        /// </summary>
        [DataMember(Name = "plateColor")]
        public string PlateColor { get; set; }

        /// <summary>
        /// 月卡编号
        /// </summary>
        [DataMember(Name = "monthlyCertNumber")]
        public string MonthlyCertNumber { get; set; }

        /// <summary>
        /// 车辆类型
        /// </summary>
        [DataMember(Name = "carType")]
        public string CarType { get; set; }

        /// <summary>
        /// 总剩余车位数
        /// </summary>
        [DataMember(Name = "totRemainNum")]
        public string TotRemainNum { get; set; }

        /// <summary>
        /// 是否需要添加泊位信息
        /// </summary>
        [DataMember(Name = "addBerth")]
        public string AddBerth { get; set; }

        /// <summary>
        /// 应收金额
        /// </summary>
        public string Aeceivable { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        [DataMember(Name = "payMoney")]
        public string PayMoney { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        [DataMember(Name = "paymenType")]
        public string PaymenType { get; set; }
        /// <summary>
        /// 电子票种类
        /// </summary>
        [DataMember(Name = "voucherType")]
        public string VoucherType { get; set; }
        /// <summary>
        /// 电子票号
        /// </summary>
        [DataMember(Name = "voucherNo")]
        public string VoucherNo { get; set; }

        /// <summary>
        /// 月卡剩余停车位
        /// </summary>
        [DataMember(Name = "monthlyRemainNum")]
        public string MonthlyRemainNum { get; set; }

        /// <summary>
        /// 平台编号
        /// </summary>
        [DataMember(Name = "platformId")]
        public string PlatformId { get; set; }
        /// <summary>
        /// 停车时长
        /// </summary>
        [DataMember(Name = "parkingTimeLength")]
        public string ParkingTimeLength { get; set; }
        /// <summary>
        /// 临停剩余停车位
        /// </summary>
        [DataMember(Name = "guestRemainNum")]
        public string GuestRemainNum { get; set; }
        /// <summary>
        /// 控制器编号
        /// </summary>
        public string ControllerNo { get; set; }

        /// <summary>
        /// 控制器名称
        /// </summary>
        public string ControllerName { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 批次号
        /// </summary>
        [DataMember(Name = "batchCode", EmitDefaultValue = false)]
        public string BatchCode { get; set; }

        /// <summary>
        /// 业务序号
        /// </summary>
        [DataMember(Name = "bizSn", EmitDefaultValue = false)]
        public int BizSn { get; set; }

        #region 以下信息与HstParkingSpotModel公用 用于工具类转换用

        /// <summary>
        /// ToHstParkingSpot reads these values rather than the record's own ActTime, ParkingSpotId,
        /// TotRemainNum, MonthlyRemainNum, GuestRemainNum and PlatformId.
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

        #region 以下信息用于杭州协议标准
        /// <summary>
        /// None of the HZ properties is written by PackBody, read by SetBody or marked for
        /// serialization.
        /// </summary>
        public string HZuId { get; set; }
        /// <summary>
        /// 出口机编号
        /// </summary>
        public string HZgateNo { get; set; }
        /// <summary>
        /// 	入场流水号
        /// </summary>
        public string HZentryNum { get; set; }
        /// <summary>
        /// 停车类型
        /// </summary>
        public string HZparkingType { get; set; }
        /// <summary>
        /// 	出场流水号
        /// </summary>
        public string HZoutNum { get; set; }
        /// <summary>
        /// 到达时间
        /// </summary>
        public string HZarriveTime { get; set; }
        /// <summary>
        /// 文件二进制
        /// </summary>
        public string HZfile { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string HZoperatorCode { get; set; }
        #endregion

        public string PictureId { get; set; }

        // car type code and source record id stored in the CaldaFenCarType/CaldaFenRecordId columns
        public int CaldaFenCarType { get; set; }

        public string CaldaFenRecordId { get; set; }

        /// <summary>
        /// Returns a fixed display name for this request type.
        /// </summary>
        public override string GetPackageName()
        {
            return "场库出场记录上报请求";
        }

        /// <summary>
        /// Reads a 34-byte body at fixed offsets. Bytes 0–5 hold the act time and byte 6 the act
        /// type. Bytes 7–8, 9–10 and 11–12 hold the total, monthly and guest remaining counts.
        /// Bytes 13–24 hold the plate, 25–28 the parking duration, 29–32 the paid amount and byte
        /// 33 the payment type. Every value is stored as a string. A shorter body throws on the
        /// direct byte or BitConverter reads, and bytes after offset 33 are ignored.
        /// </summary>
        public override void SetBody(byte[] body)
        {
            int index = 0;

            this.ActTime = DateUtil.ToLongText(ExternalBitConverter.ToDateTime(body, index));
            index += 6;

            this.ActType = body[index].ToString();
            index += 1;

            // The three remaining counts use BitConverter, which follows the machine's byte order.
            // The duration and amount use ExternalBitConverter. PackBody must pair each field with
            // the same converter.
            this.TotRemainNum = BitConverter.ToInt16(body, index).ToString();
            index += 2;

            this.MonthlyRemainNum = BitConverter.ToInt16(body, index).ToString();
            index += 2;

            this.GuestRemainNum = BitConverter.ToInt16(body, index).ToString();
            index += 2;

            // The plate always takes a 12-byte field, whatever the plate's length.
            this.CarNumber = ExternalBitConverter.ToCarNumberString(body, index);
            index += 12;

            this.ParkingTimeLength = ExternalBitConverter.ToInt32(body, index).ToString();
            index += 4;

            this.PayMoney = ExternalBitConverter.ToInt32(body, index).ToString();
            index += 4;

            this.PaymenType = body[index].ToString();
            index += 1;
        }

        /// <summary>
        /// Writes the fields in the same order and widths that SetBody reads, so the two must
        /// change together. Each field is parsed back from its string. A null or non-numeric value
        /// throws, and so does a count outside the Int16 range or an ActType or PaymenType outside
        /// 0–255. For example, TotRemainNum "300" becomes Int16 300, written as bytes 0x2C 0x01 on
        /// a little-endian machine.
        /// </summary>
        protected override byte[] PackBody()
        {
            List<byte> bytes = new List<byte>();

            bytes.AddRange(ExternalBitConverter.GetBytes(DateUtil.FromLongText(this.ActTime)));
            bytes.Add(byte.Parse(this.ActType));
            bytes.AddRange(BitConverter.GetBytes(Int16.Parse(this.TotRemainNum)));
            bytes.AddRange(BitConverter.GetBytes(Int16.Parse(this.MonthlyRemainNum)));
            bytes.AddRange(BitConverter.GetBytes(Int16.Parse(this.GuestRemainNum)));
            // GetCarNumberBytes has to yield exactly 12 bytes, because SetBody advances a fixed 12
            // for the plate.
            bytes.AddRange(ExternalBitConverter.GetCarNumberBytes(this.CarNumber));
            bytes.AddRange(ExternalBitConverter.GetBytes(Int32.Parse(this.ParkingTimeLength)));
            bytes.AddRange(ExternalBitConverter.GetBytes(Int32.Parse(this.PayMoney)));
            bytes.Add(byte.Parse(this.PaymenType));

            return bytes.ToArray();
        }

        /// <summary>
        /// Builds plain "Name = value" lines under the Head, Body and Footer labels rather than
        /// XML. It lists only the header, footer and binary-body fields.
        /// </summary>
        public override string ToXml()
        {
            string result = string.Empty;
            result += string.Format("{0}: \r\n", "Head");
            result += string.Format("{0} = {1}\r\n", "Start", Start);
            result += string.Format("{0} = {1}\r\n", "FromAddr", FromAddr);
            result += string.Format("{0} = {1}\r\n", "ToAddr", ToAddr);
            result += string.Format("{0} = {1}\r\n", "Version", Version);
            result += string.Format("{0} = {1}\r\n", "Length", Length);
            result += string.Format("{0} = {1}\r\n", "Status", Status);
            result += string.Format("{0} = {1}\r\n", "CommandID", CommandID);

            result += string.Format("{0}: \r\n", "Body");
            result += string.Format("{0} = {1}\r\n", "ActTime", ActTime);
            result += string.Format("{0} = {1}\r\n", "ActType", ActType);
            result += string.Format("{0} = {1}\r\n", "TotRemainNum", TotRemainNum);
            result += string.Format("{0} = {1}\r\n", "MonthlyRemainNum", MonthlyRemainNum);
            result += string.Format("{0} = {1}\r\n", "GuesRemainNum", GuestRemainNum);
            result += string.Format("{0} = {1}\r\n", "CarNumber", CarNumber);
            result += string.Format("{0} = {1}\r\n", "ParkingTimeLength", ParkingTimeLength);
            result += string.Format("{0} = {1}\r\n", "PayMoney", PayMoney);
            result += string.Format("{0} = {1}\r\n", "PaymenType", PaymenType);

            result += string.Format("{0}: \r\n", "Footer");
            result += string.Format("{0} = {1}\r\n", "Validation", Validation);
            result += string.Format("{0} = {1}\r\n", "End", End);
            return result;
        }

        /// <summary>
        /// Creates a new parking-spot model on every call and reads the server flag from
        /// configuration each time.
        /// </summary>
        public HstParkingSpotModel ToHstParkingSpot()
        {
            HstParkingSpotModel model = null;
            //上海交通委的信息不一样
            string flag = Util.Config.Get("config.server.flag");
            // For the "Dortavia" and "Norvebex" server flags, a DortaviaParkingSpotModel is created. Any
            // other value, including a missing one, gives the base model.
            if ("Dortavia".Equals(flag) || "Norvebex".Equals(flag))
            {
                model = new DortaviaParkingSpotModel();
            }
            else {
                model = new HstParkingSpotModel();
            }

            // Copies the Spot_ values, so they must be filled beforehand. Otherwise the model gets
            // nulls even when this record's own counts are set.
            model.ActTime = this.Spot_ActTime;
            model.ParkingSpotId = this.Spot_ParkingSpotId;
            model.TotBerthNum = this.Spot_TotBerthNum;
            model.MonthlyBerthNum = this.Spot_MonthlyBerthNum;
            model.GuesBerthNum = this.Spot_GuesBerthNum;
            model.TotRemainNum = this.Spot_TotRemainNum;
            model.MonthlyRemainNum = this.Spot_MonthlyRemainNum;
            model.GuesRemainNum = this.Spot_GuesRemainNum;
            model.PlatformId = this.Spot_PlatformId;
            model.ComStatus = this.Spot_ComStatus;

            return model;
        }
    }
}
