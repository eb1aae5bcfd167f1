/*
 * Builds the client communicator objects by reflection. Each factory reads config.server.flag and
 * appends it to the base class name, or appends "Default" when the flag is empty. It then loads
 * the class of that name from the tordenia.WSConsole namespace of the running assembly and calls
 * the constructor that matches the arguments. After that it copies the log view and the
 * ServerConfig switches onto the new object. The TCP, WebSocket and ONS MQ factories differ only
 * in their constructor arguments. Only the TCP factory also publishes the object as the shared
 * ClientCommunicator.Instance, and only for two flag values.
 */
using tordenia.os.Communicator;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.PELRIRIO;
using tordenia.os.Util;
using tordenia.os.Util.ONSMQ;
using System;
using System.Reflection;

namespace tordenia.WSConsole
{
    public class CommunicatorUtil
    {
        //根据配置信息，创建服务端的通讯对象
        public static ClientCommunicator CreateCommunicator(string ip,int port, LogListView lvLogInfo)
        {
            var flag = Config.Get("config.server.flag");
            var nameBefore = typeof(ClientCommunicator);
            // Example: with an empty flag the class looked up is ClientCommunicatorDefault; with
            // flag "ZenvoVan" it is ClientCommunicatorZenvoVan.
            var nameAfter = nameBefore.Name + (String.IsNullOrEmpty(flag) ? "Default" : flag);
            // GetType returns null when no class has that name, and CreateInstance then throws, so
            // every flag value needs a matching subclass in this namespace.
            var type = Assembly.GetExecutingAssembly().GetType("tordenia.WSConsole." + nameAfter);
            // The subclass must have a constructor taking (string, int), or CreateInstance throws
            // MissingMethodException.
            var communicator = (ClientCommunicator)System.Activator.CreateInstance(type, new object[]{ip, port});
            communicator.LogListView = lvLogInfo;
            communicator.HasPackage = ServerConfig.HasPackage;
            communicator.NeedLogin = ServerConfig.NeedLogin;
            communicator.NeedHealthCheck = ServerConfig.NeedHealthCheck;
            communicator.MaxUpload = ServerConfig.MaxUpload;
            // For any other flag the static Instance is left as it was, so callers that need the
            // object must use the return value.
            if ("ZenvoVan".Equals(flag) || "ZenvoVan2".Equals(flag))
            {
                ClientCommunicator.Instance = communicator;
            }
            return communicator;
        }

        //根据配置信息，创建服务端的通讯对象
        public static ClientCommunicatorWebSocket CreateCommunicator(string serverUri, LogListView lvLogInfo)
        {
            var flag = Config.Get("config.server.flag");
            var nameBefore = typeof(ClientCommunicatorWebSocket);
            var nameAfter = nameBefore.Name + (String.IsNullOrEmpty(flag) ? "Default" : flag); ;
            var type = Assembly.GetExecutingAssembly().GetType("tordenia.WSConsole." + nameAfter);
            var communicator = (ClientCommunicatorWebSocket)System.Activator.CreateInstance(type, new object[] { serverUri });
            communicator.LogListView = lvLogInfo;
            communicator.HasPackage = ServerConfig.HasPackage;
            communicator.NeedLogin = ServerConfig.NeedLogin;
            communicator.NeedHealthCheck = ServerConfig.NeedHealthCheck;
            communicator.MaxUpload = ServerConfig.MaxUpload;
            return communicator;
        }


        //根据配置信息，创建服务端的通讯对象(阿里RockerMQ)
        public static ClientCommunicatorMQ CreateCommunicatorONSMQ(LogListView lvLogInfo)
        {
            var flag = Config.Get("config.server.flag");
            ONSNormalMsgConfig onsMsgConfig = null;
            // For every flag except PELRIRIO the config stays null, and null is passed as the
            // constructor argument.
            if ("PELRIRIO".Equals(flag))
            {
                onsMsgConfig = new ONSNormalMsgConfig(PELRIRIOConfig.ServerMqAdress, PELRIRIOConfig.TopicUpLoad, PELRIRIOConfig.UploadProducerId,
                    PELRIRIOConfig.MqAccessKey, PELRIRIOConfig.SecretKey, PELRIRIOConfig.DownLoadConsumerId,
                    PELRIRIOConfig.TopicDownLoad, PELRIRIOConfig.Tag, PELRIRIOConfig.TopicFeeQuery, PELRIRIOConfig.TopicFeeData,
                    PELRIRIOConfig.TopicPaidNotify, PELRIRIOConfig.TopicPaidResult, PELRIRIOConfig.TopicChannelSync,
                    PELRIRIOConfig.TopicChannelData);
            }

            var nameBefore = typeof(ClientCommunicatorMQ);
            var nameAfter = nameBefore.Name + (String.IsNullOrEmpty(flag) ? "Default" : flag); ;
            var type = Assembly.GetExecutingAssembly().GetType("tordenia.WSConsole." + nameAfter);

            // The subclass needs a one-parameter constructor that accepts an ONSNormalMsgConfig or
            // null.
            var communicator = (ClientCommunicatorMQ)System.Activator.CreateInstance(type, new object[] { onsMsgConfig });

            communicator.LogListView = lvLogInfo;
            communicator.HasPackage = ServerConfig.HasPackage;
            communicator.NeedLogin = ServerConfig.NeedLogin;
            communicator.NeedHealthCheck = ServerConfig.NeedHealthCheck;
            communicator.MaxUpload = ServerConfig.MaxUpload;
            return communicator;
        }
    }
}
