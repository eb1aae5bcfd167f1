/*
 * Models one transport-card charge record for a parking site, used as a reporting request package.
 * Most properties are data contract members with explicit wire names. Setting Data checks its
 * length and fills the card fields from fixed character offsets, overwriting anything those fields
 * held before. ToXml renders all fields, including Data, as key = value text lines. GetPackageName
 * returns a fixed label, and the binary body hooks of ClientReqPackage are not supported.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using System.Runtime.Serialization;
using System;

namespace tordenia.os.Pub.Sync
{
    namespace HstCharge
    {
        [DataContract()]
        public class HstChargeModel : ClientReqPackage, ClientSyncCommunicatorRequest
        {
            public const int PACKAGE_TYPE = 151;
            /// <summary>
            /// Backing store for Data. Data is not a data member, so the raw string is not
            /// serialized; only the fields parsed from it are.
            /// </summary>
            private string _data = null;

            /// <summary>
            /// These are the only lengths Data accepts, and the offsets below fit them exactly. The
            /// last shared field ends at 266 + 4 = 270, and the last CPU-only field ends at 358 +
            /// 16 = 374.
            /// </summary>
            private const int
                DATA_TYPE_M1 = 270,
                DATA_TYPE_CPU = 374,
                DATA_TYPE_ETC = 200;

            /// <summary>
            /// Serialized under the name tradeCode rather than AutoId.
            /// </summary>
            [DataMember(Name = "tradeCode")]
            public int AutoId { get; set; }
            /// <summary>
            /// HstCardId, HstCardType, ParkInDataId, SeqNo and Upload have no DataMember, so they
            /// are left out of the serialized contract.
            /// </summary>
            public string HstCardId { get; set; }
            public int HstCardType { get; set; }
            public int ParkInDataId { get; set; }
            public int SeqNo { get; set; }
            public bool Upload { get; set; }

            [DataMember(Name = "parkingSpotId")]
            public string ParkingSpotId { get; set; }

            [DataMember(Name = "platformId")]
            public string PlatformId { get; set; }

            [DataMember(Name = "berthId")]
            public string BerthId { get; set; }

            [DataMember(Name = "batchCode")]
            public string BatchCode { get; set; }

            [DataMember(Name = "bizSn")]
            public int BizSn { get; set; }

            [DataMember(Name = "tradeType")]
            public int TradeType { get; set; }

            [DataMember(Name = "paymentType")]
            public int PaymentType { get; set; }

            [DataMember(Name = "dueMoney")]
            public int DueMoney { get; set; }

            [DataMember(Name = "payMoney")]
            public int PayMoney { get; set; }

            [DataMember(Name = "payDiscountMoney")]
            public int PayDiscountMoney { get; set; }

            [DataMember(Name = "compensateMoney")]
            public int CompensateMoney { get; set; }

            [DataMember(Name = "tradeTime")]
            public string TradeTime { get; set; }

            [DataMember(Name = "recordType")]
            public int RecordType { get; set; }

            [DataMember(Name = "cardCityCode")]
            public string CardCityCode { get; set; }

            [DataMember(Name = "cardBusinessCode")]
            public string CardBusinessCode { get; set; }

            [DataMember(Name = "cardPhysicsNumber")]
            public string CardPhysicsNumber { get; set; }

            [DataMember(Name = "cardSurfaceNumber")]
            public string CardSurfaceNumber { get; set; }

            [DataMember(Name = "cardTradeCount")]
            public int CardTradeCount { get; set; }

            [DataMember(Name = "cardBeforeTradeMoney")]
            public int CardBeforeTradeMoney { get; set; }

            [DataMember(Name = "cardTradeMoney")]
            public int CardTradeMoney { get; set; }

            [DataMember(Name = "cardTradeDate")]
            public string CardTradeDate { get; set; }

            [DataMember(Name = "cardTradeTime")]
            public string CardTradeTime { get; set; }

            [DataMember(Name = "cardTac")]
            public string CardTac { get; set; }

            [DataMember(Name = "cardType")]
            public string CardType { get; set; }

            [DataMember(Name = "cardStartDate")]
            public string CardStartDate { get; set; }

            [DataMember(Name = "cardRechangeDate")]
            public string CardRechangeDate { get; set; }

            [DataMember(Name = "cpuCardNo")]
            public string CpuCardNo { get; set; }

            [DataMember(Name = "icType")]
            public string IcType { get; set; }

            [DataMember(Name = "purType")]
            public string PurType { get; set; }

            [DataMember(Name = "termId")]
            public string TermId { get; set; }

            [DataMember(Name = "termSeq")]
            public string TermSeq { get; set; }

            [DataMember(Name = "cchsTxn")]
            public string CchsTxn { get; set; }

            [DataMember(Name = "cardVer")]
            public string CardVer { get; set; }

            /// <summary>
            /// 扣费数据
            /// </summary>
            public string Data
            {
                get
                {
                    return _data;
                }
                set
                {
                    // The value is stored before validation, so after the setter throws, Data
                    // still returns the rejected string.
                    _data = value;

                    //取值
                    if (string.IsNullOrEmpty(_data) || (_data.Length != DATA_TYPE_ETC && _data.Length != DATA_TYPE_M1 && _data.Length != DATA_TYPE_CPU))
                    {
                        // Rejects null, empty and any length other than 200, 270 or 374. For
                        // example, a 300-character string throws here.
                        throw new Exception(string.Format("扣费数据长度不符合要求: {0}", _data));
                    }

                    if (_data.Length == DATA_TYPE_ETC)
                    {
                        // A 200-character value passes the length check but is refused here, so
                        // only the 270 and 374 forms reach parsing.
                        throw new Exception(string.Format("未提供ETC交易扣费数据的解析: {0}", _data));
                    }

                    // Each card field comes from a fixed substring converted through
                    // ExternalBitConverter. For example, Substring(126, 8) covers characters 126
                    // to 133.
                    CardCityCode = ExternalBitConverter.ToString(ExternalBitConverter.GetBytesFromHexStr(_data.Substring(126, 8)));
                    // Fixed value, not read from Data.
                    CardBusinessCode = "52";
                    CardSurfaceNumber = ExternalBitConverter.ToString(ExternalBitConverter.GetBytesFromHexStr(_data.Substring(134, 24)));
                    // int.Parse throws if the converted text is not an integer. Fields assigned
                    // before the throw keep their new values, so a failed set leaves the model
                    // partly updated.
                    CardTradeCount = int.Parse(ExternalBitConverter.ToString(ExternalBitConverter.GetBytesFromHexStr(_data.Substring(222, 12))));
                    // The before-trade balance comes from characters 162 to 177 and the trade
                    // amount from 178 to 193. Both must convert to text that int.Parse accepts and
                    // that fits in an int.
                    CardBeforeTradeMoney = int.Parse(ExternalBitConverter.ToString(ExternalBitConverter.GetBytesFromHexStr(_data.Substring(162, 16))));
                    CardTradeMoney = int.Parse(ExternalBitConverter.ToString(ExternalBitConverter.GetBytesFromHexStr(_data.Substring(178, 16))));
                    CardTradeDate = ExternalBitConverter.ToString(ExternalBitConverter.GetBytesFromHexStr(_data.Substring(194, 16)));
                    CardTradeTime = ExternalBitConverter.ToString(ExternalBitConverter.GetBytesFromHexStr(_data.Substring(210, 12)));
                    CardTac = ExternalBitConverter.ToString(ExternalBitConverter.GetBytesFromHexStr(_data.Substring(250, 16)));
                    CardType = ExternalBitConverter.ToString(ExternalBitConverter.GetBytesFromHexStr(_data.Substring(158, 4)));
                    // Start and recharge dates are cleared to empty strings rather than parsed.
                    CardStartDate = string.Empty;
                    CardRechangeDate = string.Empty;
                    // Characters 266 to 269 are the last ones a 270-character value contains,
                    // which is why that length is the smallest that is parsed.
                    CardVer = ExternalBitConverter.ToString(ExternalBitConverter.GetBytesFromHexStr(_data.Substring(266, 4)));
                    // Only the 374-character form reads past position 270: CpuCardNo from 288 to
                    // 327, TermId from 334 to 357, and TermSeq from 358 to 373.
                    if (_data.Length == DATA_TYPE_CPU)
                    {
                        CpuCardNo = ExternalBitConverter.ToString(ExternalBitConverter.GetBytesFromHexStr(_data.Substring(288, 40)));
                        IcType = "1";
                        PurType = "06";
                        TermId = ExternalBitConverter.ToString(ExternalBitConverter.GetBytesFromHexStr(_data.Substring(334, 24)));
                        TermSeq = ExternalBitConverter.ToString(ExternalBitConverter.GetBytesFromHexStr(_data.Substring(358, 16)));
                    }
                    else
                    {
                        // In the 270-character form, CpuCardNo, TermId and TermSeq are not
                        // touched, so they keep their earlier values, which are null on a fresh
                        // instance.
                        IcType = "0";
                        PurType = "00";
                    }

                    // Set for both parsed forms. CardPhysicsNumber is never set by this setter and
                    // must be assigned separately.
                    CchsTxn = "88";
                }
            }

            #region ClientReqPackage 成员

            /// <summary>
            /// Despite the name, this builds plain text, one key = value line per field ending in
            /// CRLF. The parsed card fields sit between brace lines, because the doubled braces in
            /// the format strings produce single { and } characters.
            /// </summary>
            public override string ToXml()
            {
                // Built by repeated concatenation. Null properties format as empty text after the
                // equals sign.
                string response = string.Empty;

                response += string.Format("{0} = {1}\r\n", "沪市通卡号", HstCardId);
                response += string.Format("{0} = {1}\r\n", "沪市通卡类型", HstCardType);
                response += string.Format("{0} = {1}\r\n", "停车点编号", ParkingSpotId);
                response += string.Format("{0} = {1}\r\n", "平台编号", PlatformId);
                response += string.Format("{0} = {1}\r\n", "泊位编号", BerthId);
                response += string.Format("{0} = {1}\r\n", "批次号", BatchCode);
                response += string.Format("{0} = {1}\r\n", "业务流水号", BizSn);
                response += string.Format("{0} = {1}\r\n", "交易流水号", AutoId);
                response += string.Format("{0} = {1}\r\n", "交易类型", TradeType);
                response += string.Format("{0} = {1}\r\n", "支付类型", PaymentType);
                response += string.Format("{0} = {1}\r\n", "应付金额(分)", DueMoney);
                response += string.Format("{0} = {1}\r\n", "实付金额(分)", PayMoney);
                response += string.Format("{0} = {1}\r\n", "折扣金额", PayDiscountMoney);
                response += string.Format("{0} = {1}\r\n", "补缴金额", CompensateMoney);
                response += string.Format("{0} = {1}\r\n", "交易时间", TradeTime);
                response += string.Format("{0} = {1}\r\n", "记录类型", RecordType);
                // Uses the Data getter, which only returns the stored string and does not re-parse
                // it.
                response += string.Format("{0} = {1}\r\n", "沪市通扣费数据", Data);
                response += string.Format("{{\r\n");
                response += string.Format("{0} = {1}\r\n", "城市代码", CardCityCode);
                response += string.Format("{0} = {1}\r\n", "行业代码", CardBusinessCode);
                response += string.Format("{0} = {1}\r\n", "卡号", CardPhysicsNumber);
                response += string.Format("{0} = {1}\r\n", "卡表面号", CardSurfaceNumber);
                response += string.Format("{0} = {1}\r\n", "卡交易次数", CardTradeCount);
                response += string.Format("{0} = {1}\r\n", "消费前金额", CardBeforeTradeMoney);
                response += string.Format("{0} = {1}\r\n", "交易金额", CardTradeMoney);
                response += string.Format("{0} = {1}\r\n", "交易日期", CardTradeDate);
                response += string.Format("{0} = {1}\r\n", "交易时间", CardTradeTime);
                response += string.Format("{0} = {1}\r\n", "TAC", CardTac);
                response += string.Format("{0} = {1}\r\n", "卡类型", CardType);
                response += string.Format("{0} = {1}\r\n", "启用日期", CardStartDate);
                response += string.Format("{0} = {1}\r\n", "加款日期", CardRechangeDate);
                response += string.Format("{0} = {1}\r\n", "CPU卡内号", CpuCardNo);
                response += string.Format("{0} = {1}\r\n", "芯片标志", IcType);
                response += string.Format("{0} = {1}\r\n", "消费类型", PurType);
                response += string.Format("{0} = {1}\r\n", "终端机编号", TermId);
                response += string.Format("{0} = {1}\r\n", "终端机流水", TermSeq);
                response += string.Format("{0} = {1}\r\n", "清算交易类型", CchsTxn);
                response += string.Format("{0} = {1}\r\n", "卡版本", CardVer);
                response += string.Format("}}\r\n");

                return response;
            }

            /// <summary>
            /// Returns a fixed Chinese package name, independent of any field values.
            /// </summary>
            public override string GetPackageName()
            {
                return "场库交通卡记录上报请求";
            }

            /// <summary>
            /// 设置包体部分
            /// </summary>
            /// <param name="body"></param>
            public override void SetBody(byte[] body)
            {
                // This package cannot be filled from received bytes, so every call throws
                // NotSupportedException.
                throw new NotSupportedException();
            }

            /// <summary>
            /// 打包包头包尾以外的数据
            /// </summary>
            protected override byte[] PackBody()
            {
                //在同步通信的处理中不应该被调用
                return null;
            }

            #endregion
        }
    }
}
