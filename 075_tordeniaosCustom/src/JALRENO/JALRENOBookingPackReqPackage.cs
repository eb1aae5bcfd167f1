/*
 * Parses an incoming parking-space booking request and answers it by sending the parsed fields
 * back. The request body is pipe-separated text in the configured server encoding. Response copies
 * the properties that SetBody filled into a JALRENOBookingPackResPackage and sends it through the
 * given communicator, so a Response without a parsed body sends empty strings, zero and default
 * times. The booking end time is not read from the body: it is derived from the start time plus
 * the duration in minutes. ToXml renders the same fields as labelled lines for display.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Pub;
using tordenia.os.Util;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace tordenia.os.Custom.JALRENO
{
    //预约车位请求    
    public class JALRENOBookingPackReqPackage : ServerReqPackage
    {
        private string _reqNo = "";
        private string _orderNo = "";
        private string _packNumber = "";
        private string _credential = "";
        private string _personMobileTel = "";
        private int _perioDate = 0;
        /// <summary>
        /// Both booking times stay at DateTime.MinValue until SetBody parses a body with at least
        /// seven fields.
        /// </summary>
        private DateTime _bookingTime;
        private DateTime _bookingEndTime;

        /// <summary>
        /// 请求序号,当应答包为ResPackNum返回-1的时候可以利用请求序号去查询
        /// </summary>
        public string ReqNo
        {
            get { return _reqNo; }
            set { _reqNo = value; }
        }
        /// <summary>
        /// 预约号
        /// </summary>
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; }
        }

        /// <summary>
        /// 预约车场编号
        /// </summary>
        public string PackNumber
        {
            get { return _packNumber; }
            set { _packNumber = value; }
        }

        /// <summary>
        /// 车牌号
        /// </summary>
        public string Credential
        {
            get { return _credential; }
            set { _credential = value; }
        }


        /// <summary>
        /// 预约手机
        /// </summary>
        public string PersonMobileTel
        {
            get { return _personMobileTel; }
            set { _personMobileTel = value; }
        }

        /// <summary>
        /// 预约时长
        /// </summary>
        public int PerioDate
        {
            get { return _perioDate; }
            set { _perioDate = value; }
        }

        public DateTime BookingTime
        {
            get { return _bookingTime; }
            set { _bookingTime = value; }
        }

        /// <summary>
        /// 预约结束时间
        /// </summary>
        public DateTime BookingEndTime
        {
            get { return _bookingEndTime; }
            set { _bookingEndTime = value; }
        }



        /// <summary>
        /// 应答包
        /// </summary>
        /// <param name="clientCommunicator"></param>
        public override void Response(ClientCommunicator clientCommunicator)
        {
            // The response copies the request field for field, including the computed end time,
            // and checks none of the values.
            JALRENOBookingPackResPackage resPackage = new JALRENOBookingPackResPackage();
            resPackage.ResReqNo = this.ReqNo; //请求序号
            resPackage.ResPackOrderNo = this.OrderNo; //预约号
            resPackage.ResPackNum = this.PackNumber; //预约车场编号
            resPackage.resCredential = this.Credential; //预约车牌号
            resPackage.resPersonMobileTel = this.PersonMobileTel;//预约手机号
            resPackage.resBookingTime = BookingTime;//时间格式2013-12-1 16:30:00
            resPackage.resBookingEndTime = BookingEndTime;
            resPackage.resPerioDate = PerioDate;//预约时长(分钟)			
            clientCommunicator.Send(resPackage);
        }



        /// <summary>
        /// 设置消息内容（将byte[]转换为具体的属性）
        /// </summary>
        /// <param name="body"></param>
        public override void SetBody(byte[] body)
        {
            string content;
            // The bytes must be in the encoding named by config.server.Encoding;
            // Encoding.GetEncoding throws if that name is not a recognised encoding.
            Encoding encoding = Encoding.GetEncoding(Config.Get("config.server.Encoding"));
            content = encoding.GetString(body);
            // A body without a pipe, or with fewer than seven fields, leaves every property at its
            // earlier value; fields after the seventh are ignored.
            if (content.Contains("|"))
            {
                string[] temp = content.Split('|');
                if (temp.Length < 7)
                {
                    return;
                }
                this.ReqNo = temp[0];//请求序号
                this.OrderNo = temp[1]; //预约号
                this.PackNumber = temp[2]; //预约车场编号
                this.Credential = temp[3]; //预约车牌号
                this.PersonMobileTel = temp[4];//预约手机号	
                // Convert.ToInt32 and Convert.ToDateTime throw FormatException on malformed text,
                // and it leaves SetBody after the first five properties are already set.
                this.PerioDate = Convert.ToInt32(temp[5]);//预约时长(分钟)	
                this.BookingTime = Convert.ToDateTime(temp[6]);//时间格式2013-12-1 16:30:00
                // PerioDate must be assigned before this line; for example, a start of 2013-12-01
                // 16:30:00 with a duration of 90 gives an end of 2013-12-01 18:00:00.
                this.BookingEndTime = BookingTime.AddMinutes(PerioDate);//时间格式2013-12-1 16:30:00
            }
        }

        /// <summary>
        /// 将属性内容转换为byte[]类型
        /// </summary>
        /// <returns></returns>
        protected override byte[] PackBody()
        {
            return null;
        }

        /// <summary>
        /// 设置包的名称
        /// </summary>
        /// <returns></returns>
        public override string GetPackageName()
        {
            return "预约车位请求报文";
        }

        /// <summary>
        /// 将包中属性转换为xml字符串
        /// </summary>
        /// <returns></returns>
        public override string ToXml()
        {
            string result = string.Empty;
            result += string.Format("{0}: \r\n", GetPackageName());
            result += string.Format("{0} = {1}\r\n", "请求序号:", ReqNo);
            result += string.Format("{0} = {1}\r\n", "预约号:", OrderNo);
            result += string.Format("{0} = {1}\r\n", "预定车场编号:", PackNumber);
            result += string.Format("{0} = {1}\r\n", "车牌号:", Credential);
            result += string.Format("{0} = {1}\r\n", "预约手机:", PersonMobileTel);
            result += string.Format("{0} = {1}\r\n", "预约时长:", PerioDate);
            // The times use a 24-hour pattern, so a request that was never parsed shows 0001-01-01
            // 00:00:00.
            result += string.Format("{0} = {1}\r\n", "预约开始时间:", BookingTime.ToString("yyyy-MM-dd HH:mm:ss"));
            result += string.Format("{0} = {1}\r\n", "预约结束时间:", BookingEndTime.ToString("yyyy-MM-dd HH:mm:ss"));
            return result;
        }
    }


}
