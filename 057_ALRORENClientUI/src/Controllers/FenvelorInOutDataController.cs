/*
 * Exposes a POST endpoint that gathers vehicle entry and exit records from every site in a central
 * table and returns them as one flat JSON array. Post logs the raw body, wraps it in a request
 * packet and calls Handle. Handle reads the cutoff time, loads the site rows and calls
 * GetInOutDataList for each site that has an upload path. GetInOutDataList opens that site's own
 * database, turns each record into a JSON item and appends it to the one shared array. Only the
 * packet's Data reaches the caller; its code and message are only logged.
 */
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Packets;
using ALROREN.Client.UI.Models;
using ALROREN.Park;
using ALROREN.Park.Car;
using ALROREN.Pub;
using ALROREN.Pub.Card;
using TordeNia.Common.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using DateUtil = ALROREN.Center.Comm.DateUtil;

namespace ALROREN.Client.UI.Controllers
{
    public class FenvelorInOutDataController : ApiController
    {
        /// <summary>
        /// 对接深圳公安局设备接口
        /// </summary>
        [HttpPost]
        public object Post([FromBody] JObject value)
        {
            // Created up front so the catch block below has a packet to fill if Handle throws.
            ResJsonPacket res = new ResJsonPacket();
            try
            {
                string req_val = "";
                if (value != null)
                {
                    req_val = value.ToString(Formatting.None);
                }

                Models.Logger.Log(string.Format("{0} FenvelorInOutData-req:{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), req_val));

                ReqJsonPacket req = new ReqJsonPacket();
                req.Data = value;

                // Handle throws when the body or lastUpdateTime is missing, so those cases land in
                // the catch with Code 1.
                res = this.Handle(req) as ResJsonPacket;
            }
            catch (Exception ex)
            {
                res.Code = 1;
                res.Message = ex.Message;
            }


            var re = res.ToJObject();
            Models.Logger.Log(string.Format("{0} FenvelorInOutData-res:{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), re.ToString(Formatting.None)));

            // Only Data is returned, so on any failure the caller gets null and sees no error
            // code.
            return res.Data;
        }


        /// <summary>
        /// Validation failures throw out of this method, while query and site errors are caught
        /// below and reported as Code 500 with Data left null.
        /// </summary>
        private JsonPacket Handle(JsonPacket req)
        {
            if (req.Data == null)
            {
                throw new Exception("参数为空");
            }
     
            ResJsonPacket res = new ResJsonPacket();
            DateTime lastUpdateTime;
            // The value must be present and non-empty; it is parsed by DateUtil.FromLong and
            // becomes the start date for every site's query.
            if (req.Data["lastUpdateTime"] != null && req.Data["lastUpdateTime"].ToString() != "")
            {
                lastUpdateTime = DateUtil.FromLong(req.Data["lastUpdateTime"].ToString());
            }
            else {
                throw new Exception("最后更新时间为空");
            }
            try
            {
                string sql = @"SELECT ID as SiteID,Name as SiteName
                        ,DBConnection,FileServerUploadPath,FileServerIISAddress,DataCenterServiceAddress FROM Pub_Code";
      
                IEnumerable<Object> parkings = null;
                // The central connection string comes from app settings; each returned row carries
                // its own site connection string.
                DbContext db = new DbContext(ConfigurationManager.AppSettings["DBConnection"]);
                parkings = db.Query(sql);

                // If no site rows come back, Data stays null but the result is still marked Code
                // 200.
                if (parkings.Count() > 0)
                {
                    JArray jArray = new JArray();
                    foreach (dynamic parking in parkings)
                    {
                        //上传路径为空的车场跳过
                        if (parking.FileServerUploadPath == null || parking.FileServerUploadPath == "") {
                            continue;
                        }
                        // All sites append to the same jArray, so the response mixes records from
                        // every site, tagged by parkId.
                        GetInOutDataList(lastUpdateTime, jArray, parking);
                    }
                    res.Data = jArray;
                }
                res.Code = 200;
                res.Status = true;
            }
            catch (Exception ex)
            {
                res.Code = 500;
                res.Message = ex.Message;
                tordenia.os.Util.Logger.GetRoot().Error("车辆进出记录时出现错误", ex);
            }
            return res;
        }

        private void GetInOutDataList(DateTime startDate,JArray list, dynamic areaInfo)
        {
            ParkFactory parkFactory = new ParkFactory(areaInfo.DBConnection);
            // SystemType must be a valid integer in app settings or int.Parse throws for every
            // site.
            PubFactory pubFactory = new PubFactory(areaInfo.DBConnection, int.Parse(ConfigurationManager.AppSettings["SystemType"]));
         


            ICarService carService = parkFactory.GetService<ICarService>();
            ICardService cardService = pubFactory.GetService<ICardService>();

         
            List<CarInModel> inoutList = carService.GetCarInOut(startDate, false);
            if (inoutList == null || inoutList.Count == 0)
            {
                return;
            }
            else
            {
                foreach (var inout in inoutList)
                {
                    string picture = inout.InPhoto;
                    JObject item = new JObject();
                    item["parkId"] = areaInfo.SiteID;
                    item["vehicleNumber"] = inout.LicensePlate;
                    // Flag 1 is treated as an entry (type 0, entry photo and time); any other flag
                    // is an exit (type 1, exit photo and time).
                    if (inout.InOutFlag == 1)
                    {
                        item["time"] = DateUtil.Format(inout.InDate);
                        item["type"] = 0;
                    }
                    else
                    {
                        item["time"] = DateUtil.Format(inout.OutDate);
                        item["type"] = 1;
                        picture = inout.OutPhoto;
                    }

                    //验证车辆进出记录必须包含图片
                    if (string.IsNullOrEmpty(picture))
                    {
                        Center.Comm.Logger.GetRoot().Warn(string.Format("未找到{0}记录的相片:{1}", inout.InOutFlag == 1? "入场":"出场",inout.SeqNo));
                        continue;
                    }

                    //这条记录是长期卡还是临时卡
                    CardModel card = cardService.GetCardInfoByLicensePlate(inout.LicensePlate)
                   ;
                    // Only these two card type IDs get the first label; a missing card or card
                    // info falls through to the other one.
                    if (card != null && card.ParkCardInfo != null && (card.ParkCardInfo.ParkCardTypeID == 26 || card.ParkCardInfo.ParkCardTypeID == 27))
                    {
                        item["parkingType"] = "长期停放";
                    }
                    else {
                        item["parkingType"] = "临时停放";
                    }
                    // Swaps the site's upload path for its IIS address, e.g. with upload path
                    // "D:\Up" and address "X", "D:\Up\a.jpg" becomes "X\a.jpg".
                    picture = picture.Replace(areaInfo.FileServerUploadPath, areaInfo.FileServerIISAddress);

                    // Continuing that example, backslashes become slashes, giving "X/a.jpg".
                    item["picture"] = picture.Replace(@"\", "/");

                    list.Add(item);
                }
            }


        }
    }
}
