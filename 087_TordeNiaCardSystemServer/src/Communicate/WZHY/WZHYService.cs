using TordeNia.Common;
using TordeNia.Common.Log;
using Newtonsoft.Json.Linq;
using System;
using System.Text.RegularExpressions;

namespace TordeNia.CardSystem.Server.Communicate.WZHY
{
    /// <summary>
    /// 识别设备通信接口实现类
    /// </summary>
    public class WZHYService : IWZHYService
    {
        /// <summary>
        /// 隐藏日志内容中的密码
        /// </summary>
        /// <param name="json">请求数据</param>
        /// <returns></returns>
        private static string HidePassword(string json)
        {
            // Regex.Replace throws on a null input, so null and empty strings are returned
            // unchanged and logged as they are.
            if (string.IsNullOrEmpty(json))
            {
                return json;
            }

            // Matches a "password" key in any letter case, with optional whitespace around the
            // colon, followed by a quoted string value. The value is any run of characters other
            // than a quote or backslash, or a backslash escape, so an escaped quote does not end
            // the match early. Group 1 keeps the key and colon and the value becomes "***", so
            // {"password":"a\"b"} becomes {"password":"***"}. Every such pair is replaced, at any
            // nesting depth, while a number, null or other non-string value is left as it is.
            return Regex.Replace(json, "(\"password\"\\s*:\\s*)\"(?:[^\"\\\\]|\\\\.)*\"", "$1\"***\"", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 登录设备
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pwd">登录密码</param>
        /// <returns></returns>
        public virtual WZHYResult DeviceLogin(string ip, string pwd)
        {
            if (string.IsNullOrEmpty(ip) || string.IsNullOrWhiteSpace(pwd))
            {
                // Thrown before any logging or network call, so nothing is sent or logged for
                // rejected input.
                throw new Exception("IP或登录密码为空");
            }

            // ip is inserted verbatim, so whatever host or host:port text the caller passes
            // becomes the authority of a plain http URL.
            string url = string.Format("http://{0}/deviceLogin", ip);
            JObject jo = new JObject();
            // A single-key object; with Formatting.None it serializes to one line such as
            // {"password":"abc"}, which HidePassword logs as {"password":"***"}.
            jo["password"] = pwd;

            string jsonStr = jo.ToString(Newtonsoft.Json.Formatting.None);

            // Only the masked copy goes to the log; the unmasked jsonStr is what is posted.
            // Logging comes first, so an entry exists even when the post then fails.
            Logger.Info(string.Format("正在登录设备:{0}\r\n{1}", url, HidePassword(jsonStr)));

            // Every method in this class calls the helper with the same named arguments and the
            // same timeout value of 10000; this method itself only checks the returned response
            // for null.
            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                // This throw is outside the try block below, so its message reaches the caller
                // directly instead of being wrapped as a parse failure.
                throw new Exception("服务器未应答");
            }

            // Reading the body, logging it and deserializing share one try, so a read error, a
            // logging error and malformed JSON all surface as the same wrapped exception.
            try
            {
                var responseStr = HttpHelper.GetResponseString(response);

                // The reply is logged in full and unmasked before parsing, so the raw text stays
                // available when deserialization fails.
                Logger.Info("登录设备返回数据：\r\n" + responseStr);
                // The parsed WZHYResult is returned without looking at anything it contains; the
                // caller decides whether the device accepted the request.
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                // The original exception is kept as InnerException, so the real cause stays
                // reachable behind this fixed message.
                throw new Exception("无法解析设备登录的结果", ex);
            }
        }

        /// <summary>
        /// 获取设备参数
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pwd">登录密码</param>
        /// <returns></returns>
        public virtual WZHYResult GetDeviceParameter(string ip, string pwd)
        {
            // Same validation as DeviceLogin: empty ip or blank pwd throws before any request.
            if (string.IsNullOrEmpty(ip) || string.IsNullOrWhiteSpace(pwd))
            {
                throw new Exception("IP或登录密码为空");
            }

            // Apart from the endpoint name and the log and error texts, this request is built,
            // sent and parsed exactly like DeviceLogin.
            string url = string.Format("http://{0}/getDeviceParameter", ip);
            JObject jo = new JObject();
            jo["password"] = pwd;

            string jsonStr = jo.ToString(Newtonsoft.Json.Formatting.None);

            Logger.Info(string.Format("正在获取设备参数:{0}\r\n{1}", url, HidePassword(jsonStr)));

            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                throw new Exception("服务器未应答");
            }

            try
            {
                var responseStr = HttpHelper.GetResponseString(response);

                Logger.Info("获取设备参数返回数据：\r\n" + responseStr);
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                throw new Exception("无法解析获取设备参数的结果", ex);
            }
        }

