/*
 * Carries one video controller's settings and bookkeeping as plain properties with no loading
 * logic. It holds its address and port, its location, enrolment and binding flags, and nullable
 * operator and timestamp fields. The Acss_FaceEnroll entries belonging to it hang off FaceEnrolls,
 * a list that starts out null.
 */
using System;
using System.Collections.Generic;

namespace ALROREN.AM.Entity
{
    [Serializable]
    public class Acss_VideoCtrl
    {
        public Acss_VideoCtrl()
        { }
        #region Model
        private string _controllerno;
        private string _address;
        private int _portno;
        private string _location;
        /// <summary>
        /// Both flags default to false on a new instance.
        /// </summary>
        private bool _isenroll;
        private bool _isbind;
        private string _serialno;
        private string _remark;
        /// <summary>
        /// The creator and last-modifier IDs and times are nullable, so an unset value stays null
        /// rather than 0 or DateTime.MinValue.
        /// </summary>
        private int? _coperid;
        private DateTime? _cdatetime;
        private int? _lmoperid;
        private DateTime? _lmdatetime;
        private DateTime? _lrfacedatetime;
        private DateTime? _lririecorddatetime;
        private DateTime? _ldfacedatetime;
        /// <summary>
        /// The constructor does not create this list, so FaceEnrolls returns null until one is
        /// assigned. Callers must check before adding or iterating.
        /// </summary>
        private List<Acss_FaceEnroll> _faceenrolls;

        public string ControllerNo
        {
            set { _controllerno = value; }
            get { return _controllerno; }
        }
        public string Address
        {
            set { _address = value; }
            get { return _address; }
        }
        public int PortNo
        {
            set { _portno = value; }
            get { return _portno; }
        }
        public string Location
        {
            set { _location = value; }
            get { return _location; }
        }
        public bool IsEnroll
        {
            set { _isenroll = value; }
            get { return _isenroll; }
        }
        public bool IsBind
        {
            set { _isbind = value; }
            get { return _isbind; }
        }
        public string SerialNo
        {
            set { _serialno = value; }
            get { return _serialno; }
        }
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        public int? COperID
        {
            set { _coperid = value; }
            get { return _coperid; }
        }
        public DateTime? CDateTime
        {
            set { _cdatetime = value; }
            get { return _cdatetime; }
        }
        public int? LMOperID
        {
            set { _lmoperid = value; }
            get { return _lmoperid; }
        }
        public DateTime? LMDateTime
        {
            set { _lmdatetime = value; }
            get { return _lmdatetime; }
        }
        /// <summary>
        /// 人脸数据上传信息
        /// </summary>
        public DateTime? LRFaceDateTime
        {
            set { _lrfacedatetime = value; }
            get { return _lrfacedatetime; }
        }
        /// <summary>
        /// 设备记录上传信息
        /// </summary>
        public DateTime? LRIORecordDateTime
        {
            set { _lririecorddatetime = value; }
            get { return _lririecorddatetime; }
        }
        /// <summary>
        /// 下载信息
        /// </summary>
        public DateTime? LDFaceDateTime
        {
            set { _ldfacedatetime = value; }
            get { return _ldfacedatetime; }
        }
        /// <summary>
        /// The setter stores the caller's list reference itself, so changes made through either
        /// reference are seen by both.
        /// </summary>
        public List<Acss_FaceEnroll> FaceEnrolls
        {
            set { _faceenrolls = value; }
            get { return _faceenrolls; }
        }
        #endregion Model

    }

}
