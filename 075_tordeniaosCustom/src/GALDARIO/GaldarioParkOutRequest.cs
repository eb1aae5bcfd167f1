/*
 * Builds the body of a vehicle exit report from a park-leave record and exposes it through
 * DataContract members whose serialized names are camelCase. From copies the plate, exit time,
 * exit image and exit channel straight from the record. It fills the rest through GaldarioUtil
 * lookups keyed by the plate: colour, entry image, car category, owner and entry controller. Park
 * number and area name come from Config. Fields whose lookup finds nothing keep their defaults, so
 * a serialized request may hold nulls.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

using tordenia.os.Util;
using tordenia.os.Pub.User;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Park.Controller;

namespace tordenia.os.Custom.GALDARIO
{
    /// <summary>
    /// 车辆出场上报请求
    /// </summary>
    [DataContract]
    public class GaldarioParkOutRequest
    {
        private string parkNumberField;
        private string areaNameField;
        private string plateField;
        private string plateColorField;
        /// <summary>
        /// The DateTime members would default to DateTime.MinValue, but From always assigns both
        /// times or throws.
        /// </summary>
        private DateTime inTimeField;
        private DateTime outTimeField;
        private string inImageField;
        private string outImageField;
        private string inChannelField;
        private string outChannelField;
        private string openGateModeField;
        private string carTypeField;
        private string userIdCardField;
        private string userNameField;
        private string phoneField;
        private string memoField;

        /// <summary>
        /// The Name on each DataMember, not the property name, is the key used when the object is
        /// serialized.
        /// </summary>
        [DataMember(Name = "parkNumber")]
        public string ParkNumber
        {
            get { return this.parkNumberField; }
            set { this.parkNumberField = value; }
        }

        [DataMember(Name = "areaName")]
        public string AreaName
        {
            get { return this.areaNameField; }
            set { this.areaNameField = value; }
        }

        [DataMember(Name = "plate")]
        public string Plate
        {
            get { return this.plateField; }
            set { this.plateField = value; }
        }

        [DataMember(Name = "plateColor")]
        public string PlateColor
        {
            get { return this.plateColorField; }
            set { this.plateColorField = value; }
        }

        [DataMember(Name = "inTime")]
        public DateTime InTime
        {
            get { return this.inTimeField; }
            set { this.inTimeField = value; }
        }

        [DataMember(Name = "outTime")]
        public DateTime OutTime
        {
            get { return this.outTimeField; }
            set { this.outTimeField = value; }
        }

        [DataMember(Name = "inImage")]
        public string InImage
        {
            get { return this.inImageField; }
            set { this.inImageField = value; }
        }

        [DataMember(Name = "outImage")]
        public string OutImage
        {
            get { return this.outImageField; }
            set { this.outImageField = value; }
        }

        [DataMember(Name = "inChannel")]
        public string InChannel
        {
            get { return this.inChannelField; }
            set { this.inChannelField = value; }
        }

        [DataMember(Name = "outChannel")]
        public string OutChannel
        {
            get { return this.outChannelField; }
            set { this.outChannelField = value; }
        }

        [DataMember(Name = "openGateMode")]
        public string OpenGateMode
        {
            get { return this.openGateModeField; }
            set { this.openGateModeField = value; }
        }

        [DataMember(Name = "carType")]
        public string CarType
        {
            get { return this.carTypeField; }
            set { this.carTypeField = value; }
        }

        [DataMember(Name = "userIdCard")]
        public string UserIdCard
        {
            get { return this.userIdCardField; }
            set { this.userIdCardField = value; }
        }

        [DataMember(Name = "userName")]
        public string UserName
        {
            get { return this.userNameField; }
            set { this.userNameField = value; }
        }

        [DataMember(Name = "phone")]
        public string Phone
        {
            get { return this.phoneField; }
            set { this.phoneField = value; }
        }

        [DataMember(Name = "memo")]
        public string Memo
        {
            get { return this.memoField; }
            set { this.memoField = value; }
        }

        /// <summary>
        /// 由出场记录生成上报请求
        /// </summary>
        /// <param name="model">出场记录</param>
        /// <returns>出场上报请求,记录为空时返回null</returns>
        public static GaldarioParkOutRequest From(HstParkLeaveModel model)
        {
            // A null record yields null instead of a request, so callers must check the result
            // before using it.
            if (model == null)
            {
                return null;
            }

            GaldarioParkOutRequest request = new GaldarioParkOutRequest();
            request.ParkNumber = Config.Get("system.parkID");
            request.AreaName = Config.ParkName;
            request.Plate = model.CarNumber;
            request.PlateColor = GaldarioUtil.GetCarColor(model.CarNumber);
            // If the arrival value is text that Convert.ToDateTime cannot read, it throws and the
            // whole build stops.
            request.InTime = Convert.ToDateTime(model.HZarriveTime);
            // ActTime must be exactly 14 digits in year, month, day, hour, minute, second order;
            // any other length or a null throws, so no partly built request is returned.
            request.OutTime = DateTime.ParseExact(model.ActTime, "yyyyMMddHHmmss", CultureInfo.CurrentCulture);
            request.InImage = GaldarioUtil.GetPhotoIn(model.CarNumber);
            request.OutImage = model.HZfile;
            request.OpenGateMode = "摄像机开闸";

            // Both lookups must return "1" for the booking label. A car type of "1" that is not
            // booked, or any other car type, gets the owner-car label.
            if (GaldarioUtil.GetCarType(model.CarNumber) == "1" && GaldarioUtil.IsBookingCar(model.CarNumber) == "1")
            {
                request.CarType = "预约车";
            }
            else
            {
                request.CarType = "业主车";
            }

            string userNo = GaldarioUtil.GetUserNo(model.CarNumber);
            UserModel user = GaldarioUtil.GetUser(userNo);
            // Without a matching user, Phone, UserIdCard, UserName and Memo stay null rather than
            // empty.
            if (user != null)
            {
                request.Phone = user.Mobile;
                request.UserIdCard = user.IdentityNo;
                request.UserName = user.FstName;
                request.Memo = "";
            }

            // Looks up the entry controller number for this plate by passing the InControllerNo
            // key.
            string inControllerNo = GaldarioUtil.GetOutControllerNo(model.CarNumber, "InControllerNo");
            if (!string.IsNullOrEmpty(inControllerNo))
            {
                ControllerModel controller = GaldarioUtil.GetControllerModel(inControllerNo);
                // A number with no matching controller leaves InChannel null, while a missing
                // number sets it to empty, so the two cases serialize differently.
                if (controller != null)
                {
                    request.InChannel = controller.FullName;
                }
            }
            else
            {
                request.InChannel = "";
            }

            // The exit channel comes from the record itself, not from a controller lookup.
            request.OutChannel = model.ControllerName;
            return request;
        }
    }
}
