/*
 * Maps local door-event, plate-class, credential, person and plate-colour values to the codes an
 * external platform expects, and relays encryption, token and upload requests to a separately
 * running proxy over TCP. Each proxy call opens a socket to Util.Config.JavaProxyIP and
 * JavaProxyPort, sends one UTF-8 message made of a class-name prefix, a command name and compact
 * JSON, reads until the reply parses as JSON, then parses it. The public proxy wrappers check the
 * reply's status, return its data.sign and log its message when the status is not true. App
 * credentials come from the shared, lock-guarded AppList cache. Tokens and SM4 keys come from
 * ObverelAccessTokenManager, so upload calls throw unless a token is already available for the
 * app.
 */
using tordenia.os.Pub.Operator;
using tordenia.os.Pub.User;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.Text;

namespace tordenia.os.Custom.Obverel
{
    public class ObverelUtil
    {
        /// <summary>
        /// Credential cache keyed by app id and shared by every caller; the AppList getter reads
        /// and fills it under _lockAppList.
        /// </summary>
        private static Dictionary<string, ObverelAppInfo> _appList = new Dictionary<string, ObverelAppInfo>();
        private static object _lockAppList = new object();
        /// <summary>
        /// Subscribers receive the app dictionary wrapped in AppListCacheUpdateEventArgs.
        /// </summary>
        public static event EventHandler<AppListCacheUpdateEventArgs> AppListCacheUpdated;

        /// <summary>
        /// The lock covers only the fill-and-return step. The object returned is the shared
        /// dictionary itself, not a copy, so later reads such as AppList[appId] run after the lock
        /// has been released.
        /// </summary>
        public static Dictionary<string, ObverelAppInfo> AppList
        {
            get
            {
                lock (_lockAppList)
                {
                    // When nothing is cached, one default-constructed ObverelAppInfo is added under
                    // its own AppID, so the getter never returns an empty dictionary.
                    if (_appList.Count == 0)
                    {
                        var obverelAppInfo = new ObverelAppInfo();
                        // The key is whatever AppID the default constructor sets, so a lookup by
                        // any other id still finds nothing.
                        _appList.Add(obverelAppInfo.AppID, obverelAppInfo);
                    }
                    return _appList;
                }
            }
        }


        /// <summary>
        /// Hash加密
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string Hash(string data)
        {
            // Delegates to Util.SecurityUtil.Md5Hash and uses no state from this class.
            return Util.SecurityUtil.Md5Hash(data);
        }

        /// <summary>
        /// 将通行记录类型值转为智慧钢商规定类型值
        /// </summary>
        /// <param name="doorEventType">通行记录类型值</param>
        /// <returns>智慧钢商规定类型值</returns>
        public static string ConvertDoorEventTypeToObverel(int doorEventType)
        {
            //文档参数2.2.44 GATE_EVENT_TYPE的定义
            var type = "";

            // Several source values share one target. For example, 1, 3, 4, 6, 10 and 255 all give
            // "198913", and 183, 199, 259, 260 and 261 all give "197163". A value with no case,
            // such as 8, matches nothing and returns the initial value of type.
            switch (doorEventType)
            {
                case 1:     //正常刷卡开门
                case 3:     //刷卡出门
                case 4:     //刷卡进门
                case 6:     //持卡超时进门
                case 10:    //图片特征比对通过
                case 255:   //通行成功
                    type = "198913";    //通行成功
                    break;

                case 2:     //密码开门
                    type = "198916";    //用户密码开闸
                    break;

                case 5:     //撤防超时
                case 9:     //撤防警告
                case 13:    //未布防时刷卡出门
                    type = "198657";    //开闸到达设定时延时，未检测到车感时
                    break;

                case 30:    //用户状态禁止远程开门
                    type = "199941";    //远程开闸失败
                    break;

                case 14:    //用户密码错误
                    type = "199942";    //用户密码错误
                    break;

                case 258:   //人脸开门
                    type = "197127";    //人脸开门
                    break;

                case 183:   //远程开门
                case 199:   //远程开门
                    type = "197163";    //远程开门
                    break;

                case 262:   //人脸出门
                    type = "196893";    //人脸出闸
                    break;

                case 87:    //无线遥控器开门
                    type = "197634";    //无线遥控器开闸
                    break;

                case 7:     //门铃开门
                case 39:    //远程按钮开门
                case 103:
                    type = "197635";    //外接按钮开闸
                    break;

                case 23:    //紧急开门
                    type = "197633";    //紧急开闸
                    break;

                case 71:    //二维码/条形码过期自动开门
                    type = "197124";    //二维码/条形码过期自动开门
                    break;

                case 259:   //人脸进门
                case 260:   //人脸进门
                case 261:   //人脸进门
                    type = "197163";    //远程开门
                    break;
            }
            return type;
        }

