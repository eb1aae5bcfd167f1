/*
 * Builds the heartbeat request for a websocket client. PackBody fills a head holding function id
 * 8080 and a message id, plus a parameter holding the park number, serializes them with
 * Newtonsoft.Json and returns the UTF-8 bytes. The packed text and message id are kept in private
 * properties so ToXml can print them later. Response and SetBody have empty bodies.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using Newtonsoft.Json;
using System;
using System.Text;

namespace tordenia.os.Custom.SYVENEX
{
    public class SYVENEXHealthCheckReqPackage : ClientReqPackageWebsocket
    {
        private string ReqPackText { get; set; }

        private SYVENEXHealthReqData HeathReqData { get; set; }

        private string SendMsgId { get; set; }
        public override void Response(ClientCommunicatorWebSocket clientCommunicator)
        {

        }

        public override void SetBody(byte[] body)
        {

        }

        /// <summary>
        /// Builds the heartbeat body: function id 8080, a message id from SYVENEXConfig.MsgSendId,
        /// and the park number. ObjectID is set to the same message id, so the package can be
        /// matched by that id.
        /// </summary>
        protected override byte[] PackBody()
        {
            byte[] res = null;
            SYVENEXHealthReqData model;
            try
            {
                model = new SYVENEXHealthReqData();
                model.head = new HealReqHead();
                model.parameter = new HealthReqParameter();
                model.head.functionId = 8080;
                model.head.msgId = SYVENEXConfig.MsgSendId;
                SendMsgId = model.head.msgId;
                ObjectID = SendMsgId;
                model.parameter.parkNo = SYVENEXConfig.ParkId;
                res = PackData(model);
            }
            catch (Exception ex)
            {
                // On an exception the same model is rebuilt and packed again, reading
                // SYVENEXConfig.MsgSendId a second time; if this second attempt also throws, the
                // exception leaves PackBody and nothing is logged, because logging comes after
                // packing.
                model = new SYVENEXHealthReqData();
                model.head = new HealReqHead();
                model.parameter = new HealthReqParameter();
                model.head.functionId = 8080;
                model.head.msgId = SYVENEXConfig.MsgSendId;
                SendMsgId = model.head.msgId;
                ObjectID = SendMsgId;
                model.parameter.parkNo = SYVENEXConfig.ParkId;
                res = PackData(model);
                Util.Logger.GetRoot().Error(string.Format("打包心跳请求报文时出错:......[{0}]", ex.Message));
            }

            return res;
        }

        private byte[] PackData(SYVENEXHealthReqData model)
        {
            string result = JsonConvert.SerializeObject(model);
            // TrimStart and TrimEnd strip every leading '[' and every trailing ']' from the
            // serialized text; the trimmed string is both stored for ToXml and sent.
            string str = result.TrimStart(new char[1] { '[' }).TrimEnd(new char[1] { ']' });
            ReqPackText = str;
            return Encoding.UTF8.GetBytes(str);
        }

        public override string GetPackageName()
        {
            return "心跳检查请求报文";
        }

        /// <summary>
        /// Returns labelled plain-text lines rather than XML; the time shown is when ToXml runs,
        /// and the id and content print empty until PackBody has run.
        /// </summary>
        public override string ToXml()
        {
            var result = string.Empty;
            result += $"{GetPackageName()}: \r\n";
            result += $"{"请求消息Id:"} = {SendMsgId}\r\n";
            result += $"{"请求内容:"} = {ReqPackText}\r\n";
            result += $"{"请求时间:"} = {DateTime.Now}\r\n";
            return result;
        }

        private class SYVENEXHealthReqData
        {
            public HealthReqParameter parameter { get; set; }
            public HealReqHead head { get; set; }
        }

        private class HealthReqParameter
        {
            public string parkNo { get; set; }
        }

        private class HealReqHead
        {
            public int functionId { get; set; }
            public string msgId { get; set; }
        }
    }
}
