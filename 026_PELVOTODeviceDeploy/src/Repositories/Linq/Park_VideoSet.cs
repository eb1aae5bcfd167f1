/*
 * Defines two LINQ to SQL entity classes, Park_VideoSet and Pub_CardInfo, which hold one database
 * row each and carry no behaviour beyond storing values. Each public property has a
 * ColumnAttribute and reads or writes one private backing field. A DataContext query builds
 * instances and fills them through these setters, and SubmitChanges writes them back. Neither
 * class raises change notifications, so LINQ to SQL finds edits by comparing each tracked object
 * with the copy of its original values that it kept at load time. The classes share no state and
 * need no call order beyond the usual DataContext lifecycle.
 */
using TordeNia.Common;
using System;
using System.Linq.Expressions;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using PELVOTO.Common;

namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
    #region Class Park_VideoSet
    /// <summary>
    /// TableAttribute has no Name, so LINQ to SQL maps this class to a table called Park_VideoSet.
    /// No ColumnAttribute in the class sets Name or Storage either, so each column name is the
    /// property name and values load through the property setters. Renaming a property therefore
    /// changes the column it maps to.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute]
    public class Park_VideoSet {

        /// <summary>
        /// Backs the database-generated key. It stays 0 on a new instance until SubmitChanges
        /// inserts the row and reads the generated value back.
        /// </summary>
        private int _AutoID;

        private string _FullName;

        private string _WorkStationNo;

        /// <summary>
        /// A byte holds only 0 to 255, and the type is not nullable, unlike most fields here.
        /// </summary>
        private byte _VideoNo;

        private System.Nullable<short> _Usage;

        private System.Nullable<short> _DisplayPos;

        private string _Remark;

        private System.Nullable<short> _COperID;

        private System.Nullable<System.DateTime> _CDateTime;

        private System.Nullable<short> _LMOperID;

        private System.Nullable<System.DateTime> _LMDateTime;

        /// <summary>
        /// Not nullable, so it defaults to 0 on a new instance and cannot hold a database NULL.
        /// </summary>
        private short _CtrlVideoGroup;

        private string _ControllerNo1;

        private string _ControllerNo2;

        private System.Nullable<bool> _NetCam;

        private string _NetCamIp;

        /// <summary>
        /// Nullable int, so the column may be NULL. Nothing here limits the value to a valid port
        /// range.
        /// </summary>
        private System.Nullable<int> _NetCamPort;

        private System.Nullable<bool> _ShareVideo;

        private string _ControllerNo3;

        private string _ControllerNo4;

        private System.Nullable<bool> _ShowDateTime;

        private System.Nullable<int> _NetCamType;

        private string _NetCamUserName;

        private string _NetCamPassword;

        private System.Nullable<bool> _DisableVideo;

        private System.Nullable<bool> _SecondaryDev;

        private System.Nullable<bool> _RearCamera;

        private System.Nullable<bool> _LicensePlate;

        private System.Nullable<bool> _VideoOpengate;

        private System.Nullable<bool> _GateOnLine;

        private System.Nullable<bool> _UseOffline;

        private System.Nullable<bool> _HDVideo;

        private System.Nullable<bool> _UseDoubleGo;

        private System.Nullable<int> _TailDeviceId;

        private System.Nullable<int> _DiscardPlateColorId;

        private System.Nullable<int> _CaptureTriggerType;

        private System.Nullable<int> _CaptureDirection;

        /// <summary>
        /// IsDbGenerated means an insert leaves this column out of the INSERT and fills the
        /// property from the database afterwards. IsPrimaryKey makes it the identity key, so two
        /// queries in one DataContext that return the same row give back the same object. Setting
        /// AutoID yourself on a new object has no effect on the stored key.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(IsDbGenerated = true, IsPrimaryKey = true)]
        public int AutoID {
            get {
                return this._AutoID;
            }
            // The compare-then-assign pattern repeats in every setter in both classes. With no
            // notification interface, the check only skips an identical write. Change detection
            // still comes from the DataContext's stored original values.
            set {
                if ((this._AutoID != value)) {
                    this._AutoID = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string FullName {
            get {
                return this._FullName;
            }
            set {
                // For strings, != compares values ordinally and is case-sensitive. Assigning "A1"
                // over "a1" therefore stores the new value. Null and "" count as different, so
                // replacing null with "" is a real change that gets written.
                if ((this._FullName != value)) {
                    this._FullName = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string WorkStationNo {
            get {
                return this._WorkStationNo;
            }
            set {
                if ((this._WorkStationNo != value)) {
                    this._WorkStationNo = value;
                }
            }
        }

        /// <summary>
        /// Because the property is not nullable, a NULL in this column cannot be loaded into it. A
        /// value above 255 also cannot be represented here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public byte VideoNo {
            get {
                return this._VideoNo;
            }
            set {
                if ((this._VideoNo != value)) {
                    this._VideoNo = value;
                }
            }
        }

        /// <summary>
        /// Lifted != on Nullable&lt;short&gt; treats null as a value of its own. Null != 3 is true,
        /// so 3 is stored. Null != null is false, so clearing an already-null value does nothing.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<short> Usage {
            get {
                return this._Usage;
            }
            set {
                if ((this._Usage != value)) {
                    this._Usage = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<short> DisplayPos {
            get {
                return this._DisplayPos;
            }
            set {
                if ((this._DisplayPos != value)) {
                    this._DisplayPos = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string Remark {
            get {
                return this._Remark;
            }
            set {
                if ((this._Remark != value)) {
                    this._Remark = value;
                }
            }
        }

        /// <summary>
        /// Nullable short, so values range from -32768 to 32767 or NULL. Nothing in this class
        /// links it to any other table.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<short> COperID {
            get {
                return this._COperID;
            }
            set {
                if ((this._COperID != value)) {
                    this._COperID = value;
                }
            }
        }

        /// <summary>
        /// DateTime equality compares ticks and ignores Kind. Assigning the same instant marked Utc
        /// over one marked Local is treated as no change, and the old Kind is kept.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<System.DateTime> CDateTime {
            get {
                return this._CDateTime;
            }
            set {
                if ((this._CDateTime != value)) {
                    this._CDateTime = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<short> LMOperID {
            get {
                return this._LMOperID;
            }
            set {
                if ((this._LMOperID != value)) {
                    this._LMOperID = value;
                }
            }
        }

        /// <summary>
        /// Works like CDateTime: nullable, compared by ticks only, and not filled automatically by
        /// anything in this class.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<System.DateTime> LMDateTime {
            get {
                return this._LMDateTime;
            }
            set {
                if ((this._LMDateTime != value)) {
                    this._LMDateTime = value;
                }
            }
        }

        /// <summary>
        /// Not nullable, so a new object writes 0 unless a caller sets the property first.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public short CtrlVideoGroup {
            get {
                return this._CtrlVideoGroup;
            }
            set {
                if ((this._CtrlVideoGroup != value)) {
                    this._CtrlVideoGroup = value;
                }
            }
        }

        /// <summary>
        /// ControllerNo1 through ControllerNo4 are four independent nullable strings. Nothing here
        /// requires them to be filled in order or to differ from each other.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string ControllerNo1 {
            get {
                return this._ControllerNo1;
            }
            set {
                if ((this._ControllerNo1 != value)) {
                    this._ControllerNo1 = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string ControllerNo2 {
            get {
                return this._ControllerNo2;
            }
            set {
                if ((this._ControllerNo2 != value)) {
                    this._ControllerNo2 = value;
                }
            }
        }

        /// <summary>
        /// Three-state flag: true, false or null. Reading .Value when it is null throws
        /// InvalidOperationException. GetValueOrDefault() gives false instead.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<bool> NetCam {
            get {
                return this._NetCam;
            }
            set {
                if ((this._NetCam != value)) {
                    this._NetCam = value;
                }
            }
        }

        /// <summary>
        /// Stored exactly as given, with no check on its address format, trimming or normalisation.
        /// A trailing space makes it count as a different value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string NetCamIp {
            get {
                return this._NetCamIp;
            }
            set {
                if ((this._NetCamIp != value)) {
                    this._NetCamIp = value;
                }
            }
        }

        /// <summary>
        /// No range check: 70000 or -1 would be accepted and written as-is.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<int> NetCamPort {
            get {
                return this._NetCamPort;
            }
            set {
                if ((this._NetCamPort != value)) {
                    this._NetCamPort = value;
                }
            }
        }

        /// <summary>
        /// Nullable flag, compared and stored like NetCam.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<bool> ShareVideo {
            get {
                return this._ShareVideo;
            }
            set {
                if ((this._ShareVideo != value)) {
                    this._ShareVideo = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string ControllerNo3 {
            get {
                return this._ControllerNo3;
            }
            set {
                if ((this._ControllerNo3 != value)) {
                    this._ControllerNo3 = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string ControllerNo4 {
            get {
                return this._ControllerNo4;
            }
            set {
                if ((this._ControllerNo4 != value)) {
                    this._ControllerNo4 = value;
                }
            }
        }

        /// <summary>
        /// Nullable flag. Null and false are distinct stored values even if a reader treats both as
        /// off.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<bool> ShowDateTime {
            get {
                return this._ShowDateTime;
            }
            set {
                if ((this._ShowDateTime != value)) {
                    this._ShowDateTime = value;
                }
            }
        }

        /// <summary>
        /// Nullable int code whose meaning is not interpreted anywhere in this class.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<int> NetCamType {
            get {
                return this._NetCamType;
            }
            set {
                if ((this._NetCamType != value)) {
                    this._NetCamType = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string NetCamUserName {
            get {
                return this._NetCamUserName;
            }
            set {
                if ((this._NetCamUserName != value)) {
                    this._NetCamUserName = value;
                }
            }
        }

        /// <summary>
        /// Like every string column here, the value passes through the setter and into the database
        /// unchanged.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string NetCamPassword {
            get {
                return this._NetCamPassword;
            }
            set {
                if ((this._NetCamPassword != value)) {
                    this._NetCamPassword = value;
                }
            }
        }

        /// <summary>
        /// Nullable flag, independent of every other flag. Setting it changes no other property.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<bool> DisableVideo {
            get {
                return this._DisableVideo;
            }
            set {
                if ((this._DisableVideo != value)) {
                    this._DisableVideo = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<bool> SecondaryDev {
            get {
                return this._SecondaryDev;
            }
            set {
                if ((this._SecondaryDev != value)) {
                    this._SecondaryDev = value;
                }
            }
        }

        /// <summary>
        /// Nullable flag, handled by the same compare-then-assign setter as the other boolean
        /// columns.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<bool> RearCamera {
            get {
                return this._RearCamera;
            }
            set {
                if ((this._RearCamera != value)) {
                    this._RearCamera = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<bool> LicensePlate {
            get {
                return this._LicensePlate;
            }
            set {
                if ((this._LicensePlate != value)) {
                    this._LicensePlate = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<bool> VideoOpengate {
            get {
                return this._VideoOpengate;
            }
            set {
                if ((this._VideoOpengate != value)) {
                    this._VideoOpengate = value;
                }
            }
        }

        /// <summary>
        /// Nullable flag. Nothing here keeps it consistent with UseOffline.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<bool> GateOnLine {
            get {
                return this._GateOnLine;
            }
            set {
                if ((this._GateOnLine != value)) {
                    this._GateOnLine = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<bool> UseOffline {
            get {
                return this._UseOffline;
            }
            set {
                if ((this._UseOffline != value)) {
                    this._UseOffline = value;
                }
            }
        }

        /// <summary>
        /// Nullable flag, stored independently like the other boolean columns.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<bool> HDVideo {
            get {
                return this._HDVideo;
            }
            set {
                if ((this._HDVideo != value)) {
                    this._HDVideo = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<bool> UseDoubleGo {
            get {
                return this._UseDoubleGo;
            }
            set {
                if ((this._UseDoubleGo != value)) {
                    this._UseDoubleGo = value;
                }
            }
        }

        /// <summary>
        /// A plain nullable int with no AssociationAttribute, so there is no navigation property.
        /// Reaching a related row takes an explicit join or a second query.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<int> TailDeviceId {
            get {
                return this._TailDeviceId;
            }
            set {
                if ((this._TailDeviceId != value)) {
                    this._TailDeviceId = value;
                }
            }
        }

        /// <summary>
        /// Nullable int code, not validated or looked up anywhere in this class.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<int> DiscardPlateColorId {
            get {
                return this._DiscardPlateColorId;
            }
            set {
                if ((this._DiscardPlateColorId != value)) {
                    this._DiscardPlateColorId = value;
                }
            }
        }

        /// <summary>
        /// Nullable int, so callers must treat null separately from any numeric code.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<int> CaptureTriggerType {
            get {
                return this._CaptureTriggerType;
            }
            set {
                if ((this._CaptureTriggerType != value)) {
                    this._CaptureTriggerType = value;
                }
            }
        }

        /// <summary>
        /// Last mapped column of Park_VideoSet. It follows the same nullable-int pattern as
        /// CaptureTriggerType.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<int> CaptureDirection {
            get {
                return this._CaptureDirection;
            }
            set {
                if ((this._CaptureDirection != value)) {
                    this._CaptureDirection = value;
                }
            }
        }
    }
    #endregion

    #region class Pub_CardInfo

    /// <summary>
    /// Mapped by convention to a table named Pub_CardInfo, with no Name or Storage on any column.
    /// It uses the same unnotified compare-then-assign property pattern as Park_VideoSet, but its
    /// key is a long.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute]
    public class Pub_CardInfo {

        /// <summary>
        /// A long matches a bigint key and stays 0 on a new instance until an insert assigns it.
        /// </summary>
        private long _AutoID;

        private string _CardNo;

        private string _CardID;

        private string _NumNo;

        private string _UserNo;

        /// <summary>
        /// CardMaterial, CardType and CardStatus are nullable short codes that this class never
        /// interprets or cross-checks.
        /// </summary>
        private System.Nullable<short> _CardMaterial;

        private System.Nullable<short> _CardType;

        private System.Nullable<short> _CardStatus;

        /// <summary>
        /// Decimal keeps both value and scale, so 1.0 and 1.00 are stored as given.
        /// </summary>
        private System.Nullable<decimal> _CntBalance;

        private System.Nullable<System.DateTime> _IssueDateTime;

        private System.Nullable<System.DateTime> _StartDateTime;

        private System.Nullable<System.DateTime> _ExpiryDateTime;

        private System.Nullable<System.DateTime> _ChangeDateTime;

        private System.Nullable<bool> _WebDel;

        private System.Nullable<bool> _WebUpdate;

        private System.Nullable<short> _IssueOperID;

        private string _Remark;

        private string _RelateCardID;

        private string _RelateCardNo;

        private string _ElevatorCardNo;

        /// <summary>
        /// Same meaning as Park_VideoSet.AutoID: the database supplies the value on insert, and it
        /// identifies the row for updates, deletes and identity caching. The order of the named
        /// attribute arguments makes no difference.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(IsPrimaryKey = true, IsDbGenerated = true)]
        public long AutoID {
            get {
                return this._AutoID;
            }
            set {
                if ((this._AutoID != value)) {
                    this._AutoID = value;
                }
            }
        }

        /// <summary>
        /// CardNo, CardID and NumNo are separate strings with no uniqueness or format rule here.
        /// Duplicates are stopped only if the database itself has a constraint.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string CardNo {
            get {
                return this._CardNo;
            }
            set {
                if ((this._CardNo != value)) {
                    this._CardNo = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string CardID {
            get {
                return this._CardID;
            }
            set {
                if ((this._CardID != value)) {
                    this._CardID = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string NumNo {
            get {
                return this._NumNo;
            }
            set {
                if ((this._NumNo != value)) {
                    this._NumNo = value;
                }
            }
        }

        /// <summary>
        /// Plain string with no association, so finding the matching user row takes an explicit
        /// query.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string UserNo {
            get {
                return this._UserNo;
            }
            set {
                if ((this._UserNo != value)) {
                    this._UserNo = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<short> CardMaterial {
            get {
                return this._CardMaterial;
            }
            set {
                if ((this._CardMaterial != value)) {
                    this._CardMaterial = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<short> CardType {
            get {
                return this._CardType;
            }
            set {
                if ((this._CardType != value)) {
                    this._CardType = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<short> CardStatus {
            get {
                return this._CardStatus;
            }
            set {
                if ((this._CardStatus != value)) {
                    this._CardStatus = value;
                }
            }
        }

        /// <summary>
        /// Decimal != compares numeric value and ignores scale. 1.0m == 1.00m, so assigning 1.00
        /// over 1.0 is skipped and the stored scale stays 1.0. Null against 0 counts as a real
        /// change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<decimal> CntBalance {
            get {
                return this._CntBalance;
            }
            set {
                if ((this._CntBalance != value)) {
                    this._CntBalance = value;
                }
            }
        }

        /// <summary>
        /// IssueDateTime, StartDateTime, ExpiryDateTime and ChangeDateTime are independent nullable
        /// values. Nothing here requires StartDateTime to come before ExpiryDateTime, so a reversed
        /// range is accepted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<System.DateTime> IssueDateTime {
            get {
                return this._IssueDateTime;
            }
            set {
                if ((this._IssueDateTime != value)) {
                    this._IssueDateTime = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<System.DateTime> StartDateTime {
            get {
                return this._StartDateTime;
            }
            set {
                if ((this._StartDateTime != value)) {
                    this._StartDateTime = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<System.DateTime> ExpiryDateTime {
            get {
                return this._ExpiryDateTime;
            }
            set {
                if ((this._ExpiryDateTime != value)) {
                    this._ExpiryDateTime = value;
                }
            }
        }

        /// <summary>
        /// Not updated automatically when other properties change. A caller wanting it current must
        /// set it before SubmitChanges.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<System.DateTime> ChangeDateTime {
            get {
                return this._ChangeDateTime;
            }
            set {
                if ((this._ChangeDateTime != value)) {
                    this._ChangeDateTime = value;
                }
            }
        }

        /// <summary>
        /// Nullable flag. Setting it only writes this column and does not remove the row from the
        /// database or from the DataContext.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<bool> WebDel {
            get {
                return this._WebDel;
            }
            set {
                if ((this._WebDel != value)) {
                    this._WebDel = value;
                }
            }
        }

        /// <summary>
        /// Nullable flag, independent of WebDel. Both can be true at once.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<bool> WebUpdate {
            get {
                return this._WebUpdate;
            }
            set {
                if ((this._WebUpdate != value)) {
                    this._WebUpdate = value;
                }
            }
        }

        /// <summary>
        /// Nullable short, like Park_VideoSet.COperID, with no link to another table in this class.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<short> IssueOperID {
            get {
                return this._IssueOperID;
            }
            set {
                if ((this._IssueOperID != value)) {
                    this._IssueOperID = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string Remark {
            get {
                return this._Remark;
            }
            set {
                if ((this._Remark != value)) {
                    this._Remark = value;
                }
            }
        }

        /// <summary>
        /// RelateCardID and RelateCardNo are plain strings with no association. Nothing checks that
        /// they name an existing card, or that they refer to the same card as each other.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string RelateCardID {
            get {
                return this._RelateCardID;
            }
            set {
                if ((this._RelateCardID != value)) {
                    this._RelateCardID = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string RelateCardNo {
            get {
                return this._RelateCardNo;
            }
            set {
                if ((this._RelateCardNo != value)) {
                    this._RelateCardNo = value;
                }
            }
        }

        /// <summary>
        /// Last mapped column of Pub_CardInfo. It follows the same unvalidated string pattern as
        /// CardNo.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string ElevatorCardNo {
            get {
                return this._ElevatorCardNo;
            }
            set {
                if ((this._ElevatorCardNo != value)) {
                    this._ElevatorCardNo = value;
                }
            }
        }
    }
    #endregion


}
