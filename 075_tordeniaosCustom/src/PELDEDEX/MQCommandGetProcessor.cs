/*
 * Handles GET command messages: the envelope is parsed, filtered by park id and signature, and its
 * Base64 content is then decoded into a task record and queued through SyncTaskService for later
 * execution. Messages that fail parsing, belong to another park or fail the signature return 0, so
 * they are committed and dropped rather than retried; only an exception while building or queueing
 * the task returns 1 for redelivery.
 */
using System;
using System.Text;
using tordenia.os.Util;
using tordenia.os.Util.RocketMQ;
using tordenia.os.Communicator.Packages;
using tordenia.os.Pub.SyncTask;

namespace tordenia.os.Custom.PELDEDEX
{
    public class MQCommandGetProcessor : MQBaseProcessor
    {
        public MQCommandGetProcessor(RocketMQCommunicate mqSeviceClient, LogListView logListView)
            : base(mqSeviceClient, logListView)
        {

        }

        public override int Process(string jsonText)
        {
            int nRet = 1;
            RequestBusiness model = ParseMessage<RequestBusiness>(jsonText);
            if (model == null)
            {
                LogListView.Error(LogType.机房设备, "GET指令消息:解析数据错误.");
                return 0;
            }

            //判断车场
            if (model.ParkingId != SELSAREXConfig.ParkId.ToString())
            {
                Logger.GetRoot().Info(string.Format("GET指令消息:不是本车场的GET指令消息.jsonText={0}", jsonText));
                return 0;
            }

            //判断签名
            string sign = SELSAREXConfig.GetSignature(model);
            // The expected value is computed by SELSAREXConfig.GetSignature from the parsed model,
            // and any mismatch drops the message.
            if (model.Signature != sign)
            {
                Logger.GetRoot().Info(string.Format("GET指令消息:验证签名错误.jsonText={0}", jsonText));
                return 0;
            }

            try
            {
                // Content is Base64 of UTF-8 JSON; invalid Base64 throws here and lands in the
                // catch, which returns 1.
                byte[] btAry = Convert.FromBase64String(model.Content);
                string content = UTF8Encoding.UTF8.GetString(btAry);
                DataMQCommandGet dataModel = ParseMessage<DataMQCommandGet>(content);

                var syncService = ObjectFactory.GetService<SyncTaskService>();
                MQCommandGetTaskModel taskModel = new MQCommandGetTaskModel();
                taskModel.TopicName = CurrentMessage.getTopic();
                taskModel.ActionName = model.Action;
                // The decoded text, not the Base64 form, is stored as the task body.
                taskModel.BusinessContent = content;
                taskModel.BusinessKey = model.RequestId;
                taskModel.BusinessMode = GetCommandGetMode(dataModel.mode);
                taskModel.CreateTime = DateTime.Now;
                taskModel.MQTag = CurrentMessage.getTag();
                taskModel.Status = RunStatusType.未运行.GetHashCode();
                syncService.AddTask(taskModel);

                nRet = 0;
            }
            catch (Exception exp)
            {
                nRet = 1;
                Logger.GetRoot().Error(string.Format("MQ的GET指令消息:处理GET指令异常.{0}", exp.Message), exp);
            }
            return nRet;
        }

        /// <summary>
        /// Maps the text mode to a number: ALL 0, DATETIME 1, RECORD 2, STATS 3. Matching is
        /// case-sensitive, and any other value, including null, also yields 0.
        /// </summary>
        public int GetCommandGetMode(string mode)
        {
            int nVal = 0;
            switch (mode)
            {
                case "ALL":
                    nVal = 0;
                    break;
                case "DATETIME":
                    nVal = 1;
                    break;
                case "RECORD":
                    nVal = 2;
                    break;
                case "STATS":
                    nVal = 3;
                    break;
            }
            return nVal;
        }
    }
}
