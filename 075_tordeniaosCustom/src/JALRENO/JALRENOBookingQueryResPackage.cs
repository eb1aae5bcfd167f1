/*
 * Builds the reply to a parking-space query. PackBody compares the requested lot number with the
 * configured one. On a match it fills the totals from the area and booking services; otherwise it
 * fills failure values. Either way PackData turns the fields into a '|'-separated, GB-encoded body
 * and records its length. Exceptions are caught and still produce a failure reply, so a body is
 * always returned. ToXml gives a labelled text dump for logging.
 */
using tordenia.os.Park.Area;
using tordenia.os.Park.Booking;
using tordenia.os.Util;
using System;
using System.Collections;

namespace tordenia.os.Custom.JALRENO
{
    public class JALRENOBookingQueryResPackage : JALRENOBookingQueryReqPackage
    {
        #region 应答字段
        public string ResReqNo { get; set; }//请求序号

        public String CommandFlag { get; set; }

        public string ResPackNum { get; set; }

        public string PackTotal { get; set; }//车位总数

        public string PackAvailable { get; set; }//空余车位数

        public string PackOrderAvailable { get; set; }//可预约车位数

        /// <summary>
        /// Execution status: "0" on success, "1" on either failure path. Set only in PackBody.
        /// </summary>
        private String ExecStats;

        private String Message;

        private String ExecTime;
        #endregion


        protected override byte[] PackBody()
        {
            byte[] body = null;
            try
            {
                // If ResPackNum is null, Equals throws NullReferenceException. The catch below
                // then turns that into the generic failure reply.
                if (ResPackNum.Equals(Config.Get("config.server.PackCodeNum"))) {
                    //成功
                    ExecStats = "0";
                    Message = "成功";
                    //取泊位信息
                    AreaService areaService = ObjectFactory.GetService<AreaService>();
                    BookingOrderService bookingService = ObjectFactory.GetService<BookingOrderService>();
                    // GetRealtimeSpaces supplies both Total and Available, so the two counts come
                    // from one snapshot.
                    AreaParamsModel place = areaService.GetRealtimeSpaces();
                    ExecTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    PackTotal = place.Total.ToString();
                    PackAvailable = place.Available.ToString();
                    // The bookable count comes from the booking service, not from the area
                    // snapshot.
                    PackOrderAvailable = bookingService.GetPackResidueCount().ToString();
                    body = PackData();
                }
                else
                {
                    //失败
                    ExecStats = "1";
                    Message = "失败:停车场编号无效";
                    // PackOrderAvailable is not reset on this path, so it keeps whatever value it
                    // had before.
                    PackTotal = "0";
                    PackAvailable = "0";
                    ExecTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    body = PackData();
                }
            }
            catch (Exception e)
            {
                //失败
                ExecStats = "1";
                Message = "失败";
                PackTotal = "0";
                PackAvailable = "0";
                ExecTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                body = PackData();
                // The error is logged at Info level after the failure body is built. Nothing is
                // rethrown, so callers get a normal reply.
                Logger.GetRoot().Info(string.Format("执行查询空位指令服务时时出错:......[{0}]", e.Message));
            }
            return body;
        }

        private byte[] PackData()
        {
            byte[] body = null;
            // Sets the inherited CommandFlag. The property of the same name declared in this class
            // hides it and is left unset here.
            base.CommandFlag = "PRSSA";//指令类型

            ArrayList list = new ArrayList();
            // The order of these adds is the order of fields on the wire: request number, lot
            // number, total, available, bookable, time, status, message.
            list.Add(ExternalBitConverter.ReplaceMathString(ResReqNo));
            list.Add(ExternalBitConverter.ReplaceMathString(ResPackNum));
            list.Add(ExternalBitConverter.ReplaceMathString(PackTotal));
            list.Add(ExternalBitConverter.ReplaceMathString(PackAvailable));
            list.Add(ExternalBitConverter.ReplaceMathString(PackOrderAvailable));
            list.Add(ExternalBitConverter.ReplaceMathString(ExecTime));
            list.Add(ExternalBitConverter.ReplaceMathString(ExecStats));
            list.Add(ExternalBitConverter.ReplaceMathString(Message));
            // ToArray(typeof(string)) gives a string[] for Join. For example, the values
            // "7","P01","100","40","5",time,"0","成功" become "7|P01|100|40|5|time|0|成功".
            body = ExternalBitConverter.GetBytesStrGB(string.Join("|", (string[])list.ToArray(typeof(string))));

            // The length is in bytes of the encoded body, not characters, zero-padded to four
            // digits: an 87-byte body gives "0087". PadLeft never truncates, so bodies of 10000
            // bytes or more give five digits.
            DataLength = body.Length.ToString().PadLeft(4, '0');
            return body;
        }

        /// <summary>
        /// 获取报文名称
        /// </summary>
        /// <returns></returns>
        public override string GetPackageName()
        {
            return "查询停车场空位状态应答报文";
        }
        /// <summary>
        /// 输出XML
        /// </summary>
        /// <returns></returns>
        public override string ToXml()
        {
            // The output is not XML: it is one "label = value" line per field, ending in CRLF. The
            // lot number printed is PackNumber from the request base, and the bookable count is
            // not included.
            string xml = string.Empty;
            xml += string.Format("{0}: \r\n", GetPackageName());
            xml += string.Format("{0} = {1}\r\n", "请求序号:", ResReqNo);
            xml += string.Format("{0} = {1}\r\n", "停车场编号:", PackNumber);
            xml += string.Format("{0} = {1}\r\n", "车位总数:", PackTotal);
            xml += string.Format("{0} = {1}\r\n", "空余车位数:", PackAvailable);
            xml += string.Format("{0} = {1}\r\n", "执行状态:", ExecStats);
            xml += string.Format("{0} = {1}\r\n", "执行结果:", Message);
            xml += string.Format("{0} = {1}\r\n", "执行时间:", ExecTime);
            return xml;
        }
    }
}
