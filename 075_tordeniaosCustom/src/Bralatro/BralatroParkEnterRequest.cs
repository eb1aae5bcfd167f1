/*
 * Models the JSON body for a vehicle-entry upload. Only the private fields carry [DataMember], so
 * a data-contract serializer writes them under the listed wire names. The public properties are
 * plain accessors over those fields. The static From method is the usual way to fill one: it takes
 * an HstParkEnterModel and mixes in config and clock values.
 */
using System;
using tordenia.os.Util;
using tordenia.os.Pub.Sync.HstParkEnter;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Bralatro
{
    [DataContract]
    public class BralatroParkEnterRequest  :BralatroResquest
    {
        public BralatroParkEnterRequest()
        {
            // Presets the entry-mode text, so every request carries it unless a caller overwrites
            // InDoorType after construction.
            this.InDoorType = "自动";
        }

        [DataMember(Name = "inTicket")]
        private string parkingSerial;
        public string ParkingSerial
        {
            get { return this.parkingSerial; }
            set { this.parkingSerial = value; }
        }

        [DataMember(Name = "carCode")]
        private string plate;
        public string Plate
        {
            get { return this.plate; }
            set { this.plate = value; }
        }

        [DataMember(Name = "codeColor")]
        private string color;
        public string Color
        {
            get { return this.color; }
            set { this.color = value; }
        }


        [DataMember(Name = "parkCode")]
        private string parkCode;
        public string ParkCode
        {
            get { return this.parkCode; }
            set { this.parkCode = value; }
        }

        [DataMember(Name = "inWayId")]
        private string enterID;
        public string EnterID
        {
            get { return this.enterID; }
            set { this.enterID = value; }
        }


        [DataMember(Name = "inWayName")]
        private string enterGate;
        public string EnterGate
        {
            get { return this.enterGate; }
            set { this.enterGate = value; }
        }

        [DataMember(Name = "inTime")]
        private string enterTime;
        public string EnterTime
        {
            get { return this.enterTime; }
            set { this.enterTime = value; }
        }



        [DataMember(Name = "inDoorType")]
        private string inDoorType;
        public string InDoorType
        {
            get { return this.inDoorType; }
            set { this.inDoorType = value; }
        }

        /// <summary>
        /// With EmitDefaultValue=false, inCarType is left out of the output entirely while carType
        /// is null, instead of being written as null.
        /// </summary>
        [DataMember(Name = "inCarType",EmitDefaultValue=false,IsRequired=false)]
        private string carType;
        public string CarType
        {
            get { return this.carType; }
            set { this.carType = value; }
        }

        [DataMember(Name = "uploadTime")]
        private string uploadTime;
        public string UploadTime
        {
            get { return this.uploadTime; }
            set { this.uploadTime = value; }
        }

        public static BralatroParkEnterRequest From(HstParkEnterModel model)
        {

            // The park code comes from BralatroConfig, not from the model, and UploadTime is the
            // current clock time rather than the event time. ActTime is parsed from its long text
            // form and reformatted through DateUtil. int.Parse throws if VoucherType is null or
            // not numeric, and From does not catch that.
            var req = new BralatroParkEnterRequest() { ParkCode=BralatroConfig.ParkCode, ParkingSerial=model.BizSn.ToString(), Plate=model.CarNumber,  Color= BralatroUtil.GetPlateColor(model.PlateColor), EnterTime= DateUtil.Format(DateUtil.FromLongText(model.ActTime)), EnterID=model.ControllerNo, EnterGate=model.ControllerName, CarType=BralatroUtil.GetCarTypeDesc(int.Parse(model.VoucherType)), UploadTime = DateUtil.Format(DateTime.Now) };

            return req;
        }
    }
}