        /// <summary>
        /// 设置设备参数
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pwd">登录密码</param>
        /// <param name="deviceParameter">设备参数</param>
        /// <returns></returns>
        public virtual WZHYResult SetDeviceParameter(string ip, string pwd, WZHYDeviceParameter deviceParameter)
        {
            // Only ip and pwd are checked; the parameter object itself is not validated here.
            if (string.IsNullOrEmpty(ip) || string.IsNullOrWhiteSpace(pwd))
            {
                throw new Exception("IP或登录密码为空");
            }

            string url = string.Format("http://{0}/setDeviceParameter", ip);
            // Here the body is a typed wrapper rather than a JObject: Password carries pwd and
            // Data carries the caller's parameters. The JSON key names depend on how JsonUtil
            // serializes WZHYSetDeviceParameter.
            WZHYSetDeviceParameter data = new WZHYSetDeviceParameter();
            data.Password = pwd;
            data.Data = new WZHYDeviceParameter();
            // Data ends up pointing at the caller's object, so a null deviceParameter is not
            // rejected here and is passed to serialization as null.
            data.Data = deviceParameter;

            string jsonStr = JsonUtil.JsonSerializeWithFormat(data);

            // HidePassword masks the value only if JsonUtil writes Password under a key spelled
            // password in some letter case, which the IgnoreCase option then matches.
            Logger.Info(string.Format("正在设置设备参数:{0}\r\n{1}", url, HidePassword(jsonStr)));

            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                throw new Exception("服务器未应答");
            }

            try
            {
                // From here on, error handling follows DeviceLogin: any failure while reading or
                // parsing is wrapped with a setting-specific message.
                var responseStr = HttpHelper.GetResponseString(response);

                Logger.Info("设置设备参数返回数据：\r\n" + responseStr);
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                throw new Exception("无法解析设置设备参数的结果", ex);
            }
        }

        /// <summary>
        /// 设置设备重启
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pwd">登录密码</param>
        /// <param name="deviceReboot">设备重启参数</param>
        /// <returns></returns>
        public virtual WZHYResult SetDeviceReboot(string ip, string pwd, WZHYDeviceReboot deviceReboot)
        {
            // Same guard as the other password-based calls; the reboot settings object is not
            // checked.
            if (string.IsNullOrEmpty(ip) || string.IsNullOrWhiteSpace(pwd))
            {
                throw new Exception("IP或登录密码为空");
            }

            string url = string.Format("http://{0}/setDeviceReboot", ip);
            // Built like SetDeviceParameter: a wrapper with Password and a Data property holding
            // the caller's WZHYDeviceReboot.
            WZHYSetDeviceReboot data = new WZHYSetDeviceReboot();
            data.Password = pwd;
            data.Data = new WZHYDeviceReboot();
            data.Data = deviceReboot;

            // Serialized with JsonSerializeWithFormat, the same helper SetDeviceParameter uses.
            string jsonStr = JsonUtil.JsonSerializeWithFormat(data);

            Logger.Info(string.Format("正在设备重启参数:{0}\r\n{1}", url, HidePassword(jsonStr)));

            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                throw new Exception("服务器未应答");
            }