        /// <summary>
        /// 将车牌属性值转为智慧钢商规定类型值
        /// </summary>
        /// <param name="plateClassType">车牌属性值</param>
        /// <returns>智慧钢商规定类型值</returns>
        public static string ConvertPlateClassToObverel(int plateClassType)
        {
            //文档参数2.2.8 车牌类型VEHICLE_PLATE_CLASS的定义
            var platecClass = "33";

            // Cases 3 and 7 assign the same "33" as the default, so only 1 and 2 change the
            // result. 1 gives "02", 2 gives "01", and any other value, such as 5, stays "33".
            switch (plateClassType)
            {
                case 1://临时车
                    platecClass = "02";
                    break;

                case 2://普通车
                    platecClass = "01";
                    break;

                case 3://子母车
                    platecClass = "33";
                    break;

                case 7://微信时长车
                    platecClass = "33";
                    break;
            }
            return platecClass;
        }

        /// <summary>
        /// 将证件类型值转为智慧钢商规定类型值
        /// </summary>
        /// <param name="credentialType">证件类型值</param>
        /// <returns>智慧钢商规定类型值</returns>
        public static int ConvertCredentialTypeToObverel(int credentialType)
        {
            //文档参数2.2.9 证件类型CREDENTIAL_TYPE的定义
            var type = 990;

            // Case 1001 breaks without assigning, so it returns 990, the same as an unlisted value
            // such as 8.
            switch (credentialType)
            {
                case 2://警察证(卡)
                    type = 111;
                    break;

                case 7://身份证
                    type = 114;
                    break;

                case 13://港、澳、台居民居住证
                    type = 414;
                    break;

                case 1000://车牌
                    type = 116;
                    break;

                case 1001://实时头像对比
                    break;
            }
            return type;
        }

        /// <summary>
        /// 将人员类型转为智慧钢商规定类型值
        /// </summary>
        /// <param name="uploadData">人员数据</param>
        /// <returns>智慧钢商规定类型值</returns>
        public static int ConvertRegistrationTypeToObverel(UserModel uploadData)
        {
            //登记类型 1-系统2-岗亭
            var registrationType = 6;

            // The result is 6 for null input, an empty UserNo, or a UserNo with no operator
            // record. It is 2 only when GetOperatorByUserNo finds a record.
            if (uploadData != null && !string.IsNullOrEmpty(uploadData.UserNo))
            {
                // The service is resolved through Util.ObjectFactory on every call and is not
                // cached here.
                var opService = Util.ObjectFactory.GetService<tordenia.os.Pub.Operator.OperatorService>();
                var opModel = opService.GetOperatorByUserNo(uploadData.UserNo);

                if (opModel != null)//已开户
                {
                    registrationType = 2;//岗亭
                }
            }

            return registrationType;
        }

        /// <summary>
        /// Precondition: uploadData must not be null, because EmployeeType is read without a check.
        /// </summary>
        public static int ConvertPopulationTypeToObverel(UserModel uploadData)
        {
            var p = 990; //实际情况需要另外手工处理

            // The match is exact and case-sensitive on three labels. Any other text, or a null
            // EmployeeType, reaches default and returns 990.
            switch (uploadData.EmployeeType)
            {
                case "本市人员":
                    p = 1;
                    break;

                case "外来人员":
                    p = 2;
                    break;

                case "外籍人员":
                    p = 3;
                    break;

                default:
                    break;
            }
            return p;
        }

        /// <summary>
        /// 将车牌颜色类型转为智慧钢商规定类型值
        /// </summary>
        /// <param name="color">车牌颜色值</param>
        /// <returns>智慧钢商规定类型值</returns>
        public static string GetPlateColorCode(string color)
        {
            // Null, empty and whitespace-only input all give "99" before any colour test runs.
            if (string.IsNullOrWhiteSpace(color))
            {
                return "99";
            }

            // The tests are substring checks in a fixed order: blue, yellow, white, black, green,
            // and the first hit wins. "蓝色" gives "5", and "黄绿" gives "6" because yellow is tested
            // before green.
            if (color.Contains("蓝"))
            {
                return "5";
            }
            else if (color.Contains("黄"))
            {
                return "6";
            }
            else if (color.Contains("白"))
            {
                return "2";
            }
            else if (color.Contains("黑"))
            {
                return "1";
            }
            else if (color.Contains("绿"))
            {
                return "9";
            }

            return "99";
        }

