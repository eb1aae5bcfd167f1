/*
 * Data contract for a person record. Private fields hold the values, and each public property
 * marked DataMember maps to a serialized member name. The first seventeen members use explicit
 * names with EmitDefaultValue = true, so they are written even when null or zero. The last five
 * leave out default values, and all but AcceptTime take the property name as the member name.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Person
{
    /// <summary>
    /// Serializable allows field-based serializers as well. Because DataContract is present, the
    /// data contract serializers use only the DataMember properties.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PersonGetInfoBasic
    {
        /// <summary>
        /// None of these backing fields is marked DataMember, so under the data contract only the
        /// properties below are serialized and these field names never appear in the output.
        /// </summary>
        private int credentialTypeValue;
        private string credentialNoValue;
        private string personCodeValue;
        private string peopleNameValue;
        private string sexValue;
        private int sexCodeValue;
        private string peopleTypeValue;
        private string domicileValue;
        private string entranceTypeValue;
        private int entranceTypeCodeValue;
        private string nationValue;
        private string nationCodeValue;
        /// <summary>
        /// Holds several numbers, serialized as an array under "phone". A null array is still
        /// written, because defaults are emitted.
        /// </summary>
        private string[] phoneValue;
        private string idCardPicUrlValue;
        private string picServerUrlValue;
        private string idPicUrlValue;
        private string residenceValue;
        private DateTime acceptTime;
        private int roomID;
        private string userNo;
        private string idPicBase4;
        private bool isNewUser;

        /// <summary>
        /// IsRequired = false lets a reader accept data with no credentialType key, which leaves
        /// the value at 0; that result looks the same as a 0 that was sent.
        /// </summary>
        [DataMember(Name = "credentialType", IsRequired = false, EmitDefaultValue = true)]
        public int credentialType
        {
            get { return credentialTypeValue; }
            set { credentialTypeValue = value; }
        }

        [DataMember(Name = "credentialNo", IsRequired = false, EmitDefaultValue = true)]
        public string credentialNo
        {
            get { return credentialNoValue; }
            set { credentialNoValue = value; }
        }

        [DataMember(Name = "personCode", IsRequired = false, EmitDefaultValue = true)]
        public string personCode
        {
            get { return personCodeValue; }
            set { personCodeValue = value; }
        }

        [DataMember(Name = "peopleName", IsRequired = false, EmitDefaultValue = true)]
        public string peopleName
        {
            get { return peopleNameValue; }
            set { peopleNameValue = value; }
        }

        [DataMember(Name = "sex", IsRequired = false, EmitDefaultValue = true)]
        public string sex
        {
            get { return sexValue; }
            set { sexValue = value; }
        }

        [DataMember(Name = "sexCode", IsRequired = false, EmitDefaultValue = true)]
        public int sexCode
        {
            get { return sexCodeValue; }
            set { sexCodeValue = value; }
        }

        [DataMember(Name = "peopleType", IsRequired = false, EmitDefaultValue = true)]
        public string peopleType
        {
            get { return peopleTypeValue; }
            set { peopleTypeValue = value; }
        }

        [DataMember(Name = "domicile", IsRequired = false, EmitDefaultValue = true)]
        public string domicile
        {
            get { return domicileValue; }
            set { domicileValue = value; }
        }

        [DataMember(Name = "entranceType", IsRequired = false, EmitDefaultValue = true)]
        public string entranceType
        {
            get { return entranceTypeValue; }
            set { entranceTypeValue = value; }
        }

        [DataMember(Name = "entranceTypeCode", IsRequired = false, EmitDefaultValue = true)]
        public int entranceTypeCode
        {
            get { return entranceTypeCodeValue; }
            set { entranceTypeCodeValue = value; }
        }

        [DataMember(Name = "nation", IsRequired = false, EmitDefaultValue = true)]
        public string nation
        {
            get { return nationValue; }
            set { nationValue = value; }
        }

        [DataMember(Name = "nationCode", IsRequired = false, EmitDefaultValue = true)]
        public string nationCode
        {
            get { return nationCodeValue; }
            set { nationCodeValue = value; }
        }

        [DataMember(Name = "phone", IsRequired = false, EmitDefaultValue = true)]
        public string[] phone
        {
            get { return phoneValue; }
            set { phoneValue = value; }
        }

        [DataMember(Name = "idCardPicUrl", IsRequired = false, EmitDefaultValue = true)]
        public string idCardPicUrl
        {
            get { return idCardPicUrlValue; }
            set { idCardPicUrlValue = value; }
        }

        [DataMember(Name = "picServerUrl", IsRequired = false, EmitDefaultValue = true)]
        public string picServerUrl
        {
            get { return picServerUrlValue; }
            set { picServerUrlValue = value; }
        }

        /// <summary>
        /// The serialized name is "IDPicUrl", with capital letters, unlike the camelCase names
        /// around it, so incoming data must use exactly that casing.
        /// </summary>
        [DataMember(Name = "IDPicUrl", IsRequired = false, EmitDefaultValue = true)]
        public string IDPicUrl
        {
            get { return idPicUrlValue; }
            set { idPicUrlValue = value; }
        }

        [DataMember(Name = "residence", IsRequired = false, EmitDefaultValue = true)]
        public string residence
        {
            get { return residenceValue; }
            set { residenceValue = value; }
        }

        /// <summary>
        /// EmitDefaultValue = false drops the member when AcceptTime is DateTime.MinValue, the
        /// default of an unset DateTime, so an unset time is left out rather than written.
        /// </summary>
        [DataMember(Name = "acceptTime", IsRequired = false, EmitDefaultValue = false)]
        public DateTime AcceptTime
        {
            get { return acceptTime; }
            set { acceptTime = value; }
        }

        /// <summary>
        /// No Name is given, so the member is named RoomID after the property, and a value of 0 is
        /// left out of the output.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int RoomID
        {
            get { return roomID; }
            set { roomID = value; }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string UserNo
        {
            get { return userNo; }
            set { userNo = value; }
        }

        /// <summary>
        /// Named IDPicBase4 after the property; a null value is left out of the output.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string IDPicBase4
        {
            get { return idPicBase4; }
            set { idPicBase4 = value; }
        }

        /// <summary>
        /// Written only when true, because false is the default and EmitDefaultValue is false. A
        /// reader treats a missing member as false.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public bool IsNewUser
        {
            get { return isNewUser; }
            set { isNewUser = value; }
        }
    }
}
