/*
 * Answers a parking-space release request under command flag PRCRA. PackBody first carries out the
 * release through BookingOrderService and then encodes the outcome. The release is granted only if
 * the park number equals config.server.PackCodeNum, the booking number exists, and
 * ReleasePackBookingOder returns true. PackBodyData then joins the seven reply fields with "|",
 * encodes them and stores the padded byte count in DataLength. ToXml gives a readable text dump of
 * the reply.
 */
using System;
using System.Collections;
using System.Linq;
using tordenia.os.Util;
using tordenia.os.Park.Booking;

namespace tordenia.os.Custom.JALRENO
{
    public class JALRENOPackReleaseResPackage:JALRENOPackReleaseReqPackage
    {
        private string _ResReqNo;
        /// <summary>
        /// 请求序号
        /// 停车场产生的请求序号
        /// </summary>
        public string ResReqNo
        {
            get { return _ResReqNo; }
            set { _ResReqNo = value; }
        }

        private string _ResBookOder;
        /// <summary>
        /// 预定号
        /// 停车场产生的预定的车位编号
        /// </summary>
        public string ResBookOder
        {
            get { return _ResBookOder; }
            set { _ResBookOder = value; }
        }

        private string _ResPackNumber;
        /// <summary>
        /// 车场编号
        /// 指定要需要释放的停车车位的所属的停车场地编号
        /// </summary>
        public string ResPackNumber
        {
            get { return _ResPackNumber; }
            set { _ResPackNumber = value; }
        }

        private DateTime _ResExecTime;
        /// <summary>
        /// 执行时间
        /// </summary>
        public DateTime ResExecTime
        {
            get { return _ResExecTime; }
            set { _ResExecTime = value; }
        }

        /// <summary>
        /// PackBody fills this with the text 成功 or 失败, while ExecStatus carries the numeric 0 or 1.
        /// </summary>
        private string _ResOperateStatus;
        /// <summary>
        /// 释放状态
        /// 0：表示成功
        /// 1：表示失败
        /// </summary>
        public string ResOperateStatus
        {
            get { return _ResOperateStatus; }
            set { _ResOperateStatus = value; }
        }

        /// <summary>
        /// 执行状态
        /// 0：表示成功
        /// 1：表示失败
        /// </summary>
        private int ExecStatus { get; set; }
        /// <summary>
        /// 回复消息
        /// </summary>
        private string ResMessage { get; set; }

        /// <summary>
        /// Each call queries the booking service and may release the booking, so building the body
        /// has side effects and is not a pure serialization.
        /// </summary>
        protected override byte[] PackBody()
        {
            // The reply starts in the failure state, so each rejecting branch below only has to
            // set its message.
            ExecStatus = 1;
            ResOperateStatus = "失败";
            ResMessage = "";
            ResExecTime = DateTime.Now;
            BookingOrderService bookingOrderService = ObjectFactory.GetService<BookingOrderService>();
            // The comparison is an exact, case-sensitive match against the configured park code,
            // and ResPackNumber must be non-null or Equals throws.
            if (ResPackNumber.Equals(Config.Get("config.server.PackCodeNum")))
            {
                // An unknown booking number and a release that returns false both produce the same
                // "预定号无效" message.
                if (bookingOrderService.ExistBookingOrderNo(ResBookOder))
                {
                    if (bookingOrderService.ReleasePackBookingOder(ResBookOder))
                    {
                        ExecStatus = 0;
                        ResOperateStatus = "成功";
                        ResMessage = "释放成功";
                    }
                    else
                        ResMessage = "预定号无效";
                }
                else
                {
                    ResMessage = "预定号无效";
                }
            }
            else
            {
                ResMessage = "停车场编号无效";
            }
            // Serialization runs only after all four status fields are final.
            return PackBodyData();
        }

        /// <summary>
        /// The fields go out as request number | booking | park number | release status | execution
        /// time | exec status | message; only the time skips ReplaceMathString. The length is
        /// padded to four digits, so 9 bytes give "0009".
        /// </summary>
        private byte[] PackBodyData()
        {
            byte[] result = null;
            {
                this.CommandFlag = "PRCRA";
                ArrayList data = new ArrayList();
                data.Add(ExternalBitConverter.ReplaceMathString(this.ResReqNo));
                data.Add(ExternalBitConverter.ReplaceMathString(this.ResBookOder));
                data.Add(ExternalBitConverter.ReplaceMathString(this.ResPackNumber));
                data.Add(ExternalBitConverter.ReplaceMathString(this.ResOperateStatus));
                data.Add(this.ResExecTime.ToString("yyyy-MM-dd HH:mm:ss"));
                data.Add(ExternalBitConverter.ReplaceMathString(this.ExecStatus.ToString()));
                data.Add(ExternalBitConverter.ReplaceMathString(this.ResMessage));
                result = ExternalBitConverter.GetBytesStrGB(string.Join("|", (string[])data.ToArray(typeof(string))));
                this.DataLength = result.Length.ToString().PadLeft(4, '0');
            }
            return result;
        }

        public override string GetPackageName()
        {
            return "释放车位应答报文";
        }

        /// <summary>
        /// The execution time is not included, and ExecStatus prints as the number 0 or 1.
        /// </summary>
        public override string ToXml()
        {
            string content = string.Empty;
            content += string.Format("{0}: \r\n", this.GetPackageName());
            content += string.Format("{0} = {1}\r\n", "请求序号:", this.ResReqNo);
            content += string.Format("{0} = {1}\r\n", "预定号:", this.ResBookOder);
            content += string.Format("{0} = {1}\r\n", "车场编号:", this.ResPackNumber);
            content += string.Format("{0} = {1}\r\n", "释放状态:", this.ResOperateStatus);
            content += string.Format("{0} = {1}\r\n", "执行状态:", this.ExecStatus);
            content += string.Format("{0} = {1}\r\n", "回复消息:", this.ResMessage);
            return content;
        }
    }
}