        /// <summary>
        /// 向JAVA代理服务器请求拱墅区智慧安防小区平台加密API接口
        /// </summary>
        /// <param name="data">需要加密的数据</param>
        /// <param name="appInfo">appid和appsecret</param>
        /// <param name="sm4key">请求加密接口需要提供明文密钥；应答解密接口需要提供通信用密钥</param>
        /// <returns>appid,timestamp,nonce,sign</returns>
        public static string Encrypt(string data, ObverelAppInfo appInfo, string sm4key)
        {
            // These two checks throw straight to the caller. appInfo is validated later, inside
            // the private RequestJavaProxy.
            if (string.IsNullOrEmpty(data))
            {
                throw new Exception("加密数据为空");
            }
            if (string.IsNullOrEmpty(sm4key))
            {
                throw new Exception("SM4密钥为空");
            }

            var appId = "";
            var requestDesc = "请求数据加密";

            // The command is "encrypt". url and token keep their empty defaults, so the proxy
            // package carries no url or token field.
            var joResponse = RequestJavaProxy(data, appInfo, "encrypt", requestDesc, sm4key);

            // The status is compared as text with true.ToString(), which is "True". A JSON boolean
            // true renders as "True" and matches, while a JSON string "true" renders as "true" and
            // does not, because the comparison is case-sensitive.
            if (joResponse["status"].ToString() == true.ToString())
            {
                // The value kept is the proxy's data.sign, despite the variable's name. On a false
                // status the method logs and returns the initial value.
                appId = joResponse["data"]["sign"].ToString();
            }
            else
            {
                Util.Logger.GetRoot().Error(string.Format("向JAVA代理服务器发送拱墅区智慧安防小区平台{0}的请求时出现错误:{1}", requestDesc, joResponse["message"]));
            }

            return appId;
        }

        /// <summary>
        /// 向JAVA代理服务器请求拱墅区智慧安防小区平台日志服务加密Token得到加密后数据
        /// </summary>
        /// <param name="appInfo">包含localpublickey，password</param>
        /// <returns>sign</returns>
        public static string EncryptToken(ObverelAppInfo appInfo)
        {
            var token = "";
            var requestDesc = "Token请求加密";

            // Sends empty data with the "encryptToken" command and no SM4 key, so the package
            // holds only the app credentials and an empty data field.
            var joResponse = RequestJavaProxy("", appInfo, "encryptToken", requestDesc);

            if (joResponse["status"].ToString() == true.ToString())
            {
                token = joResponse["data"]["sign"].ToString();
            }
            else
            {
                Util.Logger.GetRoot().Error(string.Format("向JAVA代理服务器发送拱墅区智慧安防小区平台{0}的请求时出现错误:{1}", requestDesc, joResponse["message"]));
            }

            return token;
        }

        /// <summary>
        /// 向JAVA代理服务器请求拱墅区智慧安防小区平台日志服务获取证书
        /// </summary>
        /// <param name="url">请求接口地址，基础URL+/baasqc/security/getKey</param>
        /// <param name="appInfo"></param>
        /// <returns>4个证书</returns>
        public static string RequestToken(string url, ObverelAppInfo appInfo)
        {
            var obverelCert = "";
            var requestDesc = "获取Token";

            // Passing null as sm4key keeps that field out of the package, while url is forwarded
            // for the proxy to call.
            var joResponse = RequestJavaProxy("", appInfo, "requestToken", requestDesc, null, url);

            if (joResponse["status"].ToString() == true.ToString())
            {
                obverelCert = joResponse["data"]["sign"].ToString();
            }
            else
            {
                Util.Logger.GetRoot().Error(string.Format("向JAVA代理服务器发送拱墅区智慧安防小区平台{0}的请求时出现错误:{1}", requestDesc, joResponse["message"]));
            }

            return obverelCert;
        }

