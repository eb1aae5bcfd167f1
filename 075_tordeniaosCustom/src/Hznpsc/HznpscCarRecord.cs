/*
 * Describes one vehicle entry or exit at a park as a data contract, serialized under the names
 * given in its DataMember attributes. Each property reads and writes its backing field directly,
 * with no checks. The static From builds an instance from a ParkInOutInfo and the caller's park
 * number, so From is the usual way to fill every field in one step.
 */
using tordenia.os.Util;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using tordenia.os.Custom.JalneRel;

namespace tordenia.os.Custom.Hznpsc
{
    [DataContract]
    public class HznpscCarRecord : HznpscResquest
    {
        private string parkNumber;

        private string orderId;

        private string plate;

        private string plateColor;

        private string imageName;

        private string doTime;

        private string passageway;

        private string inOutType;

        [DataMember(Name = "parkNumber")]
        public string ParkNumber
        {
            get => parkNumber;
            set => parkNumber = value;
        }

        [DataMember(Name = "orderId")]
        public string OrderID
        {
            get => orderId;
            set => orderId = value;
        }

        [DataMember(Name = "Plate")]
        public string Plate
        {
            get => plate;
            set => plate = value;
        }

        [DataMember(Name = "plateColor")]
        public string PlateColor
        {
            get => plateColor;
            set => plateColor = value;
        }

        [DataMember(Name = "imageName")]
        public string ImageName
        {
            get => imageName;
            set => imageName = value;
        }

        [DataMember(Name = "doTime")]
        public string DoTime
        {
            get => doTime;
            set => doTime = value;
        }

        [DataMember(Name = "Passageway")]
        public string Passageway
        {
            get => passageway;
            set => passageway = value;
        }

        [DataMember(Name = "inOutType")]
        public string InOutType
        {
            get => inOutType;
            set => inOutType = value;
        }

        /// <summary>
        /// Copies the time, plate number, plate colour, image and the lane's FullName from model
        /// unchanged. OrderID is set to null, and model is not checked, so a null model throws
        /// NullReferenceException.
        /// </summary>
        public static HznpscCarRecord From(string parkNumber, ParkInOutInfo model)
        {
            // InOut "0" becomes "1", and any other value becomes "2", including "1", null or an
            // empty string. For example, InOut "1" gives InOutType "2".
            return new HznpscCarRecord { ParkNumber = parkNumber, OrderID = null, DoTime = model.Time, Plate = model.PlateNo, PlateColor = model.PlateColor, ImageName = model.Image, Passageway = model.FullName, InOutType = model.InOut == "0" ? "1" : "2" };
        }
    }
}
