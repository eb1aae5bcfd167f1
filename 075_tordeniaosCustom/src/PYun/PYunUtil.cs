/*
 * Builds the signed, multipart requests sent to the 苹云 platform and maps local plate colours,
 * voucher types and car types onto that platform's numeric codes. A request object is serialised
 * to a JObject, its file fields are blanked, and the result becomes a URL parameter string. That
 * string, joined with "&app_secret=" and the secret, is MD5-hashed in upper case to give the
 * signature. CreatePostHttpResponse runs the whole path: it signs, stores the signature on the
 * request, converts the request to post data with the files attached, logs it, posts it and
 * returns the response body.
 */
using tordenia.os.Park.Car;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using HttpPostData = TordeNia.Common.HttpPostData;

namespace tordenia.os.Custom.PYun
{
    /// <summary>
    /// 苹云平台工具类
    /// </summary>
    public class PYunUtil
    {
        /// <summary>
        /// Builds the parameter string that gets signed; JObject.FromObject makes a separate
        /// JObject, so blanking fields here leaves the caller's request unchanged.
        /// </summary>
        public static string GetUrlParams(PYunResquest data, string[] fileFields)
        {
            JObject json = JObject.FromObject(data);
            // A null or empty fileFields array skips blanking, so every field is signed with its
            // current value.
            if (fileFields != null && fileFields.Length > 0) 
            {
                foreach (string field in fileFields)
                {
                    if (json[field] != null && json[field].ToString() != "")
                    {
                        // The key stays in the signed string, but with an empty value. For
                        // example, with fileFields {"image"} and image holding a file path, the
                        // path is not part of the signature.
                        json[field] = "";
                    }
                }
            }
            // The URL parameter format, including key order, comes from
            // ObjectFactory.ConvertToUrlParams; the signature depends on it matching the
            // platform's rules.
            string urlParams = ObjectFactory.ConvertToUrlParams(json);
            return urlParams;
        }

        /// <summary>
        /// 生成签名
        /// </summary>
        /// <param name="data"></param>
        /// <param name="secret"></param>
        /// <param name="fileFields"></param>
        /// <returns></returns>
        public static string GenerateSign(PYunResquest data, string secret, string[] fileFields)
        {
            string urlParams = GetUrlParams(data, fileFields);
            // The signature is the upper-case MD5 of "<params>&app_secret=<secret>".
            string sign = SecurityUtil.Md5HashUpper(string.Format("{0}&app_secret={1}"
                                                                    ,urlParams
                                                                    , secret));
            return sign;
        }

        /// <summary>
        /// 获取车牌颜色代码 平台：[1:蓝牌 2：黄牌 3:白牌 4:黑牌 5：绿牌]
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static string GetPlateColorCode(string color)
        {
            if (string.IsNullOrEmpty(color))
                return "-1";

            string colorCode = "-1";

            if (!string.IsNullOrWhiteSpace(color))
            {
                // Checks run in a fixed order and the first match wins, so "黄绿" gives "2", not
                // "5". A colour containing none of these characters stays "-1".
                if (color.Contains("蓝"))
                {
                    colorCode = "1";
                }
                else if (color.Contains("黄"))
                {
                    colorCode = "2";
                }
                else if (color.Contains("白"))
                {
                    colorCode = "3";
                }
                else if (color.Contains("黑"))
                {
                    colorCode = "4";
                }
                else if (color.Contains("绿"))
                {
                    colorCode = "5";
                }
            }
            return colorCode;
        }

        /// <summary>
        /// 获取出入场类型 [1-临时 2-固定]
        /// </summary>
        /// <returns></returns>
        public static int GetCarType(int voucherType)
        {            
            // Only 21 maps to 2. Every other value, including 0 and negatives, maps to 1.
            return voucherType == 21 ? 2 : 1;
        }

        /// <summary>
        /// 获取出入场类型描述 临时，月卡[1-临时 2-固定]
        /// </summary>
        /// <returns></returns>
        public static string GetCarTypeDesc(int voucherType)
        {
            // Uses the same test as GetCarType, so the code and the description always agree.
            return voucherType == 21 ? "月卡" : "临停";
        }

		/// <summary>
		/// 获取车辆类型代码 1：小车，2：大车
		/// </summary>
		/// <param name="carType"></param>
		/// <returns></returns>
		public static int GetVehicleType(int carType)
        {
            // The numeric car type is resolved to a display name through CarService before
            // matching, so the result depends on that service's names.
            CarService carService = ObjectFactory.GetService<CarService>();
            string vehicleTypeName = carService.GetCarTypeName(carType);
            int vehicleType = -1;
            // Only the four exact names below match. Any other name, such as "中型车" or null, leaves
            // -1.
            switch (vehicleTypeName)
            {
                case "小车":
                case "小型车":
                    vehicleType = 1;
                    break;
                case "大车":
                case "大型车":
                    vehicleType = 2;
                    break;
            }
            return vehicleType;
        }

        /// <summary>
        /// 获取文件的MD5 Hash
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static string GetImageMD5Hash(string filename)
        {
            // Hashes the raw bytes of the whole file, not its name, and returns upper-case hex in
            // the same form as the request signature.
            return SecurityUtil.Md5HashUpper(ImageConvertUtil.FileToBytes(filename));
        }

        public static string CreatePostHttpResponse(string secret, string posturl, PYunResquest data, string[] fileFields, int timeout = 10000)
        {
            // The signature must be computed before Sign is assigned and before the post data is
            // built, so that the Sign field goes out in the posted fields.
            var urlParams = PYunUtil.GetUrlParams(data, fileFields);
            data.Sign = SecurityUtil.Md5HashUpper(string.Format("{0}&app_secret={1}"
                                                                         , urlParams
                                                                         , secret));
            // Overwrites Sign on the caller's request object, so the caller sees the signature
            // after the call.
            System.Collections.Generic.List<HttpPostData> PostDataList = ObjectFactory.ConvertToHttpPostData(JObject.FromObject(data), false, fileFields);
            Logger.GetRoot().Info(string.Format("PostDataList: {0}, sign: {1}, url: {2}"
                                               , ObjectFactory.JsonSerializeNoFormat(PostDataList)
                                               , data.Sign, posturl));

            // The timeout value is passed through to HttpHelper unchanged.
            HttpWebResponse response = HttpHelper.CreatePostHttpResponse4File(posturl,
                                                                    PostDataList,
                                                                    timeout);                                                                                                                                          
            // A missing response is logged and returns null, so callers must handle null as well
            // as a body string.
            if (response == null)
            {
                Logger.GetRoot().Error("无应答内容。");
                return null;
            }
            else
                return HttpHelper.GetResponseString(response);
        }
    }
}