            try
            {
                var responseStr = HttpHelper.GetResponseString(response);

                Logger.Info("设备重启返回数据：\r\n" + responseStr);
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                throw new Exception("无法解析设备重启的结果", ex);
            }
        }

        /// <summary>
        /// 设备控制开闸
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pwd">登录密码</param>
        /// <returns></returns>
        public virtual WZHYResult SetDeviceRemoteOpen(string ip, string pwd)
        {
            // The only input this call needs is the device address and password.
            if (string.IsNullOrEmpty(ip) || string.IsNullOrWhiteSpace(pwd))
            {
                throw new Exception("IP或登录密码为空");
            }

            // The command is expressed by the endpoint name alone, and the body carries only the
            // password. Two calls post two requests; nothing in this method suppresses repeats.
            string url = string.Format("http://{0}/setDeviceRemoteOpen", ip);
            JObject jo = new JObject();
            jo["password"] = pwd;

            string jsonStr = jo.ToString(Newtonsoft.Json.Formatting.None);

            Logger.Info(string.Format("正在设备控制开闸参数:{0}\r\n{1}", url, HidePassword(jsonStr)));

            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                throw new Exception("服务器未应答");
            }

            try
            {
                var responseStr = HttpHelper.GetResponseString(response);

                Logger.Info("设备控制开闸返回数据：\r\n" + responseStr);
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                throw new Exception("无法解析设备控制开闸的结果", ex);
            }
        }

        /// <summary>
        /// 获取相机当前图片
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pwd">登录密码</param>
        /// <returns></returns>
        public virtual WZHYResult GetDeviceSnapPicture(string ip, string pwd)
        {
            // Same password-only flow as DeviceLogin, aimed at the snapshot endpoint.
            if (string.IsNullOrEmpty(ip) || string.IsNullOrWhiteSpace(pwd))
            {
                throw new Exception("IP或登录密码为空");
            }

            // Only the password is sent. Whatever the device replies, including any image content,
            // is logged in full by the Logger.Info call below before parsing.
            string url = string.Format("http://{0}/getDeviceSnapPicture", ip);
            JObject jo = new JObject();
            jo["password"] = pwd;
            string jsonStr = jo.ToString(Newtonsoft.Json.Formatting.None);

            Logger.Info(string.Format("正在获取相机当前图片参数:{0}\r\n{1}", url, HidePassword(jsonStr)));

            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                throw new Exception("服务器未应答");
            }

            try
            {
                var responseStr = HttpHelper.GetResponseString(response);

                Logger.Info("获取相机当前图片返回数据：\r\n" + responseStr);
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                throw new Exception("无法解析获取相机当前图片的结果", ex);
            }
        }

        /// <summary>
        /// 获取相机当前人脸照片
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pwd">登录密码</param>
        /// <returns></returns>
        public virtual WZHYResult GetDeviceSnapFace(string ip, string pwd)
        {
            // Same password-only flow as GetDeviceSnapPicture, aimed at the face snapshot
            // endpoint.
            if (string.IsNullOrEmpty(ip) || string.IsNullOrWhiteSpace(pwd))
            {
                throw new Exception("IP或登录密码为空");
            }

            // Same body shape and error handling as GetDeviceSnapPicture; only the endpoint and
            // the messages differ.
            string url = string.Format("http://{0}/getDeviceSnapFace", ip);
            JObject jo = new JObject();
            jo["password"] = pwd;
            string jsonStr = jo.ToString(Newtonsoft.Json.Formatting.None);

            Logger.Info(string.Format("正在获取相机当前人脸照片参数:{0}\r\n{1}", url, HidePassword(jsonStr)));

            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                throw new Exception("服务器未应答");
            }

            try
            {
                var responseStr = HttpHelper.GetResponseString(response);

                Logger.Info("获取相机当前人脸照片返回数据：\r\n" + responseStr);
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                throw new Exception("无法解析获取相机当前人脸照片的结果", ex);
            }
        }

        /// <summary>
        /// 设置设备的网络地址
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pwd">登录密码</param>
        /// <param name="network">网络参数</param>
        /// <returns></returns>
        public virtual WZHYResult SetDeviceNetwork(string ip, string pwd, WZHYDeviceNetwork network)
        {
            // The network settings object is not validated here; only ip and pwd are checked.
            if (string.IsNullOrEmpty(ip) || string.IsNullOrWhiteSpace(pwd))
            {
                throw new Exception("IP或登录密码为空");
            }

            // The class stores no device address, so after a network change later calls simply use
            // whatever ip the caller passes.
            string url = string.Format("http://{0}/setDeviceNetwork", ip);
            WZHYSetDeviceNetwork data = new WZHYSetDeviceNetwork();
            data.Password = pwd;
            data.Data = new WZHYDeviceNetwork();
            data.Data = network;

            // Unlike SetDeviceParameter and SetDeviceReboot, this wrapper goes through
            // JsonSerializeNoFormat. The HidePassword pattern tolerates whitespace around the
            // colon, so masking works with either helper's layout.
            string jsonStr = JsonUtil.JsonSerializeNoFormat(data);

            Logger.Info(string.Format("正在设置设备的网络地址参数:{0}\r\n{1}", url, HidePassword(jsonStr)));

            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                throw new Exception("服务器未应答");
            }

            try
            {
                var responseStr = HttpHelper.GetResponseString(response);

                Logger.Info("设置设备的网络地址返回数据：\r\n" + responseStr);
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                throw new Exception("无法解析设置设备的网络地址的结果", ex);
            }
        }

        /// <summary>
        /// 获取设备时间
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pwd">登录密码</param>
        /// <returns></returns>
        public virtual WZHYResult GetDeviceTime(string ip, string pwd)
        {
            // Same guard as the other password-only calls.
            if (string.IsNullOrEmpty(ip) || string.IsNullOrWhiteSpace(pwd))
            {
                throw new Exception("IP或登录密码为空");
            }

            // A one-key password body, built exactly as in DeviceLogin.
            string url = string.Format("http://{0}/getDeviceTime", ip);
            JObject jo = new JObject();
            jo["password"] = pwd;
            string jsonStr = jo.ToString(Newtonsoft.Json.Formatting.None);

            Logger.Info(string.Format("正在获取获取设备时间参数:{0}\r\n{1}", url, HidePassword(jsonStr)));

            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                throw new Exception("服务器未应答");
            }

            try
            {
                var responseStr = HttpHelper.GetResponseString(response);

                Logger.Info("获取设备时间返回数据：\r\n" + responseStr);
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                throw new Exception("无法解析获取设备时间的结果", ex);
            }
        }

        /// <summary>
        /// 设置设备时间
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pwd">登录密码</param>
        /// <param name="time">设置时间</param>
        /// <returns></returns>
        public virtual WZHYResult SetDeviceTime(string ip, string pwd, WZHYTime time)
        {
            // Only ip and pwd are checked; the time value is not.
            if (string.IsNullOrEmpty(ip) || string.IsNullOrWhiteSpace(pwd))
            {
                throw new Exception("IP或登录密码为空");
            }

            string url = string.Format("http://{0}/setDeviceTime", ip);
            // The WZHYTime value goes into Data as given, with no null or range check made on it
            // here.
            WZHYSetDeviceTime data = new WZHYSetDeviceTime();
            data.Password = pwd;
            data.Data = new WZHYTime();
            data.Data = time;

            // Serialized with JsonSerializeNoFormat, the same helper SetDeviceNetwork uses.
            string jsonStr = JsonUtil.JsonSerializeNoFormat(data);

            Logger.Info(string.Format("正在设置设备时间参数:{0}\r\n{1}", url, HidePassword(jsonStr)));

            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                throw new Exception("服务器未应答");
            }

            try
            {
                var responseStr = HttpHelper.GetResponseString(response);

                Logger.Info("设置设备时间返回数据：\r\n" + responseStr);
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                throw new Exception("无法解析设置设备时间的结果", ex);
            }
        }

        /// <summary>
        /// 获取设备当前卡号
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pwd">登录密码</param>
        /// <returns></returns>
        public virtual WZHYResult GetDeviceIcidNumber(string ip, string pwd)
        {
            // Same guard as the other password-only calls.
            if (string.IsNullOrEmpty(ip) || string.IsNullOrWhiteSpace(pwd))
            {
                throw new Exception("IP或登录密码为空");
            }

            // A password-only request like DeviceLogin, sent to the card-number endpoint.
            string url = string.Format("http://{0}/getDeviceIcidNumber", ip);
            JObject jo = new JObject();
            jo["password"] = pwd;
            string jsonStr = jo.ToString(Newtonsoft.Json.Formatting.None);

            Logger.Info(string.Format("正在获取设备当前卡号参数:{0}\r\n{1}", url, HidePassword(jsonStr)));

            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                throw new Exception("服务器未应答");
            }

            try
            {
                var responseStr = HttpHelper.GetResponseString(response);

                Logger.Info("获取设备当前卡号返回数据：\r\n" + responseStr);
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                throw new Exception("无法解析获取设备当前卡号的结果", ex);
            }
        }

        /// <summary>
        /// 恢复设备所有参数配置
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pwd">登录密码</param>
        /// <returns></returns>
        public virtual WZHYResult RestoreDeviceDefaultParameter(string ip, string pwd)
        {
            // Same guard as the other password-only calls.
            if (string.IsNullOrEmpty(ip) || string.IsNullOrWhiteSpace(pwd))
            {
                throw new Exception("IP或登录密码为空");
            }

            // Only the password is sent and there is no confirmation step in this method, so one
            // successful call posts the restore request.
            string url = string.Format("http://{0}/restoreDeviceDefaultParameter", ip);
            JObject jo = new JObject();
            jo["password"] = pwd;
            string jsonStr = jo.ToString(Newtonsoft.Json.Formatting.None);

            Logger.Info(string.Format("正在恢复设备所有参数配置参数:{0}\r\n{1}", url, HidePassword(jsonStr)));

            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                throw new Exception("服务器未应答");
            }

            try
            {
                var responseStr = HttpHelper.GetResponseString(response);

                Logger.Info("恢复设备所有参数配置返回数据：\r\n" + responseStr);
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                throw new Exception("无法解析恢复设备所有参数配置的结果", ex);
            }
        }

        /// <summary>
        /// 添加名单
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="whiteList">名单</param>
        /// <returns></returns>
        public virtual WZHYResult AddDeviceWhiteList(string ip, WZHYDeviceWhiteList whiteList)
        {
            // Only ip is checked. This method takes no password argument, so any credential must
            // already be inside whiteList, and a null whiteList is not rejected here.
            if (string.IsNullOrEmpty(ip))
            {
                throw new Exception("IP为空");
            }

            string url = string.Format("http://{0}/addDeviceWhiteList", ip);
            // The caller's object is the whole body, with no wrapper added. A string field named
            // password in any letter case is masked wherever it occurs in that JSON, nested ones
            // included.
            string jsonStr = JsonUtil.JsonSerializeWithFormat<WZHYDeviceWhiteList>(whiteList);

            Logger.Info(string.Format("正在添加名单参数:{0}\r\n{1}", url, HidePassword(jsonStr)));

            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                throw new Exception("服务器未应答");
            }

            try
            {
                var responseStr = HttpHelper.GetResponseString(response);

                // The full reply is logged; as with every method here, it is not masked.
                Logger.Info("添加名单返回数据：\r\n" + responseStr);
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                throw new Exception("无法解析添加名单的结果", ex);
            }
        }

        /// <summary>
        /// 删除名单
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pwd">登录密码</param>
        /// <param name="deleteDeviceWhiteList">名单</param>
        /// <returns></returns>
        public virtual WZHYResult DeleteDeviceWhiteList(string ip, string pwd, WZHYDelete deleteDeviceWhiteList)
        {
            // Both ip and pwd must pass the usual check before anything is sent.
            if (string.IsNullOrEmpty(ip) || string.IsNullOrWhiteSpace(pwd))
            {
                throw new Exception("IP或登录密码为空");
            }

            string url = string.Format("http://{0}/deleteDeviceWhiteList", ip);
            // The serialized deleteDeviceWhiteList object forms the whole body, so the device
            // receives exactly what the caller put into it.
            string jsonStr = JsonUtil.JsonSerializeWithFormat(deleteDeviceWhiteList);

            Logger.Info(string.Format("正在删除名单参数:{0}\r\n{1}", url, HidePassword(jsonStr)));

            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                throw new Exception("服务器未应答");
            }

            try
            {
                var responseStr = HttpHelper.GetResponseString(response);

                Logger.Info("删除名单返回数据：\r\n" + responseStr);
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                throw new Exception("无法解析删除名单的结果", ex);
            }
        }

        /// <summary>
        /// 删除所有白名单
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pwd">登录密码</param>
        /// <returns></returns>
        public virtual WZHYResult DeleteDeviceAllWhiteList(string ip, string pwd)
        {
            // Same guard as the other password-only calls.
            if (string.IsNullOrEmpty(ip) || string.IsNullOrWhiteSpace(pwd))
            {
                throw new Exception("IP或登录密码为空");
            }

            // Unlike DeleteDeviceWhiteList, no selection object is sent; the body holds only the
            // password.
            string url = string.Format("http://{0}/deleteDeviceAllWhiteList", ip);
            JObject jo = new JObject();
            jo["password"] = pwd;
            string jsonStr = jo.ToString(Newtonsoft.Json.Formatting.None);

            Logger.Info(string.Format("正在删除所有白名单参数:{0}\r\n{1}", url, HidePassword(jsonStr)));

            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                throw new Exception("服务器未应答");
            }

            try
            {
                var responseStr = HttpHelper.GetResponseString(response);

                Logger.Info("删除所有白名单返回数据：\r\n" + responseStr);
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                throw new Exception("无法解析删除所有白名单的结果", ex);
            }
        }

        /// <summary>
        /// 获取名单列表
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pwd">登录密码</param>
        /// <returns></returns>
        public virtual WZHYResult GetAllDeviceIdWhiteList(string ip, string pwd)
        {
            // Same guard as the other password-only calls.
            if (string.IsNullOrEmpty(ip) || string.IsNullOrWhiteSpace(pwd))
            {
                throw new Exception("IP或登录密码为空");
            }

            // A password-only request; the list comes back as a WZHYResult for the caller to read.
            string url = string.Format("http://{0}/getAllDeviceIdWhiteList", ip);
            JObject jo = new JObject();
            jo["password"] = pwd;
            string jsonStr = jo.ToString(Newtonsoft.Json.Formatting.None);

            Logger.Info(string.Format("正在获取名单列表参数:{0}\r\n{1}", url, HidePassword(jsonStr)));

            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                throw new Exception("服务器未应答");
            }

            try
            {
                var responseStr = HttpHelper.GetResponseString(response);

                // The whole reply is logged before parsing, so the size of the log entry grows
                // with the returned list.
                Logger.Info("获取名单列表返回数据：\r\n" + responseStr);
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                throw new Exception("无法解析获取名单列表的结果", ex);
            }
        }

        /// <summary>
        /// 验证图片质量
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pwd">登录密码</param> /// <param name="picture">照片</param>
        /// <returns></returns>
        public virtual WZHYResult CheckFacePicture(string ip, string pwd, WZHYCheckFacePicture picture)
        {
            // Same guard as the other password-based calls; the picture argument is not checked.
            if (string.IsNullOrEmpty(ip) || string.IsNullOrWhiteSpace(pwd))
            {
                throw new Exception("IP或登录密码为空");
            }

            string url = string.Format("http://{0}/checkFacePicture", ip);
            // The wrapper's Data property holds the single WZHYCheckFacePicture that the caller
            // passed.
            WZHYCheckFacePictures data = new WZHYCheckFacePictures();
            data.Password = pwd;
            data.Data = new WZHYCheckFacePicture();
            data.Data = picture;

            // Serialized with JsonSerializeNoFormat, like SetDeviceNetwork and SetDeviceTime.
            string jsonStr = JsonUtil.JsonSerializeNoFormat(data);

            // Whatever the picture object serializes to is written to the log in full;
            // HidePassword only masks the password value.
            Logger.Info(string.Format("正在验证图片质量参数:{0}\r\n{1}", url, HidePassword(jsonStr)));

            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                throw new Exception("服务器未应答");
            }

            try
            {
                var responseStr = HttpHelper.GetResponseString(response);

                Logger.Info("验证图片质量返回数据：\r\n" + responseStr);
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                throw new Exception("无法解析验证图片质量的结果", ex);
            }
        }

        /// <summary>
        /// 获取名单详情
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pwd">登录密码</param>
        /// <param name="whiteListDetailByIdNumData">查询数据</param>
        /// <returns></returns>
        public virtual WZHYResult GetDeviceWhiteListDetailByIdNum(string ip, string pwd, WZHYDeviceWhiteListDetailByIdNumData whiteListDetailByIdNumData)
        {
            // Same guard as the other password-based calls; the query object is not checked.
            if (string.IsNullOrEmpty(ip) || string.IsNullOrWhiteSpace(pwd))
            {
                throw new Exception("IP或登录密码为空");
            }

            string url = string.Format("http://{0}/getDeviceWhiteListDetailByIdNum", ip);
            // Same wrapper pattern as SetDeviceTime: Password plus a Data property holding the
            // caller's query.
            WZHYDeviceWhiteListDetailByIdNum data = new WZHYDeviceWhiteListDetailByIdNum();
            data.Password = pwd;
            data.Data = new WZHYDeviceWhiteListDetailByIdNumData();
            data.Data = whiteListDetailByIdNumData;

            // Serialized with JsonSerializeNoFormat before logging and posting.
            string jsonStr = JsonUtil.JsonSerializeNoFormat(data);

            Logger.Info(string.Format("正在获取名单详情参数:{0}\r\n{1}", url, HidePassword(jsonStr)));

            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                throw new Exception("服务器未应答");
            }

            try
            {
                var responseStr = HttpHelper.GetResponseString(response);

                Logger.Info("获取名单详情返回数据：\r\n" + responseStr);
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                throw new Exception("无法解析获取名单详情的结果", ex);
            }
        }

        /// <summary>
        /// 获取设备日志
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pwd">登录密码</param>
        /// <param name="deviceLog">设备日志</param>
        /// <returns></returns>
        public virtual WZHYResult GetDeviceLog(string ip, string pwd, WZHYDeviceLog deviceLog)
        {
            // Same guard as the other password-based calls.
            if (string.IsNullOrEmpty(ip) || string.IsNullOrWhiteSpace(pwd))
            {
                throw new Exception("IP或登录密码为空");
            }

            string url = string.Format("http://{0}/getDeviceLog", ip);
            JObject jo = new JObject();
            jo["password"] = pwd;
            // jo["data"] receives a string, so the query text is embedded as an escaped JSON
            // string value, not as a nested object.
            jo["data"] = JsonUtil.JsonSerializeWithFormat(deviceLog);
            // Formatting.None compacts only the outer object; the inner string keeps whatever
            // layout JsonSerializeWithFormat gave it.
            string jsonStr = jo.ToString(Newtonsoft.Json.Formatting.None);

            Logger.Info(string.Format("正在获取设备日志参数:{0}\r\n{1}", url, HidePassword(jsonStr)));

            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                throw new Exception("服务器未应答");
            }

            try
            {
                var responseStr = HttpHelper.GetResponseString(response);

                Logger.Info("获取设备日志返回数据：\r\n" + responseStr);
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                throw new Exception("无法解析获取设备日志的结果", ex);
            }
        }

        /// <summary>
        /// 设置识别结果回调接口
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="callBck">回调接口设置参数参数</param>
        /// <returns></returns>
        public virtual WZHYResult SetIdentifyCallBck(string ip, WZHYSetIdentifyCallBck callBck)
        {
            string url = string.Format("http://{0}/setIdentifyCallBck", ip);
            // There is no password parameter: the callback settings object is the entire body, and
            // any password in it is masked in the log only if it is serialized under a password
            // key.
            string jsonStr = JsonUtil.JsonSerializeWithFormat<WZHYSetIdentifyCallBck>(callBck);

            Logger.Info(string.Format("正在设置识别结果回调接口参数:{0}\r\n{1}", url, HidePassword(jsonStr)));

            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                throw new Exception("服务器未应答");
            }

            try
            {
                // Reply handling matches the other methods: log the raw text, then parse, wrapping
                // any failure.
                var responseStr = HttpHelper.GetResponseString(response);

                Logger.Info("设置识别结果回调接口返回数据：\r\n" + responseStr);
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                throw new Exception("无法解析设置识别结果回调接口的结果", ex);
            }
        }

        /// <summary>
        /// 设置门禁时间段
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="timeAccessGroups">门禁时间段设置参数</param>
        /// <returns></returns>
        public virtual WZHYResult SetDeviceTimeAccessGroups(string ip, WZHYDeviceTimeAccessGroups timeAccessGroups)
        {
            // This method has no argument check either; a null ip is formatted as empty and the
            // request is still attempted.
            string url = string.Format("http://{0}/setDeviceTimeAccessGroups", ip);
            // The caller's time-group object is the whole body, serialized with
            // JsonSerializeWithFormat.
            string jsonStr = JsonUtil.JsonSerializeWithFormat<WZHYDeviceTimeAccessGroups>(timeAccessGroups);

            Logger.Info(string.Format("正在设置门禁时间段参数:{0}\r\n{1}", url, HidePassword(jsonStr)));

            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                throw new Exception("服务器未应答");
            }

            try
            {
                var responseStr = HttpHelper.GetResponseString(response);

                Logger.Info("设置门禁时间段接口返回数据：\r\n" + responseStr);
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                throw new Exception("无法解析设置门禁时间段接口的结果", ex);
            }
        }

        /// <summary>
        /// 设置特殊时间段
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="specialTimeGroup">特殊时间段设置参数</param>
        /// <returns></returns>
        public virtual WZHYResult SetDeviceTimeAccessGroups(string ip, WZHYDeviceAccessSpecialTimeGroup specialTimeGroup)
        {
            // This overload shares its name with the one above but posts to
            // setDeviceAccessSpecialTimeGroup. The compiler picks the overload from the static
            // type of the second argument.
            string url = string.Format("http://{0}/setDeviceAccessSpecialTimeGroup", ip);
            // The special time group object is sent as it is, with no wrapper and no ip or content
            // check.
            string jsonStr = JsonUtil.JsonSerializeWithFormat<WZHYDeviceAccessSpecialTimeGroup>(specialTimeGroup);

            Logger.Info(string.Format("正在设置特殊时间段参数:{0}\r\n{1}", url, HidePassword(jsonStr)));

            var response = HttpHelper.CreatePostHttpResponseJson(posturl: url, postData: jsonStr, timeout: 10000);
            if (response == null)
            {
                throw new Exception("服务器未应答");
            }

            try
            {
                var responseStr = HttpHelper.GetResponseString(response);

                Logger.Info("设置特殊时间段接口返回数据：\r\n" + responseStr);
                // The parsed result is returned unchecked, as in every other method of this class.
                return JsonUtil.JsonDeserializeWithFormat<WZHYResult>(responseStr);
            }
            catch (Exception ex)
            {
                throw new Exception("无法解析设置特殊时间段接口的结果", ex);
            }
        }
    }
}
