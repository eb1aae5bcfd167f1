/*
 * Data contract for one house relationship, located by village, building and house codes, with a
 * numeric relation code and a list of PersonBase entries; PersonHouseRelationData holds a list of
 * these.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


namespace tordenia.os.Custom.RalraVia.Person
{
    [DataContract]
    [Serializable]
    public class PersonHouseRelationship
    {
        private String villageCode;
        private String buildingCode;
        private String houseCode;
        private int houseRelCode;
        private List<PersonBase> target;

        /// <summary>
        /// The three location codes are required and always written, so a null code is emitted as
        /// null rather than dropped.
        /// </summary>
        [DataMember(Name = "villageCode", IsRequired = true, EmitDefaultValue = true)]
        public String VillageCode
        {
            get { return this.villageCode; }
            set { this.villageCode = value; }
        }

        [DataMember(Name = "buildingCode", IsRequired = true, EmitDefaultValue = true)]
        public String BuildingCode
        {
            get { return this.buildingCode; }
            set { this.buildingCode = value; }
        }

        [DataMember(Name = "houseCode", IsRequired = true, EmitDefaultValue = true)]
        public String HouseCode
        {
            get { return this.houseCode; }
            set { this.houseCode = value; }
        }

        /// <summary>
        /// A relation code of 0 is not emitted and reads back as 0, indistinguishable from an
        /// absent one.
        /// </summary>
        [DataMember(Name = "houseRelCode", IsRequired = false, EmitDefaultValue = false)]
        public int HouseRelCode
        {
            get { return this.houseRelCode; }
            set { this.houseRelCode = value; }
        }

        /// <summary>
        /// Only a null list is omitted; an empty list is still written.
        /// </summary>
        [DataMember(Name = "target", IsRequired = false, EmitDefaultValue = false)]
        public List<PersonBase> Target
        {
            get { return this.target; }
            set { this.target = value; }
        }
    }
}
