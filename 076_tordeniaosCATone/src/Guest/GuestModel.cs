/*
 * Carries one guest's details as a data contract deriving from ResultData: name, gender code,
 * mobile, identity type and number, licence plate and photo fields. Each property reads and writes
 * its private field with no checks, and DataMember marks it for serialization.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Guest
{
    /// <summary>
    /// With DataContract on the class, serialization is opt-in, so only members that carry
    /// DataMember are written; here that is every public property.
    /// </summary>
    [DataContract]
    public class GuestModel : tordenia.os.Util.ResultData
    {
        private long _autoid;
        [DataMember]
        public long AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        private string _username;
        [DataMember]
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// Gender is stored as a raw int, and nothing in this class maps or validates the code.
        /// </summary>
        private int _gender;
        [DataMember]
        public int Gender
        {
            get { return _gender; }
            set { _gender = value; }
        }

        private string _mobile;
        [DataMember]
        public string Mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }
        /// <summary>
        /// IdentityType is also a raw int code; IdentityNo is kept as a separate string and is not
        /// checked against it.
        /// </summary>
        private int _identitytype;
        [DataMember]
        public int IdentityType
        {
            get { return _identitytype; }
            set { _identitytype = value; }
        }

        private string _identityno;
        [DataMember]
        public string IdentityNo
        {
            get { return _identityno; }
            set { _identityno = value; }
        }

        private string _licenseplate;
        [DataMember]
        public string LicensePlate
        {
            get { return _licenseplate; }
            set { _licenseplate = value; }
        }

        /// <summary>
        /// FacePhotoUrl and FacePhoto are independent strings, so setting one does not touch the
        /// other.
        /// </summary>
        private string _facephotourl;
        [DataMember]
        public string FacePhotoUrl
        {
            get { return _facephotourl; }
            set { _facephotourl = value; }
        }

        private string _facephoto;
        [DataMember]
        public string FacePhoto
        {
            get { return _facephoto; }
            set { _facephoto = value; }
        }

        private string _identityphoto;
        [DataMember]
        public string IdentityPhoto
        {
            get { return _identityphoto; }
            set { _identityphoto = value; }
        }
    }
}
