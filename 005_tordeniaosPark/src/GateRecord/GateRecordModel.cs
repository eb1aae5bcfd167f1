/*
 * Holds one car park gate record as a data contract, with each value kept in a private backing
 * field behind a plain get/set property. Only members marked DataMember are serialized, under the
 * camel-case names given. The sequence number, in/out type, out date, upload flag and upload date
 * are therefore never written or read by the serializer.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.GateRecord
{
    /// <summary>
    /// 闸机记录
    /// </summary>
    [DataContract]
    public class GateRecordModel
    {
        private string _parkid;
        /// <summary>
        /// The serialized name differs from the property name, so incoming data must use carParkId,
        /// and LicensePlate likewise travels as plateNumber.
        /// </summary>
        [DataMember(Name = "carParkId")]
        public string CarParkID
        {
            get { return _parkid; }
            set { _parkid = value; }
        }

        /// <summary>
        /// Has no DataMember attribute, so the data contract serializer skips it and it stays 0
        /// after deserialization.
        /// </summary>
        private Int64 _seqno;
        public Int64 SeqNo
        {
            get { return _seqno; }
            set { _seqno = value; }
        }

        private string _carno;
        [DataMember(Name = "plateNumber")]
        public string LicensePlate
        {
            get { return _carno; }
            set { _carno = value; }
        }

        private string _cardno;
        [DataMember(Name = "cardNo")]
        public string CardNo
        {
            get { return _cardno; }
            set { _cardno = value; }
        }

        private Int32 _inouttype;
        public Int32 InOutType
        {
            get { return _inouttype; }
            set { _inouttype = value; }
        }

        /// <summary>
        /// InDate and CreateDate are strings, unlike OutDate and UploadDate. Their format is
        /// whatever the sender supplies, since nothing here parses or checks it.
        /// </summary>
        private string _indate;
        [DataMember(Name = "startDate")]
        public string InDate
        {
            get { return _indate; }
            set { _indate = value; }
        }

        /// <summary>
        /// Not serialized and a non-nullable DateTime, so it holds DateTime.MinValue until code
        /// sets it.
        /// </summary>
        private DateTime _outdate;
        public DateTime OutDate
        {
            get { return _outdate; }
            set { _outdate = value; }
        }

        private Int32 _gatestatus;
        [DataMember(Name = "gateStatus")]
        public Int32 GateStatus
        {
            get { return _gatestatus; }
            set { _gatestatus = value; }
        }

        private string _remark;
        [DataMember(Name = "gateStatusInfo")]
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        private string _createdate;
        [DataMember(Name = "createDate")]
        public string CreateDate
        {
            get { return _createdate; }
            set { _createdate = value; }
        }

        /// <summary>
        /// The upload flag and upload date carry no DataMember, so like SeqNo they stay out of the
        /// serialized form.
        /// </summary>
        private Int32 _uploadflag;
        public Int32 UploadFlag
        {
            get { return _uploadflag; }
            set { _uploadflag = value; }
        }

        private DateTime _uploaddate;
        public DateTime UploadDate
        {
            get { return _uploaddate; }
            set { _uploaddate = value; }
        }
    }
}