        /// <summary>
        /// 向JAVA代理服务器请求拱墅区智慧安防小区平台HTTP-API接口
        /// </summary>
        /// <param name="appId">智慧钢商的appid</param>
        /// <param name="url">请求接口地址，基础URL+接口的URL</param>
        /// <param name="data">加密后的数据</param>
        /// <param name="picFields">photoBase64或者infoPicList或者photoBase64,infoPicList</param>
        /// <returns></returns>
        public static string RequestJavaProxy(string appId, string url, string data, string requestDesc = "车辆轨迹上传", string picFields = null)
        {
            // The AppList indexer throws KeyNotFoundException when appId is not cached. The token
            // is then looked up by the cached entry's AppID.
            var appInfo = AppList[appId];
            var obverelSign = "";
            var accessToken = ObverelAccessTokenManager.GetManager().GetAccessToken(appInfo.AppID);
            // The method throws before any socket is opened when no usable token exists.
            if (accessToken == null || string.IsNullOrEmpty(accessToken.Token))
            {
                throw new Exception("Token无效");
            }

            // The command is always "requestParkInOut", whatever requestDesc says. requestDesc
            // only changes the log text, while the token's SM4 key, the url, the token and
            // picFields all go to the proxy.
            var joResponse = RequestJavaProxy(data, appInfo, "requestParkInOut", requestDesc, accessToken.SM4Key, url, accessToken.Token, picFields);

            if (joResponse["status"].ToString() == true.ToString())
            {
                obverelSign = joResponse["data"]["sign"].ToString();
            }
            else
            {
                Util.Logger.GetRoot().Error(string.Format("向JAVA代理服务器发送拱墅区智慧安防小区平台{0}的请求时出现错误:{1}", requestDesc, joResponse["message"]));
            }

            return obverelSign;
        }

        /// <summary>
        /// 向JAVA代理服务器解密拱墅区智慧安防小区平台HTTP-API接口应答的加密应答Token
        /// </summary>
        /// <param name="appInfo">存储本地自己生成私钥的路径；解密密码</param>
        /// <param name="token">平台返回的加密的Token</param>
        /// <returns>解密后的Json data</returns>
        public static JObject DecryptToken(ObverelAppInfo appInfo, string token)
        {
            var requestDesc = "Token应答解密";
            // The encrypted token travels as the package's data field under the "decryptToken"
            // command.
            var joResponse = RequestJavaProxy(token, appInfo, "decryptToken", requestDesc);

            if (joResponse["status"].ToString() == true.ToString())
            {
                // data.sign is itself JSON text, so it is parsed a second time into the returned
                // object. A false status logs and returns null instead.
                return JObject.Parse(joResponse["data"]["sign"].ToString());
            }
            else
            {
                Util.Logger.GetRoot().Error(string.Format("向JAVA代理服务器发送拱墅区智慧安防小区平台{0}的请求时出现错误:{1}", requestDesc, joResponse["message"]));
            }

            return null;
        }

        /// <summary>
        /// Makes two proxy round trips in order. Encrypt first turns data into a sign using the
        /// token's SM4 key, then RequestJavaProxyHttp posts that sign to posturl together with the
        /// token.
        /// </summary>
        public static string CreatePostHttpResponse(string appId, string posturl, string data, int timeout = 10000)
        {
            var appInfo = AppList[appId];
            var token = ObverelAccessTokenManager.GetManager().GetAccessToken(appId);

            if (token == null || string.IsNullOrEmpty(token.Token))
            {
                throw new Exception("无法获取token");
            }

            var headers = new WebHeaderCollection();
            headers.Add("Token", token.Token);
            var obverelSign = Encrypt(data, appInfo, token.SM4Key);
            return RequestJavaProxyHttp(posturl, obverelSign, token.Token);
        }

