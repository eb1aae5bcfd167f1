/*
 * Builds the booking status-upload body under command flag PRPSU. PackBody joins seven fields with
 * "|", encodes them with ExternalBitConverter.GetBytesStrGB and writes the byte count into the
 * inherited DataLength. It also stamps ResReqTime, so ToXml shows an upload time only after
 * PackBody has run. ToXml returns labelled plain-text lines for display, not XML.
 */
using System;
using System.Collections;
using System.Linq;
using tordenia.os.Util;
using tordenia.os.Park.Booking;

namespace tordenia.os.Custom.JALRENO
{
    public class JALRENOBooKingUploadResPackage : JALRENOBooKingUploadReqPackage
    {
        private string _ResReqNo;
        /// <summary>
        /// 请求序列号
        /// 停车场产生的片区编号
        /// </summary>
        public string ResReqNo
        {
            get { return _ResReqNo; }
            set { _ResReqNo = value; }
        }

        private string _ResOderNo;
        /// <summary>
        /// 预约号
        /// </summary>
        public string ResOderNo
        {
            get { return _ResOderNo; }
            set { _ResOderNo = value; }
        }

        private string _ResPackNumber;
        /// <summary>
        /// 停车场编号
        /// </summary>
        public string ResPackNumber
        {
            get { return _ResPackNumber; }
            set { _ResPackNumber = value; }
        }

        private string _ResPackInStatus;
        /// <summary>
        /// 停车状态
        /// 01：已预约    02：取消预约   03：已释放   04：已入场   05：已出场
        /// </summary>
        public string ResPackInStatus
        {
            get { return _ResPackInStatus; }
            set { _ResPackInStatus = value; }
        }

        /// <summary>
        /// If this is never set, it holds DateTime's default value and is sent as 0001-01-01
        /// 00:00:00.
        /// </summary>
        private DateTime _ResPackInTime;
        /// <summary>
        /// 入场时间
        /// </summary>
        public DateTime ResPackInTime
        {
            get { return _ResPackInTime; }
            set { _ResPackInTime = value; }
        }

        private string _ResCredential;
        /// <summary>
        /// 车牌号码
        /// </summary>
        public string ResCredential
        {
            get { return _ResCredential; }
            set { _ResCredential = value; }
        }

        private string _ResReqTime;
        /// <summary>
        /// 请求时间
        /// </summary>
        public string ResReqTime
        {
            get { return _ResReqTime; }
            set { _ResReqTime = value; }
        }

        /// <summary>
        /// The order of steps matters: the flag and timestamp are set, the fields are collected,
        /// the body is encoded, and DataLength is derived last from the encoded bytes.
        /// </summary>
        protected override byte[] PackBody()
        {
            byte[] result = null;
            this.CommandFlag = "PRPSU";
            // This value is kept for ToXml; the body's final field reads the clock separately.
            ResReqTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            ArrayList data = new ArrayList();
            // Each user-supplied field passes through ExternalBitConverter.ReplaceMathString
            // before joining, while the final timestamp is added as-is.
            data.Add(ExternalBitConverter.ReplaceMathString(this.ResReqNo));
            data.Add(ExternalBitConverter.ReplaceMathString(this.ResOderNo));
            data.Add(ExternalBitConverter.ReplaceMathString(this.ResPackNumber));
            data.Add(ExternalBitConverter.ReplaceMathString(this.ResPackInStatus));
            data.Add(ExternalBitConverter.ReplaceMathString(this.ResPackInTime.ToString("yyyy-MM-dd HH:mm:ss")));
            data.Add(ExternalBitConverter.ReplaceMathString(this.ResCredential));
            data.Add(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            // The field order is request number | booking number | park number | status | entry
            // time | plate | time, which gives seven values and six separators.
            result = ExternalBitConverter.GetBytesStrGB(string.Join("|", (string[])data.ToArray(typeof(string))));
            // The length is the encoded byte count, not the character count, padded to four
            // digits: 57 bytes give "0057". PadLeft never truncates, so 10000 bytes or more give
            // five digits.
            this.DataLength = result.Length.ToString().PadLeft(4, '0');
            return result;
        }

        public override string GetPackageName()
        {
            return "停车状态上传报文";
        }

        /// <summary>
        /// Each line reads like "请求序号: = value", because every label already ends with a colon. The
        /// entry time is printed with DateTime's default ToString rather than the fixed pattern.
        /// </summary>
        public override string ToXml()
        {
            string content = string.Empty;
            content += string.Format("{0}: \r\n", this.GetPackageName());
            content += string.Format("{0} = {1}\r\n", "请求序号:", this.ResReqNo);
            content += string.Format("{0} = {1}\r\n", "预定号:", this.ResOderNo);
            content += string.Format("{0} = {1}\r\n", "车场编号:", this.ResPackNumber);
            content += string.Format("{0} = {1}\r\n", "停车状态:", this.ResPackInStatus);
            content += string.Format("{0} = {1}\r\n", "入场时间:", this.ResPackInTime);
            content += string.Format("{0} = {1}\r\n", "车牌号码:", this.ResCredential);
            content += string.Format("{0} = {1}\r\n", "上传时间:", this.ResReqTime);
            return content;
        }
    }
}
