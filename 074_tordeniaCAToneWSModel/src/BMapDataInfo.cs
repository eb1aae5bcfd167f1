/*
 * Holds one map point as a data contract: an integer id, a longitude/latitude pair, and title and
 * content text. Every property passes straight through to its backing field, with no checks and no
 * change notification.
 */
namespace tordenia.CATone.WSModel
{
    using System.Runtime.Serialization;

    [DataContract]
    public class BMapDataInfo : ResultData
    {
        private int idField;
        private double longitudeField;
        private double latitudeField;
        private string titleField;
        private string contentField;

        /// <summary>
        /// The explicit Name makes the serialized member "id" rather than "ID", and longitude,
        /// latitude, title and content are lowercased the same way, so renaming a property does not
        /// change the contract.
        /// </summary>
        [DataMember(Name = "id")]
        public int ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <summary>
        /// Longitude and latitude are doubles with no range check, so any value, including NaN, is
        /// stored as given.
        /// </summary>
        [DataMember(Name = "longitude")]
        public double Longitude
        {
            get
            {
                return this.longitudeField;
            }
            set
            {
                this.longitudeField = value;
            }
        }

        [DataMember(Name = "latitude")]
        public double Latitude
        {
            get
            {
                return this.latitudeField;
            }
            set
            {
                this.latitudeField = value;
            }
        }

        [DataMember(Name = "title")]
        public string Title
        {
            get
            {
                return this.titleField;
            }
            set
            {
                this.titleField = value;
            }
        }

        [DataMember(Name = "content")]
        public string Content
        {
            get
            {
                return this.contentField;
            }
            set
            {
                this.contentField = value;
            }
        }
    }
}
