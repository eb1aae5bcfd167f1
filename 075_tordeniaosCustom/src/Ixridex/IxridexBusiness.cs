/*
 * Sends parking-lot vehicle events to an external HTTP service and hands back the reply as JSON
 * text. All three public methods follow one two-phase pattern. First they build a request object,
 * serialize it and POST it to an address read from Config, using the IxridexConfig timeout; then,
 * only if that phase raised nothing, they read the response body and deserialize it into a
 * WSResult. A failure in either phase is logged and replaced by a WSResult with code "1" and a
 * message naming the step, and the result is serialized back to a string for the caller. Entry and
 * exit share one address and differ only in the direction text.
 */
using System;

using tordenia.os.Util;
using tordenia.os.Pub;

namespace tordenia.os.Custom.Ixridex
{
    /// <summary>
    /// 海尔业务
    /// </summary>
    public class IxridexBusiness : IxridexService
    {
        /// <summary>
        /// 通知入场（驶入小区）
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <param name="time"></param>
        /// <returns>WSResult（呼叫已进入队列:接口呼叫调用, 呼叫完成:业主确认）</returns>
        public string NoticeParkIn(string licensePlate, string time)
        {
            // Stays null while the request phase succeeds; a non-null value afterwards marks an
            // earlier failure and makes the second phase skip reading the response.
            WSResult result = null;

            System.Net.HttpWebResponse response = null;
            
            try
            {
                // DateTime.Parse throws on text it cannot read, e.g. an empty time, and the catch
                // below turns that into code "1" before any request is sent.
                IxridexParkInOut req = new IxridexParkInOut(licensePlate, DateTime.Parse(time), "IN");

                string url = Config.Get("ixridex.getCarStatus.address");

                string data = ObjectFactory.JsonSerialize<IxridexParkInOut>(req);

                Logger.GetRoot().Debug("data:\r\n" + data);

                // The body is the JSON text built above. An exception from this call lands in the
                // catch below, so the response is never read.
                response = HttpHelper.CreatePostHttpResponse(url, data, IxridexConfig.GetRequestTimeout, "application/x-www-form-urlencoded");
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法通知车辆入场", e);
                result = new WSResult("1", "无法通知车辆入场");
            }

            try
            {
                if (result == null)
                {
                    // Reading and parsing have their own try, so a reply that arrives but cannot
                    // be turned into a WSResult is reported separately from a failed send.
                    string responseData = HttpHelper.GetResponseString(response);

                    Logger.GetRoot().Debug("返回数据：\r\n" + responseData);

                    result = ObjectFactory.JsonDeserialize<WSResult>(responseData);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析通知车辆入场的结果", e);
                result = new WSResult("1", "无法解析通知车辆入场的结果");
            }

            // Serializing here gives callers the same JSON shape for remote replies and local
            // failures.
            return ObjectFactory.JsonSerialize<WSResult>(result);
        }

        /// <summary>
        /// 通知出场（驶离小区）
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <param name="time"></param>
        /// <returns>WSResult（呼叫已进入队列:接口呼叫调用, 呼叫完成:业主确认）</returns>
        public string NoticeParkOut(string licensePlate, string time)
        {
            WSResult result = null;

            System.Net.HttpWebResponse response = null;

            try
            {
                // Identical to NoticeParkIn apart from the OUT direction and the log and error
                // texts.
                IxridexParkInOut req = new IxridexParkInOut(licensePlate, DateTime.Parse(time), "OUT");

                string url = Config.Get("ixridex.getCarStatus.address");

                string data = ObjectFactory.JsonSerialize<IxridexParkInOut>(req);

                Logger.GetRoot().Debug("data:\r\n" + data);

                response = HttpHelper.CreatePostHttpResponse(url, data, IxridexConfig.GetRequestTimeout, "application/x-www-form-urlencoded");
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法通知车辆出场", e);
                result = new WSResult("1", "无法通知车辆出场");
            }

            try
            {
                if (result == null)
                {
                    string responseData = HttpHelper.GetResponseString(response);

                    Logger.GetRoot().Debug("返回数据：\r\n" + responseData);

                    result = ObjectFactory.JsonDeserialize<WSResult>(responseData);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析通知车辆出场的结果", e);
                result = new WSResult("1", "无法解析通知车辆出场的结果");
            }

            return ObjectFactory.JsonSerialize<WSResult>(result);
        }

        /// <summary>
        /// 警报：车辆未解锁驶出小区
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <param name="time"></param>
        /// <returns>WSResult（业主将收到短信）</returns>
        public string WarnUnlockWhenParkOut(string licensePlate, string time)
        {
            WSResult result = null;

            System.Net.HttpWebResponse response = null;

            try
            {
                IxridexUnlockWarning req = new IxridexUnlockWarning(licensePlate, DateTime.Parse(time));

                // The warning goes to a different configured address from the entry and exit
                // notices.
                string url = Config.Get("ixridex.veWarningInfo.address");

                string data = ObjectFactory.JsonSerialize<IxridexUnlockWarning>(req);

                Logger.GetRoot().Debug("data:\r\n" + data);

                response = HttpHelper.CreatePostHttpResponse(url, data, IxridexConfig.GetRequestTimeout, "application/x-www-form-urlencoded");
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法发送车辆未解锁驶出小区警报", e);
                result = new WSResult("1", "无法发送车辆未解锁驶出小区警报");
            }

            try
            {
                if (result == null)
                {
                    string responseData = HttpHelper.GetResponseString(response);

                    Logger.GetRoot().Debug("返回数据：\r\n" + responseData);

                    result = ObjectFactory.JsonDeserialize<WSResult>(responseData);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析车辆未解锁驶出小区警报的结果", e);
                result = new WSResult("1", "无法解析车辆未解锁驶出小区警报的结果");
            }

            return ObjectFactory.JsonSerialize<WSResult>(result);
        }
    }
}
