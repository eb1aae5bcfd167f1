using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace ALROREN.Pub.Guest
{
    /// <summary>
    /// 访客单和入驻单明细表
    /// </summary>
    [DataContract]
    public class GuestOrderModel : ResultData
    {
        /// <summary>
        /// 访客单和入驻单明细表
        /// </summary>
        private long _autoid;
        /// <summary>
        /// 自增ID
        /// </summary>
        [DataMember]
        public long AutoID
        {
            get { return this._autoid; }
            set { this._autoid = value; }
        }
        /// <summary>
        /// 访客单和入驻单明细表
        /// </summary>
        private Int32 _areaid;
        /// <summary>
        /// 区域ID
        /// </summary>
        [DataMember]
        public Int32 AreaID
        {
            get { return this._areaid; }
            set { this._areaid = value; }
        }
        /// <summary>
        /// 访客单和入驻单明细表
        /// </summary>
        private string _orderno;
        /// <summary>
        /// 访客单编码
        /// </summary>
        [DataMember]
        public string OrderNo
        {
            get { return this._orderno; }
            set { this._orderno = value; }
        }
        /// <summary>
        /// 访客单和入驻单明细表
        /// </summary>
        private DateTime _applydate;
        /// <summary>
        /// 业主申请时间
        /// </summary>
        [DataMember]
        public DateTime ApplyDate
        {
            // ApplyDate, UsefulDate, InvaliDate and UploadTime are non-nullable. If they are never
            // set they hold DateTime.MinValue and are serialized as that value, so an unset date
            // cannot be told apart by null.
            get { return this._applydate; }
            set { this._applydate = value; }
        }
        /// <summary>
        /// 访客单和入驻单明细表
        /// </summary>
        private DateTime _usefuldate;
        /// <summary>
        /// 有效开始时间
        /// </summary>
        [DataMember]
        public DateTime UsefulDate
        {
            // UsefulDate and InvaliDate bound the order's validity window. Nothing here checks
            // that the start precedes the end.
            get { return this._usefuldate; }
            set { this._usefuldate = value; }
        }
        /// <summary>
        /// 访客单和入驻单明细表
        /// </summary>
        private DateTime _invalidate;
        /// <summary>
        /// 有效截至时间
        /// </summary>
        [DataMember]
        public DateTime InvaliDate
        {
            get { return this._invalidate; }
            set { this._invalidate = value; }
        }
        /// <summary>
        /// 访客单和入驻单明细表
        /// </summary>
        private Int32 _guestedcompanyid;
        /// <summary>
        /// 受访公司
        /// </summary>
        [DataMember]
        public Int32 GuestedCompanyID
        {
            get { return this._guestedcompanyid; }
            set { this._guestedcompanyid = value; }
        }
        /// <summary>
        /// 访客单和入驻单明细表
        /// </summary>
        private Int32 _guesteduserid;
        /// <summary>
        /// 受访人
        /// </summary>
        [DataMember]
        public Int32 GuestedUserID
        {
            get { return this._guesteduserid; }
            set { this._guesteduserid = value; }
        }
        /// <summary>
        /// 访客单和入驻单明细表
        /// </summary>
        private Int32 _examineuserid;
        /// <summary>
        /// 授权受访公司人员
        /// </summary>
        [DataMember]
        public Int32 ExamineUserID
        {
            get { return this._examineuserid; }
            set { this._examineuserid = value; }
        }
        /// <summary>
        /// 访客单和入驻单明细表
        /// </summary>
        private string _applycausation;
        /// <summary>
        /// 访问事由
        /// </summary>
        [DataMember]
        public string ApplyCausation
        {
            get { return this._applycausation; }
            set { this._applycausation = value; }
        }
        /// <summary>
        /// 访客单和入驻单明细表
        /// </summary>
        private string _cardNo;
        /// <summary>
        /// 物理卡号
        /// </summary>
        [DataMember]
        public string CardNo
        {
            get { return this._cardNo; }
            set { this._cardNo = value; }
        }
        /// <summary>
        /// 访客单和入驻单明细表
        /// </summary>
        private Int32 _createoperid;
        /// <summary>
        /// 创建操作员ID
        /// </summary>
        [DataMember]
        public Int32 CreateOperID
        {
            get { return this._createoperid; }
            set { this._createoperid = value; }
        }
        /// <summary>
        /// 访客单和入驻单明细表
        /// </summary>
        private Int32 _callbackcstate;
        /// <summary>
        /// 回访状态
        /// </summary>
        [DataMember]
        public Int32 CallBackState
        {
            get { return this._callbackcstate; }
            set { this._callbackcstate = value; }
        }
        /// <summary>
        /// 访客单和入驻单明细表
        /// </summary>
        private Int32 _callbackcoperid;
        /// <summary>
        /// 回访操作人ID
        /// </summary>
        [DataMember]
        public Int32 CallBackCOperID
        {
            get { return this._callbackcoperid; }
            set { this._callbackcoperid = value; }
        }
        /// <summary>
        /// 访客单和入驻单明细表
        /// </summary>
        private DateTime? _callbackcdatetime;
        /// <summary>
        /// 回访操作时间
        /// </summary>
        [DataMember]
        public DateTime? CallBackCDateTime
        {
            // CallBackCDateTime is nullable, unlike the other dates, so null can mark a callback
            // that has not happened yet.
            get { return this._callbackcdatetime; }
            set { this._callbackcdatetime = value; }
        }
        /// <summary>
        /// 访客单和入驻单明细表
        /// </summary>
        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark
        {
            get { return this._remark; }
            set { this._remark = value; }
        }
        /// <summary>
        /// 绑定类型
        /// </summary>
        private bool _bindTpye;
        /// <summary>
        /// 绑定类型 1:小区；2：园区；
        /// </summary>
        [DataMember]
        public bool BindType
        {
            // BindType is a bool, so only two states can be carried. Map the two binding kinds in
            // the comment onto false and true consistently at every caller.
            get { return this._bindTpye; }
            set { this._bindTpye = value; }
        }
        /// <summary>
        /// 二维码 货车4s，小区对外可用,提前生成
        /// </summary>
        private string _qrCode;
        /// <summary>
        /// 二维码 货车4s，小区对外可用,提前生成
        /// </summary>
        [DataMember]
        public string QrCode
        {
            get { return this._qrCode; }
            set { this._qrCode = value; }
        }
        /// <summary>
        /// 上传状态1 失败2 成功  0为上传
        /// </summary>
        private int _uploadStatus;
        /// <summary>
        /// 上传状态1 失败2 成功  0为上传
        /// </summary>
        [DataMember]
        public int UploadStatus
        {
            // UploadStatus is a plain int with 0, 1 and 2 as the values described above. No other
            // value is rejected here.
            get { return _uploadStatus; }
            set { _uploadStatus = value; }
        }
        /// <summary>
        /// 上传时间
        /// </summary>
        private DateTime _uploadTime;
        /// <summary>
        /// 上传时间
        /// </summary>
        [DataMember]
        public DateTime UploadTime
        {
            get { return _uploadTime; }
            set { _uploadTime = value; }
        }
        /// <summary>
        /// 访客信息
        /// </summary>
        private IList<GuestInfoModel> _guestList;
        /// <summary>
        /// 访客信息
        /// </summary>
        [DataMember]
        public IList<GuestInfoModel> GuestList
        {
            // GuestList is not initialized, so it is null until assigned. Check for null before
            // enumerating, both after construction and after deserializing a message without the
            // member.
            get { return _guestList; }
            set { _guestList = value; }
        }
        /// <summary>
        /// 受访公司
        /// </summary>
        private string _guestedCompany;
        /// <summary>
        /// 受访公司
        /// </summary>
        [DataMember]
        public string GuestedCompany
        {
            // GuestedCompany, GuestedUser, CreateOperName and CallBackCOperName are display names
            // next to their ID fields. They are not kept in sync with those IDs by this class.
            get { return _guestedCompany; }
            set { _guestedCompany = value; }
        }
        /// <summary>
        /// 受访人
        /// </summary>
        private string _guestedUser;
        /// <summary>
        /// 受访人
        /// </summary>
        [DataMember]
        public string GuestedUser
        {
            get { return _guestedUser; }
            set { _guestedUser = value; }
        }
        /// <summary>
        /// 门牌号
        /// </summary>
        private string _numNo;
        /// <summary>
        /// 门牌号
        /// </summary>
        [DataMember]
        public string NumNo
        {
            get { return _numNo; }
            set { _numNo = value; }
        }
        /// <summary>
        /// 操作员名称
        /// </summary>
        private string _createOperName;
        /// <summary>
        /// 操作员名称
        /// </summary>
        [DataMember]
        public string CreateOperName
        {
            get { return _createOperName; }
            set { _createOperName = value; }
        }
        /// <summary>
        /// 回访操作人
        /// </summary>
        private string _callBackCOperName;
        /// <summary>
        /// 回访操作人
        /// </summary>
        [DataMember]
        public string CallBackCOperName
        {
            get { return _callBackCOperName; }
            set { _callBackCOperName = value; }
        }
    }
}
