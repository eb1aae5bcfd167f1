/*
 * Builds the parking-spot update request as a length-prefixed JSON packet. The constructor sets
 * Code to the text of PACKAGE_TYPE and creates a PackageHeadCommRequest, whose own constructor
 * fills its client id; callers then set the remaining fields. Pack serializes the whole object to
 * JSON through ObjectFactory, encodes it as UTF-8 and puts it after a five-byte header made of a
 * four-byte body length and a version byte. ToXml lists the header, body and footer values,
 * including the nested request's fields, as labelled text lines.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using tordenia.os.Communicator;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstParkingSpot
{

    /// <summary>
    /// 停车位更新请求的本地模型
    /// </summary>
    [DataContract]
    public class DortaviaParkingSpotModel : HstParkingSpotModel
    {
        #region 构造函数

        public DortaviaParkingSpotModel()
        {
            // Code is serialized as the string "161", not as a number.
            Code = PACKAGE_TYPE.ToString();
            // Each model gets its own request object, and that object reads its ClientId from
            // configuration at this moment.
            CommRequest = new PackageHeadCommRequest();
        }

        #endregion

        #region 常量定义

        /// <summary>
        /// 停车位更新请求的包类型标识
        /// </summary>
        public const int PACKAGE_TYPE = 161;

        #endregion

        #region 属性

        /// <summary>
        /// 序列号(从1开始，表示该停车位的编号。简易收费器传平台编号)
        /// </summary>
        private int seqNo;

        /// <summary>
        /// 序列号(从1开始，表示该停车位的编号。简易收费器传平台编号)
        /// </summary>
        [DataMember(Name = "seqno")]
        public int SeqNo
        {
            // Unlike the other members, seqno is not marked EmitDefaultValue = false, so it still
            // appears in the JSON when it is 0.
            get { return seqNo; }
            set { seqNo = value; }
        }

        /// <summary>
        /// 请求类型key停车位更新请求的包类型标识
        /// </summary> 
        private string code;

        /// <summary>
        /// 请求类型key停车位更新请求的包类型标识
        /// </summary> 
        [DataMember(Name = "code", EmitDefaultValue = false)]
        public virtual string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>
        /// 通用请求类
        /// </summary> 
        private PackageHeadCommRequest commRequest;

        /// <summary>
        /// 通用请求类
        /// </summary> 
        [DataMember(Name = "commRequest", EmitDefaultValue = false)]
        public virtual PackageHeadCommRequest CommRequest
        {
            get { return commRequest; }
            set { commRequest = value; }
        }

        /// <summary>
        /// 工号
        /// </summary>
        private string uid;

        /// <summary>
        /// 工号
        /// </summary>
        [DataMember(Name = "uid", EmitDefaultValue = false)]
        public string Uid
        {
            get { return uid; }
            set { uid = value; }
        }

        /// <summary>
        /// 批次号
        /// </summary>
        private string batchCode;

        /// <summary>
        /// 批次号
        /// </summary>
        [DataMember(Name = "batchCode", EmitDefaultValue = false)]
        public string BatchCode
        {
            get { return batchCode; }
            set { batchCode = value; }
        }

        /// <summary>
        /// 业务流水号
        /// </summary>
        private int bizSn;

        /// <summary>
        /// 业务流水号
        /// </summary>
        [DataMember(Name = "bizSn", EmitDefaultValue = false)]
        public int BizSn
        {
            // Because of EmitDefaultValue = false, a BizSn of 0 is left out of the JSON, and so
            // are null Uid, BatchCode, Code and CommRequest values.
            get { return bizSn; }
            set { bizSn = value; }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 包名
        /// </summary>
        /// <returns>包名</returns>
        public override string GetPackageName()
        {
            // A fixed display name for this packet type, not taken from any field.
            return "停车点信息上报请求";
        }

        /// <summary>
        /// 报文数据
        /// </summary>
        /// <returns>报文数据</returns>
        public override byte[] Pack()
        {
            // These are the header bytes before the body: length bytes at offsets 0 to 3 and the
            // version byte at offset 4.
            const int HEADER_EXCEPT_LENGTH = 5;

            // Encode body
            string jsonString = ObjectFactory.JsonSerialize(this);
            byte[] jbody = Encoding.UTF8.GetBytes(jsonString);

            Logger.GetRoot().Debug("打包报文（JSON）:\r\n" + jsonString);

            // Example: a 120-byte JSON body gives a 125-byte packet, with the body copied to
            // offsets 5 through 124.
            int length = HEADER_EXCEPT_LENGTH + jbody.Length;
            this.Data = new byte[length];

            // Copy bodyData to recordData
            jbody.CopyTo(this.Data, HEADER_EXCEPT_LENGTH);

            // The Length property follows configuration and is 120 in that example when
            // LengthIsBodyLength is set, otherwise 125; the length bytes written into Data below
            // always hold the body length, 120.
            if (ServerConfig.PackageConfig.Header.LengthIsBodyLength)
            {
                this.Length = (int)jbody.Length;
            }
            else
            {
                this.Length = (int)length;
            }

            // Set LEN for package
            byte[] lenBuffer = ExternalBitConverter.GetBytes(jbody.Length, 4);
            // Asking GetBytes for exactly four bytes makes them fill offsets 0 to 3 without
            // touching the version byte.
            lenBuffer.CopyTo(this.Data, 0);

            // Set VER 
            byte ver = 0x00;
            // The version byte is always 0 for this packet.
            this.Data[4] = ver;

            // 返回
            return this.Data;
        }

        /// <summary>
        /// 转换成XML文本
        /// </summary>
        /// <returns></returns>
        public override string ToXml()
        {
            // The result is plain name = value lines under Head, Body and Footer headings, built
            // by repeated string appends.
            string result = string.Empty;

            result += String.Format("{0}: \r\n", "Head");
            result += String.Format("{0} = {1}\r\n", "Start", this.Start);
            result += String.Format("{0} = {1}\r\n", "FromAddr", this.FromAddr);
            result += String.Format("{0} = {1}\r\n", "ToAddr", this.ToAddr);
            result += String.Format("{0} = {1}\r\n", "Version", this.Version);
            result += String.Format("{0} = {1}\r\n", "Length", this.Length);
            result += String.Format("{0} = {1}\r\n", "Status", this.Status);
            result += String.Format("{0} = {1}\r\n", "CommandID", this.CommandID);

            result += String.Format("{0}: \r\n", "Body");

            // CommRequest must not be null here, and this format adds no line break because the
            // nested text already ends with one.
            result += String.Format("{0} = {1}", "通用请求字段", CommRequest.ToXml());

            result += String.Format("{0} = {1}\r\n", "工号", this.Uid);
            result += String.Format("{0} = {1}\r\n", "批次号", this.BatchCode);
            result += String.Format("{0} = {1}\r\n", "业务流水号", this.BizSn);
            // ActTime, the spot and platform ids and the berth counts are not declared in this
            // class, so they come from the base model.
            result += String.Format("{0} = {1}\r\n", "操作时间", this.ActTime);
            result += String.Format("{0} = {1}\r\n", "停车点编号", this.ParkingSpotId);
            result += String.Format("{0} = {1}\r\n", "平台编号", this.PlatformId);

            result += String.Format("{0} = {1}\r\n", "总车位", this.TotBerthNum);
            result += String.Format("{0} = {1}\r\n", "月租车位", this.MonthlyBerthNum);
            result += String.Format("{0} = {1}\r\n", "访客车位", this.GuesBerthNum);

            result += String.Format("{0} = {1}\r\n", "总剩余车位", this.TotRemainNum);
            result += String.Format("{0} = {1}\r\n", "月租剩余车位", this.MonthlyRemainNum);
            result += String.Format("{0} = {1}\r\n", "访客剩余车位", this.GuesRemainNum);

            result += String.Format("{0}: \r\n", "Footer");
            result += String.Format("{0} = {1}\r\n", "Validation", this.Validation);
            result += String.Format("{0} = {1}\r\n", "End", this.End);

            return result;
        }
        #endregion
    }
}
