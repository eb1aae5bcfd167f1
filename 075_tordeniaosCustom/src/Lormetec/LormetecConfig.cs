/*
 * Static accessors read Lormetec and system settings through Config.Get and return an empty string
 * whenever a key is unset or empty, so none of them returns null. The two server URLs are
 * normalised to end in a slash. GetGUID builds a 32-character upper-case ID from a letter-only
 * form of the first eight characters of the park ID, the item ID and, when that is too short, the
 * start of a base GUID. SignParams joins sorted key=value pairs through BuildParamStr, appends
 * AppSercert and returns the upper-case MD5 of the result. Two switch helpers map payment-type
 * codes and Chinese plate colours to display names.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace tordenia.os.Custom.Lormetec
{
    public class LormetecConfig
    {
        /// <summary>
        /// Returns the configured server URL with a trailing slash added, so a value ending in
        /// "/api" becomes "/api/"; an unset or empty key gives an empty string, with no slash.
        /// </summary>
        public static string Url
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Lormetec.Server.Url")))
                {
                    string url = Config.Get("Lormetec.Server.Url");
                    if (!url.EndsWith("/"))
                    {
                        url = url + "/";
                    }
                    return url;
                }
                return "";
            }
        }
        /// <summary>
        /// Same normalisation as Url, applied to the separate upload server setting.
        /// </summary>
        public static string UpUrl
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Lormetec.Server.UpUrl")))
                {
                    string url = Config.Get("Lormetec.Server.UpUrl");
                    if (!url.EndsWith("/"))
                    {
                        url = url + "/";
                    }
                    return url;
                }
                return "";
            }
        }
        /// <summary>
        /// This and the following accessors return the setting unchanged, with no trimming, or an
        /// empty string when it is unset or empty.
        /// </summary>
        public static string Version
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Lormetec.version")))
                {
                    string url = Config.Get("Lormetec.version");
                    return url;
                }
                return "";
            }
        }
        public static string cno
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Lormetec.cno")))
                {
                    string url = Config.Get("Lormetec.cno");
                    return url;
                }
                return "";
            }
        }
        public static string usr
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Lormetec.usr")))
                {
                    return Config.Get("Lormetec.usr");
                }
                return "";
            }
        }
        public static string psw
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Lormetec.psw")))
                {
                    return Config.Get("Lormetec.psw");
                }
                return "";
            }
        }
        public static string passkey
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Lormetec.passkey")))
                {
                    return Config.Get("Lormetec.passkey");
                }
                return "";
            }
        }
        /// <summary>
        /// Reads the shared system.parkID key rather than a Lormetec key; GetGUID reads the same
        /// key directly.
        /// </summary>
        public static string ParkID
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("system.parkID")))
                {
                    return Config.Get("system.parkID");
                }
                return "";
            }
        }
        public static string Appid
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Lormetec.appid")))
                {
                    return Config.Get("Lormetec.appid");
                }
                return "";
            }
        }
        /// <summary>
        /// The property name follows the config key spelling, and SignParams uses this value, not
        /// passkey, as the signing secret.
        /// </summary>
        public static string AppSercert
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Lormetec.appSercert")))
                {
                    return Config.Get("Lormetec.appSercert");
                }
                return "";
            }
        }
        public static string ParkName
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("system.parkName")))
                {
                    return Config.Get("system.parkName");
                }
                return "";
            }
        }


        /// <summary>
        /// 2022/2/23编码
        /// </summary>
        public static string ParkCode
        {
            // Read from its own Lormetec.ParkCode key, separate from ParkID.
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Lormetec.ParkCode")))
                {
                    return Config.Get("Lormetec.ParkCode");
                }
                return "";
            }
        }

        /// <summary>
        /// Returns null when id is blank or when any step throws; a thrown exception is logged
        /// together with baseGUID, id and the park ID.
        /// </summary>
        public static string GetGUID(string baseGUID, string id)
        {
            string result = null;
            try
            {
                if (string.IsNullOrWhiteSpace(id))
                {
                    return null;
                }
                // An unset park ID or one shorter than eight characters makes this throw, so the
                // result is null.
                string parkCode = Config.Get("system.parkID").Substring(0, 8);

                // Digits are folded into the letters a to f: 0-5 become a-f and 6-9 wrap to a-d,
                // so "12345678" becomes "bcdefabc". Non-digit characters are left as they are.
                parkCode = parkCode.Replace('0', 'a');
                parkCode = parkCode.Replace('1', 'b');
                parkCode = parkCode.Replace('2', 'c');
                parkCode = parkCode.Replace('3', 'd');
                parkCode = parkCode.Replace('4', 'e');
                parkCode = parkCode.Replace('5', 'f');
                parkCode = parkCode.Replace('6', 'a');
                parkCode = parkCode.Replace('7', 'b');
                parkCode = parkCode.Replace('8', 'c');
                parkCode = parkCode.Replace('9', 'd');

                string itemID = parkCode + id;

                //如果大于32位,取最后32位
                if (itemID.Length >= 32)
                {
                    // An itemID of 32 or more characters keeps only its last 32, which can drop
                    // part or all of the park prefix.
                    result = itemID.Substring(itemID.Length - 32, 32);
                }
                else
                {
                    // Shorter itemIDs are right-aligned over baseGUID: with a 32-character
                    // baseGUID and id "1234", itemID is 12 characters and follows the first 20
                    // characters of baseGUID. A baseGUID shorter than itemID, or null, makes this
                    // throw and the result stay null.
                    result = baseGUID.Substring(0, baseGUID.Length - itemID.Length) + itemID;
                }
                // Upper-casing applies to the whole ID, including the part taken from baseGUID.
                result = result.ToUpper();
            }
            catch (Exception ex)
            {
                string err = string.Format("转换ItemID发生异常:baseGUID={0},id={1},parkID={2}", baseGUID, id, Config.Get("system.parkID"));
                Logger.GetRoot().Error(err, ex);
            }
            return result;
        }

        /// <summary>
        /// For input {b:2, a:1}, BuildParamStr gives "a=1&amp;b=2", the text hashed is
        /// "a=1&amp;b=2&amp;" followed by AppSercert, and the 32-character MD5 hex is returned in
        /// upper case.
        /// </summary>
        public static string SignParams(Dictionary<string, string> signData)
        {
            try
            {
                // A null or empty dictionary throws into the catch below, so the caller receives
                // an empty string rather than an exception.
                if (signData == null || signData.Count <= 0)
                {
                    throw new Exception("加密失败，待价密的数据为空");
                }
                string data = BuildParamStr(signData);
                string passKey = AppSercert;
                string md5StrTmp = String.Format("{0}&{1}", data, passKey);
                return SecurityUtil.MD5Encrypt32(md5StrTmp).ToUpper();
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; callers must treat an empty return as a
                // signing failure.
                Logger.GetRoot().Error("加密失败" + ex.Message);
                return "";
            }
        }

        ////排序
        public static string BuildParamStr(Dictionary<String, String> param)
        {
            // Pairs are ordered by key with the default string comparer, and keys and values are
            // appended as is, with no encoding, so an empty value still yields "key=".
            var values = param.OrderBy(objDic => objDic.Key);
            StringBuilder md5Str = new StringBuilder();
            foreach (var val in values)
            {
                var key = val.Key;
                var value = val.Value;
                md5Str.Append((key + "=" + value + "&"));
            }
            //去掉最后一个字符&
            var result = md5Str.ToString().Substring(0, md5Str.ToString().Length - 1);
            // The trailing & is removed by dropping one character; an empty dictionary would make
            // that Substring throw, which SignParams prevents by checking first.
            return result;
        }

        /// <summary>
        /// Codes 1-7 and 1007-1020 have names; any other code, such as 0 or 8, returns an empty
        /// string.
        /// </summary>
        public static string GetPaytypeName(int payType)
        {
            string strResult = "";
            switch (payType)
            {
                case 1:
                    strResult = "现金";
                    break;
                case 2:
                    strResult = "银行卡";
                    break;
                case 3:
                    strResult = "电子现金";
                    break;
                case 4:
                    strResult = "微信";
                    break;
                case 5:
                    strResult = "支付宝";
                    break;
                case 6:
                    strResult = "城市E通卡";
                    break;
                case 7:
                    strResult = "其它";
                    break;
                case 1007:
                    strResult = "线上银联";
                    break;
                case 1008:
                    strResult = "ETC支付";
                    break;
                case 1009:
                    strResult = "线上转账";
                    break;
                case 1010:
                    strResult = "优惠券";
                    break;
                case 1011:
                    strResult = "充值车卡";
                    break;
                case 1012:
                    strResult = "会员减免";
                    break;
                case 1013:
                    strResult = "会员积分";
                    break;
                case 1014:
                    strResult = "小票兑换";
                    break;
                case 1015:
                    strResult = "中行支付";
                    break;
                case 1016:
                    strResult = "招行支付";
                    break;
                case 1017:
                    strResult = "建行支付";
                    break;
                case 1018:
                    strResult = "农行支付";
                    break;
                case 1019:
                    strResult = "工行支付";
                    break;
                case 1020:
                    strResult = "交行支付";
                    break;
            }

            return strResult;
        }

        /// <summary>
        /// Maps a single Chinese colour character to an upper-case English colour word; any other
        /// input, including null, gives an empty string.
        /// </summary>
        public static string GetLormetecPlateColor(string plateColor)
        {
            var result = string.Empty;
            switch (plateColor)
            {
                case "蓝":
                    result = "BLUE";
                    break;
                case "黄":
                    result = "YELLOW";
                    break;
                case "黑":
                    result = "BLACK";
                    break;
                case "白":
                    result = "WHITE";
                    break;
                case "绿":
                    result = "GREEN";
                    break;
            }
            return result;
        }
    }
}
