/*
 * Gathers the settings of the parking message-queue and object-storage link in one static class.
 * Each property calls Config.Get with its own key on every access; nothing is cached. The read is
 * wrapped in try/catch, so an exception from the lookup, or from parsing the text, yields a
 * built-in fallback instead. Only exceptions trigger a fallback: text that Config.Get returns
 * without throwing is passed through or parsed as is. The fallbacks of DownLoadConsumerId and Tag
 * are built from ParkId. Command_No and Event_Time are plain static storage shared by the whole
 * process.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// Besides its properties, the class carries public static string fields naming functions and
    /// message tags. None of them is readonly, so an assignment anywhere changes the value for
    /// every reader. Many FuncName_ and Upload_Tag_ fields hold the same text, but
    /// Download_PaymentRecards and Upload_Tag_WhiteData differ from their FuncName_ counterparts,
    /// so match against the exact field the other side uses.
    /// </summary>
    public class PELRIRIOConfig
    {
        /// <summary>
        /// 上位机请求心跳
        /// </summary>
        public static string FuncName_UploadHeath = "last_heartbeat";
        /// <summary>
        /// 停车场端上线通知【停车场客户端心跳检测接口】
        /// </summary>
        public static string FuncName_CheckHeathStatus = "park_status";
        /// <summary>
        /// 【停车场客户端】入场车辆信息
        /// </summary>
        public static string FuncName_UploadParkInData = "car_park_in";
        /// <summary>
        /// 【停车场客户端】出场车辆信息
        /// </summary>
        public static string FuncName_UploadParkOutData = "car_park_out";
        /// <summary>
        /// 【停车场客户端】更新入场车牌
        /// </summary>
        public static string FuncName_UploadErrorPlatNo = "car_park_update_plateno";
        /// <summary>
        /// 【包期平台】同步包期车辆
        /// </summary>
        public static string FuncName_UploadMonthCarInfo = "vm_plate_info";
        /// <summary>
        /// 【停车客户端】黑/白名单信息清空
        /// </summary>
        public static string FuncName_UploadBlackWhiteUserInfo = "whiteList";
        /// <summary>
        /// 【停车场客户端】删除缓存数据同步
        /// </summary>
        public static string FuncName_UploadDeleteDInfo = "clear_carcode_records";
        /// <summary>
        /// 【停车场客户端】异常出场同步
        /// </summary>
        public static string FuncName_UploadAnomalyOutInfo = "anomaly_outinfo_upload";
        /// <summary>
        /// 上传停车场缴费信息
        /// </summary>
        public static string FuncName_UploadPayInfo = "offline_cost_upload";
        /// <summary>
        /// 【停车场客户端】在线记录缴费查询
        /// </summary>
        public static string FuncName_DownOnlineSynchronous = "payment_recards";
        /// <summary>
        /// 【停车场客户端】下载长租用户信息
        /// </summary>
        public static string FuncName_DownLongUserInfo = "long_user_info_issue";
        /// <summary>
        /// 【停车场客户端】上传长租用户
        /// </summary>
        public static string FuncName_UploadLongUserInfo = "long_user_info";
        /// <summary>
        /// 【停车场客户端】下载长租用户缴纳信息
        /// </summary>
        public static string FuncName_DownLongUserPayment = "long_user_payment";
        /// <summary>
        /// 【停车场客户端】下载全场黑名单
        /// </summary>
        public static string FuncName_DownWhiteListSaas = "white_list_saas";
        /// <summary>
        /// 【停车场客户端】设备异常报警信息
        /// </summary>
        public static string FuncName_UploadDeviceAnomalyInfo = "device_error_info";
        /// <summary>
        /// 【停车场客户端】获取车辆计费规则
        /// </summary>
        public static string FuncName_DownLoadGetParkCost = "get_park_cost";

        /// <summary>
        /// 【停车场客户端】上传心跳 Tag
        /// </summary>
        public static string Upload_Tag_HeathUp = "last_heartbeat";
        /// <summary>
        /// 【停车场客户端】检查上位机心跳 Tag
        /// </summary>
        public static string Upload_Tag_HeathStatus = "park_status";
        /// <summary>
        /// 【停车场客户端】上传入场 Tag
        /// </summary>
        public static string Upload_Tag_ParkInData = "car_park_in";
        /// <summary>
        /// 【停车场客户端】上传出场 Tag
        /// </summary>
        public static string Upload_Tag_ParkOut = "car_park_out";
        /// <summary>
        /// 【停车场客户端】维护车牌 Tag
        /// </summary>
        public static string Upload_Tag_UpdatePlateno = "car_park_update_plateno";
        /// <summary>
        /// 【停车场客户端】同步包期车 Tag
        /// </summary>
        public static string Upload_Tag_PlaeData = "vm_plate_info";
        /// <summary>
        /// 【停车场客户端】上传月租用户 Tag
        /// </summary>
        public static string Upload_Tag_WhiteData = "white_list_upload";
        /// <summary>
        /// 【停车场客户端】清空黑白名单 Tag
        /// </summary>
        public static string Upload_Tag_DeleteRecords = "clear_carcode_records";
        /// <summary>
        /// 【停车场客户端】异常出场同步 Tag
        /// </summary>
        public static string Upload_Tag_AnomalyOutinfo = "anomaly_outinfo_upload";
        /// <summary>
        /// 【停车场客户端】获取车辆计费规则 Tag
        /// </summary>
        public static string Down_GetParkCost = "get_park_cost";
        /// <summary>
        /// 【停车场客户端】上传在线记录缴费 Tag
        /// </summary>
        public static string Upload_CostUpload = "offline_cost_upload";
        /// <summary>
        /// 【停车场客户端】上传长租用户 Tag
        /// </summary>
        public static string Upload_LongUserInfo = "long_user_info";
        /// <summary>
        /// 【停车场客户端】设备异常报警信息 Tag
        /// </summary>
        public static string Upload_DeviceErrorInfo = "device_error_info";

        /// <summary>
        /// 停车场端上线通知【停车场客户端心跳检测接口】Tag
        /// </summary>
        public static string Download_HeathStatus = "park_status";
        /// <summary>
        /// 【停车场客户端】在线记录缴费查询 Tag
        /// </summary>
        public static string Download_PaymentRecards = "payment_records";
        /// <summary>
        /// 【停车场客户端】下载长租用户信息 Tag
        /// </summary>
        public static string Download_LongUser = "long_user_info_issue";
        /// <summary>
        /// 【停车场客户端】下载长租用户缴纳信息 Tag
        /// </summary>
        public static string Download_LongUserPayment = "long_user_payment";
        /// <summary>
        /// 【停车场客户端】下载全场黑名单 Tag
        /// </summary>
        public static string Download_WhiteListSaas = "white_list_saas";

        /// <summary>
        /// 【停车场客户端】上传 计费规则 Tag
        /// </summary>
        public static string Upload_ParkingCostRule = "parking_cost_rule";


        /// <summary>
        /// 【停车场客户端】上传开闸记录 Tag
        /// </summary>
        public static string Upload_OpenRecord = "open_record";
        /// <summary>
        /// 自动初始化
        /// </summary>
        public static bool InitializeData
        {
            get
            {
                try
                {
                  // bool.Parse accepts only true or false, in any letter case and with surrounding
                  // white space allowed. An entry such as 1 or yes throws and ends in the catch.
                  return bool.Parse(Config.Get("sync.server.initialize"));                  
                }
                catch (System.Exception)
                {                   
                    // Any failure, including a null from Config.Get, switches automatic
                    // initialization off.
                    return false;
                }
            }
        }

        /// <summary>
        /// 历史订单日期段结束时间
        /// </summary>
        public static System.DateTime DataEndDate
        {
            get
            {
                try
                {
                    // DateTime.Parse reads the text with the current culture, so an entry whose
                    // day and month order is ambiguous can be read differently on machines with
                    // different regional settings.
                    return System.DateTime.Parse(Config.Get("sync.server.initialize.DataEndDate"));
                }
                catch (System.Exception)
                {
                   // The fallback is taken at call time and moves with the clock. If both date
                   // entries fail, DataBeginDate gives the same one-year-back value, each computed
                   // at its own call.
                   return System.DateTime.Now.AddYears(-1);
                }
            }
        }

        /// <summary>
        /// 历史订单日期开始时间
        /// </summary>
        public static System.DateTime DataBeginDate
        {
            get
            {
                try
                {
                    // Parsed the same way as DataEndDate but independently of it, so each entry
                    // can be set, or fail, on its own.
                    return System.DateTime.Parse(Config.Get("sync.server.initialize.DataBeginDate"));
                }
                catch (System.Exception)
                {
                    return System.DateTime.Now.AddYears(-1);
                }
            }
        }

        /// <summary>
        /// 一卡通类型 1标准 2定制
        /// </summary>
        public static int yktType
        {
            get
            {
                try
                {
                    // int.Parse takes an optional sign and digits only. No range check follows, so
                    // any integer the entry holds, 3 for instance, is returned as is, and only
                    // unparsable text gives 2.
                    return int.Parse(Config.Get("config.server.yktType"));
                }
                catch (System.Exception)
                {
                    return 2;
                }
            }
        }
        /// <summary>
        /// 停车服务边
        /// </summary>
        public static string Command_No
        {
            // Starts null and keeps whatever any caller last assigned. There is one value for the
            // whole process, not one per request or thread.
            get; set;
        }
        /// <summary>
        /// 停车服务边
        /// </summary>
        public static string Event_Time
        {
            // Same shared static storage as Command_No, set and read independently of it.
            get; set;
        }
        /// <summary>
        /// MQ地址
        /// </summary>
        public static string ServerMqAdress
        {
            get
            {
                try
                {
                    // The built-in address below is returned only when this lookup throws.
                    return Config.Get("config.server.MQAdress");
                }
                catch (System.Exception)
                {
                    return "http://onsaddr-internet.aliyun.com/rocketmq/nsaddr4client-internet";
                }
            }
        }

        /// <summary>
        /// 上传心跳间隔
        /// </summary>
        public static int UploadInfoInterval
        {
            get
            {
                try
                {
                    // Read from a key outside the config.server group used by most properties
                    // here. Text such as 5 gives 5, and anything unparsable gives 2.
                    return int.Parse(Config.Get("SYVENEX.upload.record.interval"));
                }
                catch (System.Exception)
                {
                   return 2;
                }
            }
        }


        /// <summary>
        /// MQ服务器参数
        /// </summary>
        public static string MqAccessKey
        {
            get
            {
                try
                {
                    // Like SecretKey below, this falls back to a fixed value built into the code
                    // when the lookup throws.
                    return Config.Get("config.server.MQAccessKey");
                }
                catch (System.Exception)
                {
                    return "<MQ_ACCESS_KEY>";
                }
            }
        }
        
        /// <summary>
        /// MQ服务器参数
        /// </summary>
        public static string SecretKey
        {
            get
            {
                try
                {
                    return Config.Get("config.server.SecretKey");
                }
                catch (System.Exception)
                {

                    return "<MQ_SECRET_KEY>";
                }
            }
        }

        /// <summary>
        /// 当前停车场ID 
        /// </summary>
        public static int ParkId
        {
            get
            {
                try
                {
                    // Convert.ToInt32 returns 0 for a null string rather than throwing, so a null
                    // from Config.Get gives ParkId 0, not the fallback. Text that is not a number,
                    // or that exceeds the int range, throws and gives the fallback.
                    return System.Convert.ToInt32(Config.Get("system.parkID"));
                }
                catch
                {
                    // This fixed fallback also feeds DownLoadConsumerId and Tag when their own
                    // lookups fail.
                    return 60000001;
                }
            }
        }

        /// <summary>
        /// MQ GroupId
        /// </summary>
        public static string GroupId
        {
            get
            {
                try
                {
                    return Config.Get("config.server.PELRIRIOGroupId");
                }
                catch
                {
                    // The fallback is fixed text and does not follow ParkId, unlike
                    // DownLoadConsumerId and Tag.
                    return "1234560";                    
                }
            }
        }

        /// <summary>
        /// MQ UploadProducerId
        /// </summary>
        public static string UploadProducerId
        {
            get
            {
                try
                {
                    // The upload and download producer and consumer ids each have their own key,
                    // so the two directions can be configured apart.
                    return Config.Get("config.server.UpProducerId");
                }
                catch (System.Exception)
                {
                    return "PID_selmelix";
                }
            }
        }


        /// <summary>
        /// MQ DownLoadProducerId
        /// </summary>
        public static string DownloadProducerId
        {
            get
            {
                try
                {
                    return Config.Get("config.server.DownProducerId");
                }
                catch (System.Exception)
                {
                    return "PID_Reformer";
                }
            }
        }

        /// <summary>
        /// MQ UploadConsumerId
        /// </summary>
        public static string UploadConsumerId
        {
            get
            {
                try{
                    return Config.Get("config.server.UpConsumerId");
                }
                catch
                {
                    // The upload consumer id falls back to the same fixed text for every park,
                    // while DownLoadConsumerId below adds ParkId to its fallback.
                    return "CID_Reformer_01";
                }
            }
        }

        /// <summary>
        /// MQ DownLoadConsumerId
        /// </summary>
        public static string DownLoadConsumerId
        {
            get
            {
                try{
                    return Config.Get("config.server.DownConsumerId");
                }
                catch
                {
                    // The fallback follows ParkId: with ParkId 12 it is CID_Reformer_12. ParkId is
                    // read again here, so a failing ParkId lookup puts ParkId's own fallback
                    // number into the id.
                    return "CID_Reformer_"+ParkId;
                }
            }
        }

        /// <summary>
        /// MQ 上传TopicId【topic_park_in_out】
        /// </summary>
        public static string TopicUpLoad
        {
            get
            {
                try
                {
                    return Config.Get("config.server.UpTopic");
                }
                catch
                {
                    return Config.Get("config.server.UpTopic");
                }
            }
        }

        /// <summary>
        /// MQ 下载TopicId【topic_info】
        /// </summary>
        public static string TopicDownLoad
        {
            get
            {
                try
                {
                    return Config.Get("config.server.DownTopic");
                }
                catch
                {
                    return Config.Get("config.server.DownTopic");
                }
            }
        }

        /// <summary>
        /// 标签名：当前停车场标签
        /// </summary>
        public static string Tag
        {
            get
            {
                try{
                    // Falls back to ParkId as text, so ParkId 12 gives the tag 12. Without a Tag
                    // entry, the park's tag therefore equals its id.
                    return Config.Get("config.server.Tag");
                }
                catch
                {
                    return ParkId.ToString();
                }
            }
        }
        /// <summary>
        /// 停车信息费用请求消息Topic
        /// </summary>
        public static string TopicFeeQuery
        {
            get
            {
                try
                {
                    // Its fallback pairs with TopicFeeData's: the pull_ name carries fee queries,
                    // and the push_ name carries the fee data sent back.
                    return Config.Get("config.server.TopicFeeQuery");
                }
                catch (System.Exception)
                {                  
                    return "pull_fee_selmelix";
                }
            }
        }
        /// <summary>
        /// 停车计费信息下发消息Topic
        /// </summary>
        public static string TopicFeeData
        {
            get
            {
                try
                {
                    return Config.Get("config.server.TopicFeeData");
                }
                catch (System.Exception)
                {
                    return "push_fee_selmelix";
                }
            }
        }
        /// <summary>
        /// 停车缴费通知消息Topic
        /// </summary>
        public static string TopicPaidNotify
        {
            get
            {
                try
                {
                    // Paired with TopicPaidResult in the same way: a pull_ name for payment
                    // notices, a push_ name for uploaded payment results.
                    return Config.Get("config.server.TopicPaidNotify");
                }
                catch (System.Exception)
                {
                    return "pull_pass_selmelix";

                }
            }
        }


        /// <summary>
        /// 停车缴费信息上传消息Topic
        /// </summary>
        public static string TopicPaidResult
        {
            get
            {
                try
                {
                    return Config.Get("config.server.TopicPaidResult");
                }
                catch (System.Exception)
                {
                    return "push_pass_selmelix";
                }
            }
        }


        /// <summary>
        /// 通道状态变化同步请求消息Topic
        /// </summary>
        public static string TopicChannelSync
        {
            get
            {
                try
                {
                    // Paired with TopicChannelData by the same pull_ and push_ naming as the fee
                    // and payment topics.
                    return Config.Get("config.server.TopicChannelSync");
                }
                catch (System.Exception)
                {
                    return "pull_channel_selmelix";
                }
            }
        }
        
        /// <summary>
        /// 通道状态变化数据下发消息Topic
        /// </summary>
        public static string TopicChannelData
        {
            get
            {
                try
                {
                    return Config.Get("config.server.TopicChannelData");
                }
                catch (System.Exception)
                {

                    return "push_channel_selmelix";
                }
            }
        }


        public static string OSSBucketDomainName
        {
            get
            {
                try
                {
                    // The object-storage settings use keys with an OSS- prefix. The domain,
                    // endpoint and bucket name fall back to fixed values, and the two image paths
                    // fall back to empty text.
                    return Config.Get("config.server.OSS-BucketDomainName");
                }
                catch (System.Exception)
                {
                    return "https://parking-shimaoiot.oss-cn-shanghai.aliyuncs.com";
                }
            }
        }

        public static string OSSEndPoint
        {
            get
            {
                try
                {
                    return Config.Get("config.server.OSS-EndPoint");
                }
                catch (System.Exception)
                {
                    return "http://oss-cn-shanghai.aliyuncs.com";
                }
            }
        }

        public static string OSSBucketName
        {
            get
            {
                try
                {
                    return Config.Get("config.server.OSS-BucketName");
                }
                catch (System.Exception)
                {
                    return "shimaolf10t";
                }
            }
        }

        /// <summary>
        /// OSS键密钥
        /// </summary>
        public static string OSSAccessKeySecret
        {
            get
            {
                try
                {
                    // Both key settings fall back to fixed values built into the code when the
                    // lookup throws.
                    return Config.Get("config.server.OSS-AccessKeySecret");
                }
                catch (System.Exception)
                {

                    return "<OSS_ACCESS_KEY_SECRET>";
                }
            }
        }


        /// <summary>
        /// OSS密钥
        /// </summary>
        public static string OSSAccessKeyId
        {
            get
            {
                try
                {
                    return Config.Get("config.server.OSS-AccessKeyId");
                }
                catch (System.Exception)
                {

                    return "<OSS_ACCESS_KEY_ID>";
                }
            }
        }

        /// <summary>
        /// OSS默认地址(用于更新图片)
        /// </summary>
        public static string OSSImageParkOutUploadUrl
        {
            get
            {
                try
                {
                    return Config.Get("config.server.OSS-ImageParkOutUploadUrl");
                }
                catch (System.Exception)
                {

                    return "";
                }
            }
        }

        /// <summary>
        /// OSS默认路径（路用于径上传出入场照片）
        /// </summary>
        public static string OSSImageParkInUploadUrl
        {
            get
            {
                try
                {
                    return Config.Get("config.server.OSS-ImageParkInUploadUrl");
                }
                catch (System.Exception)
                {
                    return "";
                }
            }
        }

    }
}
