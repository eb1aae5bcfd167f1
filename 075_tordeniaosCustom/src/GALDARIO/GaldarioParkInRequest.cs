/*
 * Builds the GALDARIO park-entry request from a local park-enter record. From copies plate, image
 * and controller name from the model. It fills the park number and name from config and parses the
 * entry time. It then classifies the car and looks up the owner through GaldarioUtil calls keyed
 * by the plate. A null model gives a null request.
 */
using tordenia.os.Pub;
using tordenia.os.Pub.User;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.GALDARIO
{
    [DataContract]
    public class GaldarioParkInRequest
    {

        [DataMember(Name = "parkNumber")]
        public string ParkNumber { get; set; }

        [DataMember(Name = "areaName")]
        public string AreaName { get; set; }

        [DataMember(Name = "plate")]
        public string Plate { get; set; }

        [DataMember(Name = "plateColor")]
        public string PlateColor { get; set; }

        [DataMember(Name = "inTime")]
        public DateTime InTime { get; set; }

        [DataMember(Name = "inImage")]
        public string InImage { get; set; }

        [DataMember(Name = "channel")]
        public string Channel { get; set; }

        [DataMember(Name = "openGateMode")]
        public string OpenGateMode { get; set; }

        [DataMember(Name = "carType")]
        public string CarType { get; set; }

        [DataMember(Name = "userIdCard")]
        public string UserIdCard { get; set; }

        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        [DataMember(Name = "phone")]
        public string Phone { get; set; }

        [DataMember(Name = "memo")]
        public string Memo { get; set; }

        /// <summary>
        /// Needs ActTime in exact yyyyMMddHHmmss form (14 digits); any other shape makes ParseExact
        /// throw FormatException, so no request is returned.
        /// </summary>
        public static GaldarioParkInRequest From(Pub.Sync.HstParkEnter.HstParkEnterModel model) {
            if (model == null)
            {
                return null;
            }

            GaldarioParkInRequest request = new GaldarioParkInRequest();
            request.ParkNumber = Util.Config.Get("system.parkID");
            request.AreaName = Util.Config.ParkName;
            request.Plate = model.CarNumber;
            request.PlateColor = GaldarioUtil.GetCarColor(model.CarNumber);
            request.InTime = DateTime.ParseExact(model.ActTime, "yyyyMMddHHmmss",
                      System.Globalization.CultureInfo.CurrentCulture);
            request.InImage = model.HZfile;
            // Fixed text for every request built here, as entries come from camera records.
            request.OpenGateMode = "摄像机开闸";

            // Only when GetCarType returns "1" and IsBookingCar also returns "1" is the car a
            // booking car (预约车); every other combination ends as an owner car (业主车).
            if (GaldarioUtil.GetCarType(model.CarNumber) == "1")
            {
                if (GaldarioUtil.IsBookingCar(model.CarNumber) == "1")
                {
                    request.CarType = "预约车";
                }
                else
                {
                    request.CarType = "业主车";
                }
            }
            else
            {
                request.CarType = "业主车";
            }

            // If no user is found for the plate's user key, Phone, UserIdCard, UserName and Memo
            // stay null.
            string userKey = GaldarioUtil.GetUserNo(model.CarNumber);
            UserModel user = GaldarioUtil.GetUser(userKey);
            if (user != null)
            {
                request.Phone = user.Mobile;
                request.UserIdCard = user.IdentityNo;
                request.UserName = user.FstName;
                request.Memo = "";
            }
            request.Channel = model.ControllerName;
            return request;
        }
    }
}
