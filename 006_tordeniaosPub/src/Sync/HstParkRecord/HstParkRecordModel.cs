/*
 * Describes one complete parking record for reporting as a client request package of type 141,
 * with header and footer members inherited from ClientReqPackage. The reported fields are all
 * strings except the int ParkingBizSn, and each carries a camelCase DataMember name; BusinessType
 * is written as parkingRecordType. AutoId and UpdateTime have no DataMember, so under the
 * DataContract they are left out of serialization. ParkingBatchCode and ParkingBizSn set
 * EmitDefaultValue to false: a null batch code or a serial number of 0 is omitted, whereas the
 * other null strings are still written. ToXml produces a readable dump of the same fields.
 */
using System.Runtime.Serialization;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstParkRecord
{
    /// <summary>
    /// 完整停车记录上报请求
    /// </summary>
    [DataContract]
    public class HstParkRecordModel : ClientReqPackage, ClientSyncCommunicatorRequest
    {
        /// <summary>
        /// 完整停车记录上报请求
        /// </summary>
        public const int PACKAGE_TYPE = 141;

        /// <summary>
        /// 自动ID
        /// </summary>
        public int AutoId { get; set; }

        /// <summary>
        /// 唯一id
        /// </summary>
        [DataMember(Name = "uid")]
        public string Uid { get; set; }

        /// <summary>
        /// 停车点编号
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
        [DataMember(Name = "parkingRecordType")]
        public string BusinessType { get; set; }

        /// <summary>
        /// 平台编号
        /// </summary>
        [DataMember(Name = "platformId")]
        public string PlatformId { get; set; }

        /// <summary>
        /// 附加泊位
        /// </summary>
        [DataMember(Name = "addBerth")]
        public string AddBerth { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "carNumber")]
        public string CarNumber { get; set; }

        /// <summary>
        /// 车辆类型
        /// </summary>
        [DataMember(Name = "carType")]
        public string CarType { get; set; }

        /// <summary>
        /// 停车操作类型
        /// </summary>
        [DataMember(Name = "parkingActType")]
        public string ParkingActType { get; set; }

        /// <summary>
        /// 离开操作类型
        /// </summary>
        [DataMember(Name = "leavingActType")]
        public string LeavingActType { get; set; }

        /// <summary>
        /// 到达时间
        /// </summary>
        [DataMember(Name = "parkingTime")]
        public string ParkingTime { get; set; }

        /// <summary>
        /// 离开时间
        /// </summary>
        [DataMember(Name = "leavingTime")]
        public string LeavingTime { get; set; }

        /// <summary>
        /// 停车时长
        /// </summary>
        [DataMember(Name = "parkingTimeLength")]
        public string ParkingTimeLength { get; set; }

        /// <summary>
        /// 到达批次号
        /// </summary>
        [DataMember(Name = "parkingBatchCode", EmitDefaultValue = false)]
        public string ParkingBatchCode { get; set; }

        /// <summary>
        /// 到达业务流水号
        /// </summary>
        [DataMember(Name = "parkingBizSn", EmitDefaultValue = false)]
        public int ParkingBizSn { get; set; }

        /// <summary>
        /// 离开批次号
        /// </summary>
        [DataMember(Name = "leavingBatchCode")]
        public string LeavingBatchCode { get; set; }

        /// <summary>
        /// 离开业务流水号
        /// </summary>
        [DataMember(Name = "leavingBizSn")]
        public string LeavingBizSn { get; set; }

        /// <summary>
        /// 计费金额
        /// </summary>
        [DataMember(Name = "factMoney")]
        public string FactMoney { get; set; }

        /// <summary>
        /// 计费折扣
        /// </summary>
        [DataMember(Name = "factDiscount")]
        public string FactDiscount { get; set; }

        /// <summary>
        /// 应缴金额
        /// </summary>
        [DataMember(Name = "dueMoney")]
        public string DueMoney { get; set; }

        /// <summary>
        /// 实缴金额
        /// </summary>
        [DataMember(Name = "payMoney")]
        public string PayMoney { get; set; }

        /// <summary>
        /// 实缴折扣
        /// </summary>
        [DataMember(Name = "payDiscount")]
        public string PayDiscount { get; set; }

        /// <summary>
        /// 剩余应付
        /// </summary>
        [DataMember(Name = "dueBalance")]
        public string DueBalance { get; set; }

        /// <summary>
        /// 预付费时长
        /// </summary>
        [DataMember(Name = "prepayTimeLength")]
        public string PrepayTimeLength { get; set; }

        /// <summary>
        /// 预付费金额
        /// </summary>
        [DataMember(Name = "prepayMoney")]
        public string PrepayMoney { get; set; }

        /// <summary>
        /// 预付费折扣
        /// </summary>
        [DataMember(Name = "prepayDiscount")]
        public string PrepayDiscount { get; set; }

        /// <summary>
        /// 补缴金额
        /// </summary>
        [DataMember(Name = "compensateMoney")]
        public string CompensateMoney { get; set; }

        /// <summary>
        /// 记录更新时间
        /// </summary>
        public System.DateTime UpdateTime { get; set; }

        /// <summary>
        /// Returns a fixed human-readable label for this package type and ignores all field values.
        /// </summary>
        public override string GetPackageName()
        {
            return "完整停车记录上报请求";
        }

        public override void SetBody(byte[] body)
        {

        }

        protected override byte[] PackBody()
        {
            return null;
        }

        /// <summary>
        /// Despite its name this builds plain text rather than XML: one "name = value" line per
        /// field, each ended by CRLF, grouped under Head, Body and Footer headings.
        /// </summary>
        public override string ToXml()
        {
            string result = string.Empty;

            // Head lines come from the members inherited from ClientReqPackage, always in this
            // fixed order.
            result += string.Format("{0}: \r\n", "Head");
            result += string.Format("{0} = {1}\r\n", "Start", this.Start);
            result += string.Format("{0} = {1}\r\n", "FromAddr", this.FromAddr);
            result += string.Format("{0} = {1}\r\n", "ToAddr", this.ToAddr);
            result += string.Format("{0} = {1}\r\n", "Version", this.Version);
            result += string.Format("{0} = {1}\r\n", "Length", this.Length);
            result += string.Format("{0} = {1}\r\n", "Status", this.Status);
            result += string.Format("{0} = {1}\r\n", "CommandID", this.CommandID);

            // The Body lists the record fields in display order, which differs from the
            // declaration order: BusinessType comes first, and Uid, AutoId and UpdateTime are not
            // printed at all.
            result += string.Format("{0}: \r\n", "Body");
            result += string.Format("{0} = {1}\r\n", "业务类型", BusinessType);
            result += string.Format("{0} = {1}\r\n", "停车点编号", ParkingSpotId);
            result += string.Format("{0} = {1}\r\n", "平台编号", PlatformId);
            result += string.Format("{0} = {1}\r\n", "泊位编号", BerthId);
            result += string.Format("{0} = {1}\r\n", "附加泊位", AddBerth);
            // string.Format renders a null argument as empty text, so an unset CarNumber yields
            // the line "车牌号 = " followed by CRLF instead of an exception; the same applies to
            // every string field here.
            result += string.Format("{0} = {1}\r\n", "车牌号", CarNumber);
            result += string.Format("{0} = {1}\r\n", "车辆类型", CarType);
            result += string.Format("{0} = {1}\r\n", "停车操作类型", ParkingActType);
            result += string.Format("{0} = {1}\r\n", "离开操作类型", LeavingActType);
            result += string.Format("{0} = {1}\r\n", "到达时间", ParkingTime);
            result += string.Format("{0} = {1}\r\n", "离开时间", LeavingTime);
            result += string.Format("{0} = {1}\r\n", "停车时长", ParkingTimeLength);
            result += string.Format("{0} = {1}\r\n", "到达批次号", ParkingBatchCode);
            // ParkingBizSn is an int, so an unset value prints as "0" here even though the
            // serializer omits it because of EmitDefaultValue = false.
            result += string.Format("{0} = {1}\r\n", "到达业务流水号", ParkingBizSn);
            result += string.Format("{0} = {1}\r\n", "离开批次号", LeavingBatchCode);
            result += string.Format("{0} = {1}\r\n", "离开业务流水号", LeavingBizSn);
            result += string.Format("{0} = {1}\r\n", "计费金额", FactMoney);
            result += string.Format("{0} = {1}\r\n", "计费折扣", FactDiscount);
            result += string.Format("{0} = {1}\r\n", "应缴金额", DueMoney);
            result += string.Format("{0} = {1}\r\n", "实缴金额", PayMoney);
            result += string.Format("{0} = {1}\r\n", "实缴折扣", PayDiscount);
            result += string.Format("{0} = {1}\r\n", "剩余应付", DueBalance);
            result += string.Format("{0} = {1}\r\n", "预付费时长", PrepayTimeLength);
            result += string.Format("{0} = {1}\r\n", "预付费金额", PrepayMoney);
            result += string.Format("{0} = {1}\r\n", "预付费折扣", PrepayDiscount);
            result += string.Format("{0} = {1}\r\n", "补缴金额", CompensateMoney);

            // The Footer closes the dump with the inherited Validation and End members, one line
            // each.
            result += string.Format("{0}: \r\n", "Footer");
            result += string.Format("{0} = {1}\r\n", "Validation", this.Validation);
            result += string.Format("{0} = {1}\r\n", "End", this.End);

            // The text ends with a CRLF after the End line, so anything appended to it starts on a
            // fresh line.
            return result;
        }
    }
}