        /// <summary>
        /// 拱墅区智慧安防小区平台终端连JAVA代理服务器
        /// </summary>
        /// <param name="data">发送数据包</param>
        /// <param name="appInfo">应用账号信息</param>
        /// <param name="requestName">向代理服务器的请求指令</param>
        /// <param name="requestDesc">请求描述</param>
        /// <param name="sm4key">请求证书密钥</param>
        /// <param name="url">车辆通行时使用，其它接口置为空</param>
        /// <param name="token">请求token密钥</param>
        /// <param name="picFields">图片字段</param>
        /// <returns></returns>
        private static JObject RequestJavaProxy(string data, ObverelAppInfo appInfo, string requestName, string requestDesc, string sm4key = "", string url = "", string token = "", string picFields = null)
        {
            // All eight credential fields must be non-empty. These checks sit before the try, so
            // their exceptions reach the caller instead of being logged and turned into a null
            // result.
            if (appInfo == null)
            {
                throw new Exception("应用账号信息为空");
            }
            if (string.IsNullOrEmpty(appInfo.AppID))
            {
                throw new Exception("appid为空");
            }
            if (string.IsNullOrEmpty(appInfo.AppSecret))
            {
                throw new Exception("appsecret为空");
            }
            if (string.IsNullOrEmpty(appInfo.LocalPassword))
            {
                throw new Exception("开发方本地生成的公私钥时的password参数为空");
            }
            if (string.IsNullOrEmpty(appInfo.LocalPrivateKey))
            {
                throw new Exception("开发方本地自己生成的私钥为空");
            }
            if (string.IsNullOrEmpty(appInfo.LocalPublicKey))
            {
                throw new Exception("开发方本地自己生成的公钥为空");
            }
            if (string.IsNullOrEmpty(appInfo.PublicKey))
            {
                throw new Exception("平台公钥为空");
            }
            if (string.IsNullOrEmpty(appInfo.PublicPassword))
            {
                throw new Exception("平台公钥密码为空");
            }

            // Inside this block any failure is logged and the method returns null, including a bad
            // IP, a refused connection or an unparsable reply.
            try
            {
                //实例化IP对象(将字符串类型的IP地址转换为IPAddress类的对象)
                var ip = IPAddress.Parse(Util.Config.JavaProxyIP);
                //实例化IPEndPoint类的对象.(该类包括：端口号和IP信息.我们首先将要连接的服务器端口和IP传递给IPEndPoint对象，
                //这样IPEndPoint对象包含连接所有需要的信息，然后再将IPEndPoint对象作为参数传递给实现连接的方法。)
                var point = new IPEndPoint(ip, Util.Config.JavaProxyPort);
                //实例化一个Socket对象，实现服务器连接
                var clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                //调用Connet方法连接服务器
                clientSocket.Connect(point);

                // The package shape is {"data":{credentials…, data}}. Optional fields are added
                // only when non-empty, so the proxy sees them absent rather than blank.
                var joSendPackage = new JObject();
                var joSendPackageData = new JObject();
                joSendPackageData["appid"] = appInfo.AppID;
                joSendPackageData["appsecret"] = appInfo.AppSecret;
                joSendPackageData["localPassword"] = appInfo.LocalPassword;
                joSendPackageData["localPrivateKey"] = appInfo.LocalPrivateKey;
                joSendPackageData["localPublicKey"] = appInfo.LocalPublicKey;
                joSendPackageData["publicKey"] = appInfo.PublicKey;
                joSendPackageData["publicPassword"] = appInfo.PublicPassword;
                if (!string.IsNullOrEmpty(sm4key))
                {
                    joSendPackageData["sm4key"] = sm4key;
                }
                if (!string.IsNullOrEmpty(url))
                {
                    joSendPackageData["url"] = url;
                }
                if (!string.IsNullOrEmpty(token))
                {
                    joSendPackageData["token"] = token;
                }
                if (!string.IsNullOrEmpty(picFields))
                {
                    joSendPackageData["picFields"] = picFields;
                }
                // data is always present, even when it is the empty string passed by EncryptToken
                // and RequestToken.
                joSendPackageData["data"] = data;
                joSendPackage["data"] = joSendPackageData;

                // The wire format is prefix, "|", command, ":" and single-line JSON. No length
                // prefix or terminator is added, and ReceiveReply relies on the reply parsing as
                // JSON.
                var strSendData = string.Format("cn.tordenia.javaproxy.obverel.ObverelProxy|{0}:{1}", requestName, joSendPackage.ToString(Newtonsoft.Json.Formatting.None));

                // The log copy replaces six secret fields with asterisks. appid, the two public
                // keys, url, picFields and data are logged as sent.
                var strLogData = string.Format("cn.tordenia.javaproxy.obverel.ObverelProxy|{0}:{1}", requestName, MaskSecrets(joSendPackage, "appsecret", "localPassword", "localPrivateKey", "publicPassword", "sm4key", "token").ToString(Newtonsoft.Json.Formatting.None));

                Util.Logger.GetRoot().Info(string.Format("正在向JAVA代理服务器发送拱墅区智慧安防小区平台{0}的请求: {1}", requestDesc, strLogData));

                var sendData = Encoding.UTF8.GetBytes(strSendData);

                //调用Send方法，将消息发送至服务器
                clientSocket.Send(sendData);

                // The reply is read in chunks of up to 4096 bytes until it forms complete JSON or
                // the proxy closes the connection.
                var recvData = new Byte[4096];

                var strRecvData = ReceiveReply(clientSocket, recvData);

                Util.Logger.GetRoot().Info(string.Format("从JAVA代理服务器获取拱墅区智慧安防小区平台{0}的应答: {1}", requestDesc, strRecvData));

                clientSocket.Close();

                // If the reply stopped because the connection closed before the JSON was complete,
                // this parse throws and the catch returns null.
                return JObject.Parse(strRecvData);
            }
            catch (Exception e)
            {
                Util.Logger.GetRoot().Error(string.Format("向JAVA代理服务器发送拱墅区智慧安防小区平台{0}的请求时出现错误。", requestDesc), e);
            }

            return null;
        }

