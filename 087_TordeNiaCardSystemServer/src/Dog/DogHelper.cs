/*
 * Obtains license information either from a physical key or from a remote licensing service,
 * chosen by the DogType setting stored in sys_infoset in the database named by the DBConnection
 * app setting. ReadDogInfo is the entry point. The physical path reads the key string via Read,
 * which retries once, and builds a DogInfo from it. The remote path, GetDogInfoFromCat, posts the
 * configured area ID and an encrypted hard-disk serial to CAT_DOG_URL and decrypts the reply into
 * a DogInfo. On the remote path ReadDogInfo logs errors and returns null instead of throwing, and
 * an empty key read is also logged and yields null.
 */
using System;
using System.Linq;
using System.Configuration;
using TordeNia.Common.Data;
using ATLComLib;
using TordeNia.CardSystem.Server.Packages;
using System.Management;
using System.Net;
using TordeNia.Common;
using TordeNia.Common.Log;

namespace TordeNia.CardSystem.Server.Dog
{
    public class DogHelper
    {
        /// <summary>
        /// Endpoint that GetDogInfoFromCat posts to.
        /// </summary>
        const string CAT_DOG_URL = "https://license.example/dog/dogcheck.aspx";

        public static DogType DogType
        {
            get
            {
                // Queries the database on every access; a failure at any step, such as missing
                // configuration, a database error or a non-numeric value, falls back to
                // PhysicalDog.
                DogType type = DogType.Undefined;
                try
                {
                    string dbConn = ConfigurationManager.AppSettings["DBConnection"];

                    DbContext db = new DbContext(dbConn);

                    string value = db.GetSingle<string>("select ItemValue from sys_infoset where systype='System' and itemname='DogType'");

                    // The cast does not check that the number is a defined DogType member.
                    type = (DogType) int.Parse(value);
                }
                catch
                {
                    type = DogType.PhysicalDog;
                }

                return type;
            }
        }

        /// <summary>
        /// Not cached and not guarded; database errors propagate to the caller, where
        /// GetDogInfoFromCat wraps them.
        /// </summary>
        public static int CatAreaID
        {
            get
            {
                string dbConn = ConfigurationManager.AppSettings["DBConnection"];

                DbContext db = new DbContext(dbConn);

                string value = db.GetSingle<string>("select ItemValue from sys_infoset where systype='System' and itemname='CATAreaId'");

                int areaId = 0;
                // A missing or non-numeric value leaves 0, which passes the check in
                // GetDogInfoFromCat; only a configured negative number is rejected there.
                int.TryParse(value, out areaId);

                return areaId;
            }
        }
        
        public static string Read()
        {
            ICSoftDog cSoftDog = new CSoftDog();
            string str = null;
            cSoftDog.ReadString(ref str);
            if (string.IsNullOrEmpty(str))
            {
                // A single retry after 300 ms; if the key is still empty, null or empty is
                // returned rather than thrown.
                System.Threading.Thread.Sleep(300);
                cSoftDog.ReadString(ref str);
            }

            return str;
        }

        /// <summary>
        /// 从授权平台获取加密狗信息
        /// </summary>
        /// <returns></returns>
        public static DogInfo GetDogInfoFromCat()
        {
            DogInfo dogInfo = null;
            int areaId = -1;
            try
            {
                areaId = CatAreaID;
            }catch(Exception ex)
            {
                throw new Exception("获取授权平台场区ID时出现错误。",ex);
            }

            if (areaId <= -1)
            {
                throw new Exception("请设置正确的授权平台分区ID。");
            }
            
            HttpWebResponse response = null;
            Newtonsoft.Json.Linq.JObject reqObj = new Newtonsoft.Json.Linq.JObject();
            reqObj["areaId"] = areaId.ToString();
            // The JSON is built by concatenation and encrypted before sending; a null serial
            // becomes an empty string inside the quotes.
            reqObj["data"] = SecurityUtil.EncryptDogData("{\"hardSerialNumber\":\"" + GetHardSerialNumber() + "\"}");
            try
            {
                // The JSON body is sent with a form-urlencoded content type and a 10-second
                // timeout, 10 * 1000 ms.
                response = HttpHelper.CreatePostHttpResponse(CAT_DOG_URL, reqObj.ToString(Newtonsoft.Json.Formatting.None), 10 * 1000, "application/x-www-form-urlencoded", null, null, null, null);
            }
            catch(Exception ex)
            {
                throw new Exception("从授权平台获取加密狗信息时出现错误。", ex);
            }
            if (response == null)
            {
                throw new Exception("服务器未应答。");
            }
            string msg = null;
            try
            {                
                string ret = HttpHelper.GetResponseString(response);                
                Logger.Debug("返回数据：\r\n" + ret);

                var obj = Newtonsoft.Json.Linq.JObject.Parse(ret);
                // The status is compared to "true" case-insensitively; a missing status field
                // throws inside this try and is wrapped below.
                if (obj != null && (obj["status"]).ToString().ToLower() == "true")
                {
                    var data = Newtonsoft.Json.Linq.JObject.Parse(SecurityUtil.DecryptDogData((obj["data"]).ToString()));
                    dogInfo = new DogInfo(data);
                }
                else
                {                    
                    // If the message is empty or whitespace, nothing is thrown below and the
                    // method returns null.
                    msg = (obj["message"]).ToString();
                }
            }
            catch(Exception ex)
            {
                throw new Exception("解析加密狗信息时出现错误", ex);
            }
            // Thrown outside the try, so the platform's own message reaches the caller unwrapped.
            if(!string.IsNullOrWhiteSpace(msg))
            {
                throw new Exception(msg);
            }
            return dogInfo;
        }

        public static DogInfo ReadDogInfo()
        {
            DogInfo info = null;
            // Each call reads DogType from the database again.
            if (DogType == DogType.PhysicalDog)
            {
                string data = DogHelper.Read();
                if (!string.IsNullOrEmpty(data))
                {
                    info = new DogInfo(data);
                }else
                {
                    Logger.Error("无法获取加密狗信息");
                }
            }
            else
            {
                try
                {
                    info = GetDogInfoFromCat();
                }
                catch (Exception ex)
                {
                    Logger.Error("无法从授权平台获取加密狗信息", ex);
                }
            }
            return info;
        }

        public static String GetHardNo()
        {
            Util u = new Util();
            String hardDiskNO = null;
            u.GetHardDiskNO(ref hardDiskNO);
            return hardDiskNO;
        }

        public static String GetHardSerialNumber()
        {
            // Only the first drive returned by the WMI query is used; with no drives, null is
            // returned.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
            string strSerialNumber = null;

            foreach (ManagementObject wmi in searcher.Get())
            {
                strSerialNumber = wmi["SerialNumber"].ToString();
                Console.WriteLine("Serial Number: " + strSerialNumber);
                break;
            }

            return strSerialNumber;
        }
    }
}
