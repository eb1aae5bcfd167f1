/*
 * Sends parking-event uploads to a remote HTTP server as JSON and turns each reply into a typed
 * result model. Every public upload method builds its URL from CaltavioConfig.UploadServerUrl and
 * passes its payload to GetResultOBJ. GetResultOBJ serializes the payload, logs it, posts it, logs
 * the reply and deserializes it. Failures never throw to callers: they come back as a result with
 * a negative result_code and a message that explains the cause.
 */
using tordenia.os.Util;
using System;
using System.Reflection;

namespace tordenia.os.Custom.CALTAVIO
{
    public class CaltavioBusiness : CaltavioService
    {
        private static System.Net.HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout = 10000)
        {
            return tordenia.os.Util.HttpHelper.CreatePostHttpResponse(posturl, postData, timeout, "application/json", null, null, null);
        }
        /// <summary>
        /// Posts parm as JSON to url and returns the reply parsed as T, using a fixed timeout of
        /// 5000. A null parm sends an empty body. Both log lines are tagged with the caller's
        /// method name, taken from the stack frame one level up. Routing a call through another
        /// helper would therefore change the name the logs show.
        /// </summary>
        private T GetResultOBJ<T, V>(V parm, string url) where T : ResultModel, new()
        {
            var result = new T();
            try
            {
                string sendJson = "";
                if (parm != null)
                {
                    sendJson = ObjectFactory.JsonSerialize(parm);
                }
                string methodName = new System.Diagnostics.StackTrace(true).GetFrame(1).GetMethod().Name;
                Logger.GetRoot().Info("send ->" + methodName + " : " + sendJson);

                var response = tordenia.os.Util.HttpHelper.CreatePostHttpResponse(url, sendJson, 5000, "application/json", null, null, null);
                var streamString = tordenia.os.Util.HttpHelper.GetResponseString(response);
                tordenia.os.Util.Logger.GetRoot().Info("recieve -> " + methodName + " : " + streamString);

                // A blank or whitespace-only reply is not deserialized and is reported as
                // result_code -1. This lets callers tell an empty answer apart from an exception,
                // which gives -5.
                if (!String.IsNullOrWhiteSpace(streamString))
                {
                    result = ObjectFactory.JsonDeserialize<T>(streamString);
                }
                else
                {
                    result.result_code = -1;
                    result.message = string.Format("请求结果为空。");
                }
            }
            catch (Exception ex)
            {
                // Any exception from serializing, posting, reading or deserializing lands here.
                // The message carries the whole exception text, stack trace included.
                result.result_code = -5;
                result.message = string.Format("获取结果发生异常->{0}", ex);
            }
            // Deserializing the literal JSON null yields null, so this returns a fresh T with
            // default fields instead of handing null to callers.
            return result ?? new T();
        }

        /// <summary>
        /// 1.1  入场推送
        /// </summary>
        /// <param name="carIn"></param>
        /// <returns></returns>
        public ResultCarInOutModel UploadCarIn(UploadCarIn carIn)
        {
            string url = string.Format("http://{0}/parking", CaltavioConfig.UploadServerUrl);
            var result = GetResultOBJ<ResultCarInOutModel, UploadCarIn>(carIn, url);
            return result;
        }

        /// <summary>
        /// 1.2  出场推送
        /// </summary>
        /// <param name="carOut"></param>
        /// <returns></returns>
        public ResultCarInOutModel UploadCarOut(UploadCarOut carOut)
        {

            // Uses the same endpoint as the entry upload; only the serialized payload type
            // differs.
            string url = string.Format("http://{0}/parking", CaltavioConfig.UploadServerUrl);
            var result = GetResultOBJ<ResultCarInOutModel, UploadCarOut>(carOut, url);
            return result;
        }

        /// <summary>
        /// 1.3 	白名单同步
        /// </summary>
        /// <param name="blackList"></param>
        /// <returns></returns>
        public ResultBlackStrobeModel UploadBlackList(UploadBlackList blackList)
        {
            string url = string.Format("http://{0}/parking", CaltavioConfig.UploadServerUrl);
            var result = GetResultOBJ<ResultBlackStrobeModel, UploadBlackList>(blackList, url);
            return result;
        }

        /// <summary>
        /// 1.4  上传车类型
        /// </summary>
        /// <param name="carType"></param>
        /// <returns></returns>
        public ResultModel UploadCarType(UploadCarType carType)
        {
            string url = string.Format("http://{0}/parking", CaltavioConfig.UploadServerUrl);
            var result = GetResultOBJ<ResultModel, UploadCarType>(carType, url);
            return result;
        }

        /// <summary>
        /// 1.5  上传卡类型
        /// </summary>
        /// <param name="cardType"></param>
        /// <returns></returns>
        public ResultModel UploadCardType(UploadCardType cardType)
        {
            string url = string.Format("http://{0}/parking", CaltavioConfig.UploadServerUrl);
            var result = GetResultOBJ<ResultModel, UploadCardType>(cardType, url);
            return result;
        }

        /// <summary>
        /// 1.6   获取开闸指令
        /// </summary>
        /// <param name="openStrobe"></param>
        /// <returns></returns>
        public ResultBlackStrobeModel UploadOpenStrobe(UploadOpenStrobe openStrobe)
        {
            string url = string.Format("http://{0}/parking", CaltavioConfig.UploadServerUrl);
            var result = GetResultOBJ<ResultBlackStrobeModel, UploadOpenStrobe>(openStrobe, url);
            return result;
        }

        /// <summary>
        /// 1.7   包含大图的图片文件上传
        /// </summary>
        /// <param name="uploadFile"></param>
        /// <returns></returns>
        public ResultPicFile UploadFile(UploadFile uploadFile)
        {
            // Unlike the other uploads, files go to the /parking/uploadfile path, and the reply is
            // parsed as ResultPicFile.
            string url = string.Format("http://{0}/parking/uploadfile", CaltavioConfig.UploadServerUrl);
            var result = GetResultOBJ<ResultPicFile, UploadFile>(uploadFile, url);
            return result;
        }

    }
}