        /// <summary>
        /// Sends the "initHttp" command with the picture path and website from Util.Config and the
        /// PFX path and password from ObverelConfig. No app credentials or AppList entry are
        /// involved. Sending, receiving, parsing and returning null on error all follow the private
        /// RequestJavaProxy.
        /// </summary>
        public static JObject RequestJavaProxyInit()
        {
            var requestName = "initHttp";
            var requestDesc = "初始化Http请求";

            try
            {
                var ip = IPAddress.Parse(Util.Config.JavaProxyIP);
                var point = new IPEndPoint(ip, Util.Config.JavaProxyPort);
                var clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                clientSocket.Connect(point);

                var joSendPackage = new JObject();
                var joSendPackageData = new JObject();

                joSendPackageData["fileServicePicturePath"] = Util.Config.Get("fileservice.picture.path");
                joSendPackageData["fileServicePictureWebsite"] = Util.Config.Get("fileservice.picture.website");
                joSendPackageData["pfxFile"] = ObverelConfig.PfxPath;
                joSendPackageData["pfxPassword"] = ObverelConfig.PfxPassword;
                joSendPackage["data"] = joSendPackageData;

                var strSendData = string.Format("cn.tordenia.javaproxy.obverel.ObverelProxy|{0}:{1}", requestName, joSendPackage.ToString(Newtonsoft.Json.Formatting.None));

                // pfxPassword is the only field masked here.
                var strLogData = string.Format("cn.tordenia.javaproxy.obverel.ObverelProxy|{0}:{1}", requestName, MaskSecrets(joSendPackage, "pfxPassword").ToString(Newtonsoft.Json.Formatting.None));

                Util.Logger.GetRoot().Info(string.Format("正在向JAVA代理服务器发送拱墅区智慧安防小区平台{0}的请求: {1}", requestDesc, strLogData));

                var sendData = Encoding.UTF8.GetBytes(strSendData);

                //调用Send方法，将消息发送至服务器
                clientSocket.Send(sendData);

                var recvData = new Byte[4096];

                var strRecvData = ReceiveReply(clientSocket, recvData);

                Util.Logger.GetRoot().Info(string.Format("从JAVA代理服务器获取拱墅区智慧安防小区平台{0}的应答: {1}", requestDesc, strRecvData));

                clientSocket.Close();

                return JObject.Parse(strRecvData);
            }
            catch (Exception e)
            {
                Util.Logger.GetRoot().Error(string.Format("向JAVA代理服务器发送拱墅区智慧安防小区平台{0}的请求时出现错误。", requestDesc), e);
            }

            return null;
        }

        /// <summary>
        /// 复制数据包并隐藏敏感字段，用于日志输出
        /// </summary>
        private static JObject MaskSecrets(JObject package, params string[] keys)
        {
            // The deep copy keeps masking from changing the package that is actually sent. Only
            // keys already present under data are replaced, so an omitted sm4key never shows up as
            // "******".
            var joLogPackage = (JObject)package.DeepClone();
            var joLogData = joLogPackage["data"] as JObject;
            // When data is missing or is not an object, the copy is returned unmasked.
            if (joLogData != null)
            {
                foreach (var key in keys)
                {
                    if (joLogData[key] != null)
                    {
                        joLogData[key] = "******";
                    }
                }
            }
            return joLogPackage;
        }

