/*
 * Handles a SYVENEX request asking how many parking spaces are free. SetBody decodes the UTF-8
 * JSON and checks that it has a head, a parameter and non-blank start and end dates. It then takes
 * MsgId from the head and the remaining count from BookingOrderService. Response copies the park
 * number, the request's serverDate, that count and MsgId into a SYVENEXPackAvailableResPackage and
 * sends it. The two calls share state through the private properties, so SetBody has to run before
 * Response.
 */
using System;
using System.Text;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Park.Area;
using tordenia.os.Park.Booking;
using tordenia.os.Util;

namespace tordenia.os.Custom.SYVENEX
{
    public class SYVENEXPackAvailableReqPackage : ServerReqPackageWebSocket
    {
        /// <summary>
        /// Holds the parsed request; it is null when the body could not be deserialized, and
        /// Response and ToXml read it again.
        /// </summary>
        SYVENEXPackAvailableReq PackAvailablePackage { get; set; }
        private string ServerReqPackText { get; set; }

        /// <summary>
        /// Stays 0 when validation fails or parsing throws, so the reply then reports no free
        /// spaces.
        /// </summary>
        private int LeftSpace{get;set;}
        public string MsgId{get;set;}
        /// <summary>
        /// 行为:应答终端。
        /// <br>
        /// 条件:当此包体已被解析为软件可识别的结构，并等待应答时执行。
        /// <br>
        /// 结果:应答终端，返回解析结果。
        /// </summary>
        /// <param name="clientCommunicator">客户端通信器</param>
        public override void Response(ClientCommunicatorWebSocket clientCommunicator)
        {
            var package = new SYVENEXPackAvailableResPackage();
            package.PackId = this.PackAvailablePackage.parameter.parkNo;
            package.ServerDate = DateUtil.FromLocalTimestamp(this.PackAvailablePackage.head.serverDate).ToString();
            package.LeftSpace = LeftSpace;
            package.MsgId = MsgId;
            clientCommunicator.Send(package);
        }

        /// <summary>
        /// 行为:解析数据包包体
        /// <br>
        /// 条件:当包体的数据数组已被存储后执行。
        /// <br>
        /// 结果:将包体的数据数组内容解析为软件可读数据。
        /// </summary>
        /// <param name="body">包体</param>
        public override void SetBody(byte[] body)
        {
            try
            {
                ServerReqPackText = Encoding.GetEncoding("UTF-8").GetString(body);
                PackAvailablePackage = Newtonsoft.Json.JsonConvert.DeserializeObject<SYVENEXPackAvailableReq>(ServerReqPackText);
                // parkNo is not checked here; Response sends it back as received.
                if (PackAvailablePackage.head != null &&
                    PackAvailablePackage.parameter != null &&
                    !string.IsNullOrWhiteSpace(PackAvailablePackage.parameter.startDate) &&
                    !string.IsNullOrWhiteSpace(PackAvailablePackage.parameter.endDate))
                {
                    AreaService areaService = ObjectFactory.GetService<AreaService>();
                    BookingOrderService bookingOrderService = ObjectFactory.GetService<BookingOrderService>();

                    AreaParamsModel realtimeSpaces = areaService.GetRealtimeSpaces();

                    this.MsgId = PackAvailablePackage.head.msgId;
                    this.LeftSpace = bookingOrderService.GetPackResidueCount();
                }
            }
            catch (Exception ex)
            {
                // Parsing and validation errors are only logged and no failure code is recorded,
                // so Response still sends whatever MsgId and LeftSpace hold.
                Logger.GetRoot().Info(string.Format("查询空余车位数请求报文格式不正确:......[{0}]", ex.Message));
            }
        }
        /// <summary>
        /// 行为:打包数据包包体
        /// <br>
        /// 条件:当数据包被被创建，并等待打包包体时执行。
        /// <br>
        /// 结果:将包体的数据转换为数据数组，并返回包体的数据数组。
        /// </summary>
        /// <returns>包体的数据数组</returns>
        protected override byte[] PackBody()
        {
            // Request packages carry no outgoing body; the reply is built and sent in Response.
            return null;
        }

        /// <summary>
        /// 行为:获取数据包名称
        /// <br>
        /// 条件:当调用此方法时执行。
        /// <br>
        /// 结果:返回数据包名称。
        /// </summary>
        /// <returns>数据包名称</returns>
        public override string GetPackageName()
        {
            return "查询停车场空位请求报文";
        }
        /// <summary>
        /// 行为:把数据包转为XML字符
        /// <br>
        /// 条件:当此方法被调用时，并且，数据已经被成功解析后执行。
        /// <br>
        /// 结果:返回组合了数据包的XML字符。
        /// </summary>
        /// <returns>组合了数据包的XML字符</returns>
        public override string ToXml()
        {
            string xml = string.Empty;
            xml += string.Format("{0}: \r\n", GetPackageName());
            xml += string.Format("{0} = {1}\r\n", "请求消息Id:", PackAvailablePackage?.head?.msgId);
            xml += string.Format("{0} = {1}\r\n", "请求内容:", ServerReqPackText);
            // This line logs the request's own serverDate text, which is empty if the head is
            // missing.
            xml += string.Format("{0} = {1}\r\n", "请求时间:", PackAvailablePackage?.head?.serverDate);

            return xml;
        }

        private class SYVENEXPackAvailableReq
        {
            public PackAvailableReqParameter parameter {get;set;}
            public PackAvailableReqHead head {get;set;}
        }
        private class PackAvailableReqParameter
        {
           public string parkNo{get;set;}
           public string startDate{get;set;}
           public string endDate{get;set;}
        }
        private class PackAvailableReqHead
        {
           public string msgId{get;set;}
           public string functionId{get;set;}
           public string serverDate{get;set;}
        }
    }
}
