/*
 * Answers a channel-sync request that arrives over RocketMQ. The JSON is parsed into
 * MQRequestBase, and requests for another park are dropped. Every channel from ControllerService
 * is mapped into MQChannelData. The response is serialized and published on TopicChannelData under
 * the request's own request_id. A return of 0 means the message was published or ignored; any
 * other value means failure.
 */
using System;
using System.Collections.Generic;
using log4net;
using tordenia.os.Util;
using tordenia.os.Util.RocketMQ;
using tordenia.os.Park.Controller;
using tordenia.os.Gate;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using tordenia.os.Park;

namespace tordenia.os.Custom.PELDEDEX
{
  public class MQSyncChannelProcessor : MQBaseProcessor
    {
         
        public MQSyncChannelProcessor(RocketMQCommunicate mqSeviceClient, LogListView logListView)
            : base(mqSeviceClient, logListView)
        {

        }

         /// <summary>
         /// Returns 1 when parsing fails or an exception is thrown, 0 for a request meant for
         /// another park, and otherwise whatever Publish returns.
         /// </summary>
         public override int Process(string jsonText)
        {
            int retValue = 1;
            MQRequestBase request = ParseMessage<MQRequestBase>(jsonText);
            if (request == null)
            {
                LogListView.Error(LogType.业务, "同步车场通道信息:解析数据错误.");
                return retValue;
            }

            // The park check is a string comparison against ParkId.ToString(), so the incoming id
            // has to match that exact text form.
            if (request.car_park_id != (SELSAREXConfig.ParkId.ToString()))
            {
                Logger.GetRoot().Info(string.Format("同步车场通道信息:不是本车场的同步车场通道信息请求.jsonText={0}", jsonText));
                return 0;
            }

            MQResponseChannelSync response = new MQResponseChannelSync();
            response.request_id = request.request_id;
            response.car_park_id = request.car_park_id;
           
            string jsonMsg = "";
            
            try
            {
                ControllerService controllerService = ObjectFactory.GetService<ControllerService>();
                List<ControllerModel> items = controllerService.GetAllChannels();

                List<MQChannelData> list = new List<MQChannelData>();
               
                foreach (ControllerModel item in items)
                {
                    MQChannelData channelData = new MQChannelData();
                    channelData.channel_id = item.ControllerNo;
                    // An empty or null FullName falls back to the controller number. For example,
                    // FullName "" with ControllerNo "A1" gives a channel_name of "A1".
                    channelData.channel_name = string.IsNullOrEmpty(item.FullName) ?  item.ControllerNo : item.FullName;
                    channelData.channel_type = item.InOutFlag;
                    list.Add(channelData);
                }
                
                response.response_time = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
                response.response_code = "0";
                response.response_msg = "成功"; 
                response.response_data = list;

                jsonMsg = ObjectFactory.JsonSerialize<MQResponseChannelSync>(response).Replace("http:\\/\\/", "http://").Replace("https:\\/\\/", "https://").Replace("\\/", "/");

                retValue = MQSeviceClient.Publish(SELSAREXConfig.TopicChannelData, response.request_id, SELSAREXConfig.GetRequestId(), jsonMsg);

                string msg = string.Format("同步车场通道信息:车场发送通道数据成功.jsonText={0}", jsonText);
                // When Publish returns a non-zero value, the payload is written to the log and the
                // same message goes to the list view as an error. The info log below runs in both
                // cases.
                if (retValue != 0)
                {
                    Logger.GetRoot().Info(jsonMsg);

                    LogListView.Error(LogType.业务, msg);
                }
               
                Logger.GetRoot().Info(msg);
            }
            catch (Exception ex)
            {
                // An exception from the service lookup, the mapping, serialization or publishing
                // makes the method return 1.
                retValue = 1;
                string msg =  string.Format("同步车场通道信息:查询通道数据失败.{0},jsonText={1}",ex.Message, jsonText);
                LogListView.Error(LogType.业务, msg);

                Logger.GetRoot().Error(msg);
            }
        

            return retValue;
         }
     
    }

     
}
