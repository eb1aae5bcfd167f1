/*
 * Holds one vehicle in/out parking record as a data contract whose properties serialize under the
 * camelCase names given in each DataMember attribute, so PlazaId is written as plazaId. Every
 * property only reads and writes its backing field, with no checks or conversion.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor.InOut
{
    /// <summary>
    /// Only the properties marked DataMember are serialized; the private fields carry no attribute
    /// and are reached only through those properties.
    /// </summary>
    [DataContract]
    public class InOutParkingData
    {
        private string plazaId;
        private string _mchId;
        private string carLicense;
        private int inOutTime;
        private string carBrand;
        private string carColor;
        /// <summary>
        /// The fee is kept as text, so its number format is whatever the code that sets it chooses.
        /// </summary>
        private string parkingFee;
        private int dataType;
        private string sentryBox;
        private int _carSize;

        [DataMember(Name = "plazaId")]
        public string PlazaId
        {
            get { return plazaId; }
            set { plazaId = value; }
        }

        /// <summary>
        /// Unlike the other properties, this one is itself named in lower case; the wire name is
        /// mchId either way because the attribute sets it explicitly.
        /// </summary>
        [DataMember(Name = "mchId")]
        public string mchId
        {
            get { return _mchId; }
            set { _mchId = value; }
        }

        [DataMember(Name = "carLicense")]
        public string CarLicense
        {
            get { return carLicense; }
            set { carLicense = value; }
        }

        [DataMember(Name = "inOutTime")]
        public int InOutTime
        {
            get { return inOutTime; }
            set { inOutTime = value; }
        }

        [DataMember(Name = "carBrand")]
        public string CarBrand
        {
            get { return carBrand; }
            set { carBrand = value; }
        }

        [DataMember(Name = "carColor")]
        public string CarColor
        {
            get { return carColor; }
            set { carColor = value; }
        }

        [DataMember(Name = "parkingFee")]
        public string ParkingFee
        {
            get { return parkingFee; }
            set { parkingFee = value; }
        }

        [DataMember(Name = "dataType")]
        public int DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }

        [DataMember(Name = "sentryBox")]
        public string SentryBox
        {
            get { return sentryBox; }
            set { sentryBox = value; }
        }

        [DataMember(Name = "carSize")]
        public int CarSize
        {
            get { return _carSize; }
            set { _carSize = value; }
        }
    }
}
