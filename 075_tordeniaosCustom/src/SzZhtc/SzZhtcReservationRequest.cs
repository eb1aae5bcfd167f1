/*
 * Data contract for a request with code, park and plate strings, three optional vehicle integers,
 * two time strings, four integer type fields and two free-text fields. The empty constructor sets
 * none of them, so strings start null and integers start at 0.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzZhtc
{
    [DataContract]
    public class SzZhtcReservationRequest
    {
        private string bookCode;

        [DataMember(Name = "bookCode")]
        public string BookCode
        {
            set { bookCode = value; }
            get { return bookCode; }
        }

        private string parkCode;

        [DataMember(Name = "parkCode")]
        public string ParkCode
        {
            set { parkCode = value; }
            get { return parkCode; }
        }

        private string plateNo;

        [DataMember(Name = "plateNo")]
        public string PlateNo
        {
            set { plateNo = value; }
            get { return plateNo; }
        }

        private int plateColor;

        /// <summary>
        /// EmitDefaultValue = false drops plateColor from the output when it is 0, and IsRequired =
        /// false lets input omit it, leaving it 0. carColor and carModel are marked the same way,
        /// so none of the three can send an explicit 0.
        /// </summary>
        [DataMember(Name = "plateColor", EmitDefaultValue = false, IsRequired = false)]
        public int PlateColor
        {
            set { plateColor = value; }
            get { return plateColor; }
        }

        private int carColor;

        [DataMember(Name = "carColor", EmitDefaultValue = false, IsRequired = false)]
        public int CarColor
        {
            set { carColor = value; }
            get { return carColor; }
        }

        private int carModel;

        [DataMember(Name = "carModel", EmitDefaultValue = false, IsRequired = false)]
        public int CarModel
        {
            set { carModel = value; }
            get { return carModel; }
        }

        private string bookTime;

        /// <summary>
        /// bookTime and overTime are plain strings; no date format is checked or produced here.
        /// </summary>
        [DataMember(Name = "bookTime")]
        public string BookTime
        {
            set { bookTime = value; }
            get { return bookTime; }
        }

        private string overTime;

        [DataMember(Name = "overTime")]
        public string OverTime
        {
            set { overTime = value; }
            get { return overTime; }
        }

        private int obligatTime;

        /// <summary>
        /// obligatTime, bookType, operateType and spaceType have no EmitDefaultValue setting, so
        /// they are written even while still 0 after construction.
        /// </summary>
        [DataMember(Name = "obligatTime")]
        public int ObligatTime
        {
            set { obligatTime = value; }
            get { return obligatTime; }
        }

        private int bookType;

        [DataMember(Name = "bookType")]
        public int BookType
        {
            set { bookType = value; }
            get { return bookType; }
        }

        private int operateType;

        [DataMember(Name = "operateType")]
        public int OperateType
        {
            set { operateType = value; }
            get { return operateType; }
        }

        private int spaceType;

        [DataMember(Name = "spaceType")]
        public int SpaceType
        {
            set { spaceType = value; }
            get { return spaceType; }
        }

        private string field1;

        /// <summary>
        /// field1 and field2 have no emission setting either, so they are written even while still
        /// null.
        /// </summary>
        [DataMember(Name = "field1")]
        public string Field1
        {
            set { field1 = value; }
            get { return field1; }
        }

        private string field2;

        [DataMember(Name = "field2")]
        public string Field2
        {
            set { field2 = value; }
            get { return field2; }
        }

        public SzZhtcReservationRequest()
        {
        }
    }
}
