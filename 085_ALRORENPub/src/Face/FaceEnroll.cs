/*
 * Defines two data carriers for face handling. FaceEnrollModel is a serializable record of a
 * person's face enrollment, holding identity fields, image and feature strings, audit stamps and
 * three separate grant objects. FaceSnapResponse is a ResponseBase result that adds a face picture
 * string. Neither type holds logic; values flow in and out through plain properties.
 */
using System;

namespace ALROREN.Pub.Face
{
    /// <summary>
    /// Marked Serializable rather than DataContract, so formatter-based serialization captures the
    /// private backing fields, not the properties. Renaming a field changes the serialized shape.
    /// </summary>
    [Serializable]
    public class FaceEnrollModel
    {
        private string _UUID;

        public string UUID
        {
            get { return _UUID; }
            set { _UUID = value; }
        }
        private string _UserNo;

        public string UserNo
        {
            get { return _UserNo; }
            set { _UserNo = value; }
        }
        private string _UserName;

        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        private string _MobileNo;

        public string MobileNo
        {
            get { return _MobileNo; }
            set { _MobileNo = value; }
        }
        private DateTime _RegisterTime;

        public DateTime RegisterTime
        {
            get { return _RegisterTime; }
            set { _RegisterTime = value; }
        }
        /// <summary>
        /// CardType, Gender and the audit fields are nullable and stay null until set.
        /// CertificationType and Status are plain shorts, so they default to 0.
        /// </summary>
        private short? _CardType;

        public short? CardType
        {
            get { return _CardType; }
            set { _CardType = value; }
        }
        private string _CardID;

        public string CardID
        {
            get { return _CardID; }
            set { _CardID = value; }
        }
        private string _IDCard;

        public string IDCard
        {
            get { return _IDCard; }
            set { _IDCard = value; }
        }
        private short _CertificationType;

        public short CertificationType
        {
            get { return _CertificationType; }
            set { _CertificationType = value; }
        }
        private short? _Gender;

        public short? Gender
        {
            get { return _Gender; }
            set { _Gender = value; }
        }
        /// <summary>
        /// Image and feature data are held as strings, and nothing here checks their format or
        /// size.
        /// </summary>
        private string _FaceImgData;

        public string FaceImgData
        {
            get { return _FaceImgData; }
            set { _FaceImgData = value; }
        }
        private string _FaceFeature;

        public string FaceFeature
        {
            get { return _FaceFeature; }
            set { _FaceFeature = value; }
        }
        private short _Status;

        public short Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        private string _Remark;

        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }
        /// <summary>
        /// The C-prefixed and LM-prefixed pairs each hold an operator ID with a timestamp. The two
        /// halves of each pair are set independently, so one can be present without the other.
        /// </summary>
        private int? _COperID;

        public int? COperID
        {
            get { return _COperID; }
            set { _COperID = value; }
        }
        private DateTime? _CDateTime;

        public DateTime? CDateTime
        {
            get { return _CDateTime; }
            set { _CDateTime = value; }
        }
        private int? _LMOperID;

        public int? LMOperID
        {
            get { return _LMOperID; }
            set { _LMOperID = value; }
        }
        private DateTime? _LMDateTime;

        public DateTime? LMDateTime
        {
            get { return _LMDateTime; }
            set { _LMDateTime = value; }
        }

        /// <summary>
        /// Access, Gate and Elev are separate grant objects of the same type. Each may be null, and
        /// setting one does not affect the others.
        /// </summary>
        private PubFaceGrantModel _Access;

        public PubFaceGrantModel Access
        {
            get { return _Access; }
            set { _Access = value; }
        }

        private PubFaceGrantModel _Gate;

        public PubFaceGrantModel Gate
        {
            get { return _Gate; }
            set { _Gate = value; }
        }

        private PubFaceGrantModel _Elev;

        public PubFaceGrantModel Elev
        {
            get { return _Elev; }
            set { _Elev = value; }
        }
    }

    public class FaceSnapResponse : ResponseBase
    {
        private string _FacePic;
        public string FacePic
        {
            get { return _FacePic; }
            set { _FacePic = value; }
        }

        /// <summary>
        /// Both constructors only forward to ResponseBase, so FacePic stays null until it is
        /// assigned after construction.
        /// </summary>
        public FaceSnapResponse(int code)
            : base(code)
        {
        }

        public FaceSnapResponse(int code, string message)
            : base(code, message)
        {

        }
    }
}