        /// <summary>
        /// 读取代理服务器应答，直到构成完整JSON或连接关闭
        /// </summary>
        private static string ReceiveReply(Socket clientSocket, byte[] recvData)
        {
            // All bytes build up in a MemoryStream, and the whole buffer is decoded again after
            // each chunk. A multi-byte UTF-8 character split across two reads therefore decodes
            // correctly once both halves have arrived.
            var received = new MemoryStream();
            while (true)
            {
                // Receive blocks and returns 0 once the peer closes. For example, a 6000-byte
                // reply read as 4096 and then 1904 bytes fails the first parse attempt and passes
                // the second.
                var iBytesReceived = clientSocket.Receive(recvData, recvData.Length, 0);
                if (iBytesReceived == 0)
                {
                    break;
                }
                received.Write(recvData, 0, iBytesReceived);
                var text = Encoding.UTF8.GetString(received.ToArray());
                try
                {
                    // A parse that throws JsonReaderException means the text is not a complete
                    // object yet. Other exception types leave this method and the loop.
                    JObject.Parse(text);
                    return text;
                }
                catch (Newtonsoft.Json.JsonReaderException)
                {
                }
            }
            // Reached only when the proxy closes first. Whatever arrived is returned even if it is
            // not valid JSON, and the callers' JObject.Parse then throws.
            return Encoding.UTF8.GetString(received.ToArray());
        }

        /// <summary>
        /// Sends the "requestHttp" command with the target url, the already-encrypted data and an
        /// optional token. This method has no try/catch and no logging, so connect errors, parse
        /// errors and a false status all throw to the caller.
        /// </summary>
        private static string RequestJavaProxyHttp(string url, string data, string token = null)
        {
            var requestName = "requestHttp";
            var requestDesc = "获取token";

            //实例化IP对象(将字符串类型的IP地址转换为IPAddress类的对象)
            var ip = IPAddress.Parse(Util.Config.JavaProxyIP);
            //实例化IPEndPoint类的对象.(该类包括：端口号和IP信息.我们首先将要连接的服务器端口和IP传递给IPEndPoint对象，
            //这样IPEndPoint对象包含连接所有需要的信息，然后再将IPEndPoint对象作为参数传递给实现连接的方法。)
            var point = new IPEndPoint(ip, Util.Config.JavaProxyPort);
            //实例化一个Socket对象，实现服务器连接
            var clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            //调用Connet方法连接服务器
            clientSocket.Connect(point);

            var joSendPackage = new JObject();
            var joSendPackageData = new JObject();
            joSendPackageData["url"] = url;
            joSendPackageData["data"] = data;
            // The check is against null only, so an empty-string token is still sent, unlike the
            // IsNullOrEmpty filters in the private RequestJavaProxy.
            if (token != null)
            {
                joSendPackageData["token"] = token;
            }
            joSendPackage["data"] = joSendPackageData;

            var strSendData = string.Format("cn.tordenia.javaproxy.obverel.ObverelProxy|{0}:{1}", requestName, joSendPackage.ToString(Newtonsoft.Json.Formatting.None));

            var sendData = Encoding.UTF8.GetBytes(strSendData);

            //调用Send方法，将消息发送至服务器
            clientSocket.Send(sendData);

            var recvData = new Byte[4096];

            var strRecvData = ReceiveReply(clientSocket, recvData);

            clientSocket.Close();

            var joResponse = JObject.Parse(strRecvData);

            if (joResponse["status"].ToString() == true.ToString())
            {
                return joResponse["data"]["sign"].ToString();
            }
            else
            {
                // The proxy's message becomes the exception text seen by CreatePostHttpResponse's
                // caller.
                throw new Exception(joResponse["message"].ToString());
            }
        }
    }

    /// <summary>
    /// Wraps the dictionary reference it is given without copying it. The private setter fixes the
    /// reference at construction.
    /// </summary>
    public class AppListCacheUpdateEventArgs : EventArgs
    {
        private Dictionary<string, ObverelAppInfo> _appList;

        public Dictionary<string, ObverelAppInfo> AppList
        {
            get { return _appList; }
            private set { _appList = value; }
        }

        public AppListCacheUpdateEventArgs(Dictionary<string, ObverelAppInfo> appList)
        {
            AppList = appList;
        }
    }
}
