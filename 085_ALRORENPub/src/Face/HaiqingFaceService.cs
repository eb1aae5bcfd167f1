/*
 * Adds frontal face capture for HQ devices by overriding Snap. It posts a JSON request to the
 * device's FrontalFaceSnap action and returns the captured picture text with everything up to the
 * first comma removed. All other behaviour comes unchanged from FaceService.
 */
using System;
using tordenia.os.Util;
using TordeNia.Common.Data;
using ALROREN.Center.Comm;
using Newtonsoft.Json.Linq;

namespace ALROREN.Pub.Face
{
    /// <summary>
    /// 嘿青人脸服务类
    /// </summary>
    public class HaiqingFaceService : FaceService
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public HaiqingFaceService(DbContext db)
            : base(db)
        {

        }

        /// <summary>
        /// 抓拍人脸
        /// </summary>
        public override FaceSnapResponse Snap(FaceSnapRequest request)
        {
            // Code starts at 1 and becomes 0 only after a non-empty reply has been parsed, so
            // every failure path returns 1 with a message.
            FaceSnapResponse response = new FaceSnapResponse(1);

            try
            {
                string Operation = "FrontalFaceSnap";
                // The body {"operator": "FrontalFaceSnap", "info": {DeviceID, Overall}} is posted
                // to /action/FrontalFaceSnap on the request's IP and port.
                string url = string.Format("http://{0}:{1}/action/{2}", request.IP, request.Port, Operation);
                JObject HQRequest = new JObject();
                JObject infoItem = new JObject();

                JObject content = new JObject();
                content["DeviceID"] = request.DeviceID;        //多目设备此字段接受该值+1（1-多目，2-后相机,3-前相机）
                content["Overall"] = request.Overall;          //是否返回原图

                HQRequest["operator"] = Operation;
                HQRequest["info"] = content;
                string JsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(HQRequest);

                System.Net.WebHeaderCollection headers = new System.Net.WebHeaderCollection();
                headers.Add("Authorization", FaceUtil.GetAuthorization("admin", request.Password));
                System.Net.HttpWebResponse res= tordenia.os.Util.HttpHelper.CreatePostHttpResponse(url, JsonStr, 10000, "application/x-www-form-urlencoded", null, null, headers, null);

                string result = Center.Comm.HttpHelper.GetResponseString(res);
                if (result != "")
                {
                    infoItem = JObject.Parse(result);

                    response.FacePic = infoItem["FacePic"].ToString();
                    // Keeps only the text after the first comma; "data:image/jpeg;base64,AAA"
                    // becomes "AAA". With no comma, IndexOf gives -1, so the whole string is kept.
                    response.FacePic = response.FacePic.Substring(response.FacePic.IndexOf(",") + 1);
                    response.Code = 0;
                }
                else
                {
                    // An empty reply is reported as a response timeout.
                    response.Message = "抓拍人脸图片应答超时";
                    ALROREN.Center.Comm.Logger.GetRoot().Error(string.Format("[{0}]抓拍人脸图片应答超时", request.IP));
                }
            }
            catch (Exception ex)
            {
                response.Message = "抓拍人脸图片失败";
                ALROREN.Center.Comm.Logger.GetRoot().Error(string.Format("[{0}]抓拍人脸图片时出现错误：", request == null ? null : request.IP), ex);
            }

            return response;
        }
    }
}
