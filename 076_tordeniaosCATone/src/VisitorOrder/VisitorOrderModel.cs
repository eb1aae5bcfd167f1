/*
 * Carries one visitor invitation record as a data contract: the visitor's identity, contact and
 * photo data, the person, company and cell being visited, the validity dates, approval settings,
 * car details, order status and creation and modification stamps. Every property is a plain
 * get/set over a private field with no validation. Every property and the four public fields at
 * the end are marked DataMember, so all of them are serialized. Because the class derives from
 * ResultData, it can be placed in a ResResult.List, like the models built in RoomBusiness.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.CATone.Msg;
using tordenia.os.CATone.User;

namespace tordenia.os.CATone.VisitorOrder
{
    /// <summary>
    /// 访客邀约
    /// </summary>
    [DataContract]
    public class VisitorOrderModel : ResultData
    {
        #region Model
        /// <summary>
        /// The backing fields start at 0, false or DateTime.MinValue for value types and at null
        /// for strings and nullable dates, until a setter runs.
        /// </summary>
        private long _autoid;
        private int _areaid;
        private string _orderno;
        private string _visitorname;
        private int _visitorsex;
        /// <summary>
        /// _visitoruserid and _visitorusername back VisitedUserID and VisitedName, and
        /// _visitedroomid and _visitedroomname back VisitedCellID and VisitedCellName, so searching
        /// by field name finds them under those property names.
        /// </summary>
        private int _visitoruserid;
        private string _visitorusername;
        private int _visitedsex;
        private int _visitoridentitytype;
        private string _visitoridentityno;
        private string _visitorfacephotourl;
        private string _visitorfacephoto;
        private string _visitoridentityphoto;
        private string _visitorphone;
        private string _visitedphone;
        private string _deptno;
        private string _deptname;
        private int _visitedcompanyid;
        private string _visitedcompanyname;
        private int _visitedroomid;
        private string _visitedroomname;
        private int _visitorapprovaltype;
        private int _visitorapprovalstep;
        private bool _enablefixedvisiteduser;
        /// <summary>
        /// _usefuldate and _expiredate are not nullable, so an instance whose dates were never set
        /// serializes DateTime.MinValue, while the nullable stamps below serialize as null.
        /// </summary>
        private DateTime _usefuldate;
        private DateTime _expiredate;
        private string _aim;
        private bool _visitbycar;
        private string _licenseplate;
        private int _cuserid;
        private DateTime? _cdatetime;
        /// <summary>
        /// _lmuserid is a string, while the creator ID _cuserid is an int.
        /// </summary>
        private string _lmuserid;
        private DateTime? _lmdatetime;
        private int _orderstatus;
        private string _qrcode;
        private string _areaname;
        private string _areaids;
        private int _recordtype;
        private DateTime? _cdatetimestart;
        private DateTime? _cdatetimeend;
        private string _parkbookingorderno;
        private string _accompanynameandphone;
        private string _remark;
        private string _visitorworkunit;

        /// <summary>
        /// AutoID is a long, wider than the int IDs used elsewhere in this model.
        /// </summary>
        [DataMember]
        public long AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        [DataMember]
        public int AreaID
        {
            get { return _areaid; }
            set { _areaid = value; }
        }
        [DataMember]
        public string OrderNo
        {
            get { return _orderno; }
            set { _orderno = value; }
        }
        [DataMember]
        public string VisitorName
        {
            get { return _visitorname; }
            set { _visitorname = value; }
        }
        [DataMember]
        public int VisitorSex
        {
            get { return _visitorsex; }
            set { _visitorsex = value; }
        }
        [DataMember]
        public int VisitedUserID
        {
            get { return _visitoruserid; }
            set { _visitoruserid = value; }
        }
        [DataMember]
        public string VisitedName
        {
            get { return _visitorusername; }
            set { _visitorusername = value; }
        }
        [DataMember]
        public int VisitedSex
        {
            get { return _visitedsex; }
            set { _visitedsex = value; }
        }
        [DataMember]
        public int VisitorIdentityType
        {
            get { return _visitoridentitytype; }
            set { _visitoridentitytype = value; }
        }
        [DataMember]
        public string VisitorIdentityNo
        {
            get { return _visitoridentityno; }
            set { _visitoridentityno = value; }
        }
        [DataMember]
        public string VisitorFacePhotoUrl
        {
            get { return _visitorfacephotourl; }
            set { _visitorfacephotourl = value; }
        }
        [DataMember]
        public string VisitorFacePhoto
        {
            get { return _visitorfacephoto; }
            set { _visitorfacephoto = value; }
        }
        [DataMember]
        public string VisitorIdentityPhoto
        {
            get { return _visitoridentityphoto; }
            set { _visitoridentityphoto = value; }
        }
        [DataMember]
        public string VisitorPhone
        {
            get { return _visitorphone; }
            set { _visitorphone = value; }
        }
        [DataMember]
        public string VisitedPhone
        {
            get { return _visitedphone; }
            set { _visitedphone = value; }
        }
        /// <summary>
        /// 被访问人【工号】
        /// </summary>
        [DataMember(IsRequired = false)]
        public string DeptNo
        {
            get { return _deptno; }
            set { _deptno = value; }
        }
        /// <summary>
        /// 被访问人【工号姓名】
        /// </summary>
        [DataMember(IsRequired = false)]
        public string DeptName
        {
            get { return _deptname; }
            set { _deptname = value; }
        }
        [DataMember]
        public int VisitedCompanyID
        {
            get { return _visitedcompanyid; }
            set { _visitedcompanyid = value; }
        }
        [DataMember]
        public string VisitedCompanyName
        {
            get { return _visitedcompanyname; }
            set { _visitedcompanyname = value; }
        }
        [DataMember]
        public int VisitedCellID
        {
            get { return _visitedroomid; }
            set { _visitedroomid = value; }
        }
        [DataMember]
        public string VisitedCellName
        {
            get { return _visitedroomname; }
            set { _visitedroomname = value; }
        }
        /// <summary>
        /// IsRequired = false is the DataMember default, so it changes nothing, and deserialization
        /// already accepts payloads that omit this member.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int VisitorApprovalType
        {
            get { return _visitorapprovaltype; }
            set { _visitorapprovaltype = value; }
        }
        [DataMember(IsRequired = false)]
        public int VisitorApprovalStep
        {
            get { return _visitorapprovalstep; }
            set { _visitorapprovalstep = value; }
        }
        [DataMember(IsRequired = false)]
        public bool EnableFixedVisitedUser
        {
            get { return _enablefixedvisiteduser; }
            set { _enablefixedvisiteduser = value; }
        }
        [DataMember]
        public DateTime UsefulDate
        {
            get { return _usefuldate; }
            set { _usefuldate = value; }
        }
        [DataMember]
        public DateTime ExpireDate
        {
            get { return _expiredate; }
            set { _expiredate = value; }
        }
        [DataMember]
        public string Aim
        {
            get { return _aim; }
            set { _aim = value; }
        }
        [DataMember(IsRequired = false)]
        public bool VisitByCar
        {
            get { return _visitbycar; }
            set { _visitbycar = value; }
        }
        /// <summary>
        /// LicensePlate is independent of VisitByCar, and the setter accepts a plate whether or not
        /// VisitByCar is true.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string LicensePlate
        {
            get { return _licenseplate; }
            set { _licenseplate = value; }
        }
        [DataMember]
        public int CUserID
        {
            get { return _cuserid; }
            set { _cuserid = value; }
        }
        [DataMember]
        public DateTime? CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }
        [DataMember]
        public string LMUserID
        {
            get { return _lmuserid; }
            set { _lmuserid = value; }
        }
        [DataMember]
        public DateTime? LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }
        [DataMember]
        public int OrderStatus
        {
            get { return _orderstatus; }
            set { _orderstatus = value; }
        }
        /// <summary>
        /// Qrcode holds whatever string it is given; no code generation or encoding happens in this
        /// class.
        /// </summary>
        [DataMember]
        public string Qrcode
        {
            get { return _qrcode; }
            set { _qrcode = value; }
        }
        [DataMember]
        public string AreaName
        {
            get { return _areaname; }
            set { _areaname = value; }
        }
        /// <summary>
        /// AreaIDs is a string kept separately from the single int AreaID, and no conversion
        /// between the two happens here.
        /// </summary>
        [DataMember]
        public string AreaIDs
        {
            get { return _areaids; }
            set { _areaids = value; }
        }
        [DataMember(IsRequired = false)]
        public int RecordType
        {
            get { return _recordtype; }
            set { _recordtype = value; }
        }
        /// <summary>
        /// CDateTimeStart and CDateTimeEnd are nullable and independent of each other, so either
        /// can be left null and serializes as null.
        /// </summary>
        [DataMember]
        public DateTime? CDateTimeStart
        {
            get { return _cdatetimestart; }
            set { _cdatetimestart = value; }
        }
        [DataMember]
        public DateTime? CDateTimeEnd
        {
            get { return _cdatetimeend; }
            set { _cdatetimeend = value; }
        }
        [DataMember(IsRequired = false)]
        public string ParkBookingOrderNo
        {
            get { return _parkbookingorderno; }
            set { _parkbookingorderno = value; }
        }
        [DataMember(IsRequired = false)]
        public string AccompanyNameAndPhone
        {
            get { return _accompanynameandphone; }
            set { _accompanynameandphone = value; }
        }
        [DataMember(IsRequired = false)]
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        [DataMember]
        public string VisitorWorkUnit
        {
            get { return _visitorworkunit; }
            set { _visitorworkunit = value; }
        }

        #endregion Model

        /// <summary>
        /// These public fields are serialized alongside the properties because they carry
        /// DataMember. They start as null, so readers must check them before iterating
        /// ApprovalUsers or ApplyMsgList or reading members of VisitedUser or VisitorUser.
        /// </summary>
        [DataMember]
        public UserModel VisitedUser;
        [DataMember]
        public UserModel VisitorUser;
        [DataMember]
        public List<UserModel> ApprovalUsers;
        [DataMember]
        public List<MsgModel> ApplyMsgList;
    }
}
