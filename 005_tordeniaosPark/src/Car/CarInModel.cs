/*
 * Carries one vehicle entry record, with plate, times, charges, device and image references, as a
 * data contract for the DataContractSerializer. Every property is a plain get/set over a private
 * field, with no validation, derived values or links between members. Nullable value types let a
 * sender mark a figure as not known, which a zero cannot. Members use DataMember without options,
 * so each is optional on read. Nulls and zeros are still written on output.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// Only DataMember-marked properties here are serialized. What CarInBase adds is decided by
    /// that type.
    /// </summary>
    [DataContract]
    public class CarInModel : CarInBase, IDataModel
    {
        private string _CardInID = null;
        [DataMember]
        public string CardInID
        {
            get { return _CardInID; }
            set { _CardInID = value; }
        }

        private string _CardMaterial = null;
        [DataMember]
        public string CardMaterial
        {
            get { return _CardMaterial; }
            set { _CardMaterial = value; }
        }

        /// <summary>
        /// A non-nullable DateTime with no initializer, so it reads as DateTime.MinValue until set.
        /// InDateTime further down is a separate nullable field and is not kept in step with this
        /// one.
        /// </summary>
        private DateTime _InDate;
        [DataMember]
        public DateTime InDate
        {
            get { return _InDate; }
            set { _InDate = value; }
        }

        private string _Area = null;
        [DataMember]
        public string Area
        {
            get { return _Area; }
            set { _Area = value; }
        }

        /// <summary>
        /// Confirmed, Checked, HasEdit and IsOut are independent booleans. Setting one never
        /// changes another.
        /// </summary>
        private bool _Confirmed = false;
        [DataMember]
        public bool Confirmed
        {
            get { return _Confirmed; }
            set { _Confirmed = value; }
        }

        private bool _Checked = false;
        [DataMember]
        public bool Checked
        {
            get { return _Checked; }
            set { _Checked = value; }
        }

        private bool _HasEdit = false;
        [DataMember]
        public bool HasEdit
        {
            get { return _HasEdit; }
            set { _HasEdit = value; }
        }

        /// <summary>
        /// HWPlate and HwPlate further down are two distinct properties with their own fields.
        /// Serialized member names are case-sensitive, so both appear in the payload, and writing
        /// one leaves the other untouched.
        /// </summary>
        private string _HWPlate = null;
        [DataMember]
        public string HWPlate
        {
            get { return _HWPlate; }
            set { _HWPlate = value; }
        }

        private string _CarPlace = null;
        [DataMember]
        public string CarPlace
        {
            get { return _CarPlace; }
            set { _CarPlace = value; }
        }

        private string _CarDot = null;
        [DataMember]
        public string CarDot
        {
            get { return _CarDot; }
            set { _CarDot = value; }
        }

        private bool _IsOut = false;
        [DataMember]
        public bool IsOut
        {
            get { return _IsOut; }
            set { _IsOut = value; }
        }

        private string _Remark = null;
        [DataMember]
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }

        private string _OperName = null;
        [DataMember]
        public string OperName
        {
            get { return _OperName; }
            set { _OperName = value; }
        }

        /// <summary>
        /// Starts as null, not an empty list, and stays null if the member is absent on read. Code
        /// that iterates it must check for null first.
        /// </summary>
        private List<CarInDetailModel> _CarInDetails = null;
        [DataMember]
        public List<CarInDetailModel> CarInDetails
        {
            get { return _CarInDetails; }
            set { _CarInDetails = value; }
        }

        private int _CarType = 0;
        [DataMember]
        public int CarType
        {
            get { return _CarType; }
            set { _CarType = value; }
        }

        /// <summary>
        /// The record identifier is a long here, whereas ParkInDataID is a decimal. Copying values
        /// between them needs an explicit conversion.
        /// </summary>
        private long _CardInOutID = 0;

        [DataMember]
        public long CardInOutID
        {
            get { return _CardInOutID; }
            set { _CardInOutID = value; }
        }

        private DateTime? _InDateTime = null;

        [DataMember]
        public DateTime? InDateTime
        {
            get { return _InDateTime; }
            set { _InDateTime = value; }
        }

        /// <summary>
        /// ParkTime and PresentTime are long? with no unit fixed by this class. Null means no value
        /// was supplied, which is different from 0.
        /// </summary>
        private long? _ParkTime = null;

        [DataMember]
        public long? ParkTime
        {
            get { return _ParkTime; }
            set { _ParkTime = value; }
        }

        private long? _PresentTime = null;

        [DataMember]
        public long? PresentTime
        {
            get { return _PresentTime; }
            set { _PresentTime = value; }
        }

        /// <summary>
        /// Null means no tariff was given, while 0 is a real value the serializer writes as such.
        /// </summary>
        private int? _TariffID = null;
        [DataMember]
        public int? TariffID
        {
            get { return _TariffID; }
            set { _TariffID = value; }
        }

        /// <summary>
        /// Charge, CounterAct, Amount and later PaidAmount are separate nullable decimals. None is
        /// computed from the others, so a caller needing, for example, Charge 10 minus CounterAct 2
        /// equals 8 must do that sum itself.
        /// </summary>
        private decimal? _Charge = null;

        [DataMember]
        public decimal? Charge
        {
            get { return _Charge; }
            set { _Charge = value; }
        }

        private decimal? _CounterAct = null;

        [DataMember]
        public decimal? CounterAct
        {
            get { return _CounterAct; }
            set { _CounterAct = value; }
        }

        private decimal? _Amount = null;

        [DataMember]
        public decimal? Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }

        /// <summary>
        /// Nullable so a record without any charge step can be told apart from step 0.
        /// </summary>
        private int? _CurChargeSeqNo = null;

        [DataMember]
        public int? CurChargeSeqNo
        {
            get { return _CurChargeSeqNo; }
            set { _CurChargeSeqNo = value; }
        }

        private string _CarTypeName = null;

        [DataMember]
        public string CarTypeName
        {
            get { return _CarTypeName; }
            set { _CarTypeName = value; }
        }

        private string _CarTypeCode = null;

        [DataMember]
        public string CarTypeCode
        {
            get { return _CarTypeCode; }
            set { _CarTypeCode = value; }
        }

        private string _HwPlate = null;

        [DataMember]
        public string HwPlate
        {
            get { return _HwPlate; }
            set { _HwPlate = value; }
        }

        /// <summary>
        /// HasSend, SendFlag and uploaded are int? rather than bool. They hold null or any integer,
        /// and this class gives no meaning to particular numbers.
        /// </summary>
        private int? _HasSend = null;

        [DataMember]
        public int? HasSend
        {
            get { return _HasSend; }
            set { _HasSend = value; }
        }

        private string _CustomerCode = null;

        [DataMember]
        public string CustomerCode
        {
            get { return _CustomerCode; }
            set { _CustomerCode = value; }
        }

        /// <summary>
        /// A decimal identifier defaulting to 0. Zero is serialized like any other value.
        /// </summary>
        private decimal _ParkInDataID = 0;

        [DataMember]
        public decimal ParkInDataID
        {
            get { return _ParkInDataID; }
            set { _ParkInDataID = value; }
        }


        /// <summary>
        /// Like InDate, this is non-nullable and defaults to DateTime.MinValue. A vehicle that has
        /// not left therefore shows that minimum date rather than null.
        /// </summary>
        private DateTime _LeaveDateTime;

        [DataMember]
        public DateTime LeaveDateTime
        {
            get { return _LeaveDateTime; }
            set { _LeaveDateTime = value; }
        }


        private string _OperMemo = null;

        [DataMember]
        public string OperMemo
        {
            get { return _OperMemo; }
            set { _OperMemo = value; }
        }

        /// <summary>
        /// PlateEditOperID and PlateEditDateTIme are not set together automatically. Either can be
        /// null while the other has a value.
        /// </summary>
        private int? _PlateEditOperID = null;

        [DataMember]
        public int? PlateEditOperID
        {
            get { return _PlateEditOperID; }
            set { _PlateEditOperID = value; }
        }

        private DateTime? _PlateEditDateTIme = null;

        [DataMember]
        public DateTime? PlateEditDateTIme
        {
            get { return _PlateEditDateTIme; }
            set { _PlateEditDateTIme = value; }
        }

        private int? _OutInsert = null;

        [DataMember]
        public int? OutInsert
        {
            get { return _OutInsert; }
            set { _OutInsert = value; }
        }

        /// <summary>
        /// Free text with no length limit in this class.
        /// </summary>
        private string _PlateOperLog = null;

        [DataMember]
        public string PlateOperLog
        {
            get { return _PlateOperLog; }
            set { _PlateOperLog = value; }
        }

        private int? _PlateNil = null;

        [DataMember]
        public int? PlateNil
        {
            get { return _PlateNil; }
            set { _PlateNil = value; }
        }

        /// <summary>
        /// PlateColor and PlateColorCode are stored side by side. Neither is derived from the
        /// other, so they can disagree.
        /// </summary>
        private string _PlateColor = null;

        [DataMember]
        public string PlateColor
        {
            get { return _PlateColor; }
            set { _PlateColor = value; }
        }

        private string _PlateColorCode = null;

        [DataMember]
        public string PlateColorCode
        {
            get { return _PlateColorCode; }
            set { _PlateColorCode = value; }
        }

        private string _VehicleColor = null;

        [DataMember]
        public string VehicleColor
        {
            get { return _VehicleColor; }
            set { _VehicleColor = value; }
        }

        private string _VehicleSize = null;

        [DataMember]
        public string VehicleSize
        {
            get { return _VehicleSize; }
            set { _VehicleSize = value; }
        }


        private int? _GroupCardCharge = null;

        [DataMember]
        public int? GroupCardCharge
        {
            get { return _GroupCardCharge; }
            set { _GroupCardCharge = value; }
        }

        /// <summary>
        /// The Secondary* members form their own group of nullable ids, a flag and a plate. Nothing
        /// here ties SecondaryPlate to the primary plate fields.
        /// </summary>
        private int? _SecondaryDev = null;
        [DataMember]
        public int? SecondaryDev
        {
            get { return _SecondaryDev; }
            set { _SecondaryDev = value; }
        }

        private int? _SecondaryRecordCardInId = null;
        [DataMember]
        public int? SecondaryRecordCardInId
        {
            get { return _SecondaryRecordCardInId; }
            set { _SecondaryRecordCardInId = value; }
        }

        private int? _SecondaryRecordOut = null;
        [DataMember]
        public int? SecondaryRecordOut
        {
            get { return _SecondaryRecordOut; }
            set { _SecondaryRecordOut = value; }
        }


        private string _SecondaryPlate = null;
        [DataMember]
        public string SecondaryPlate
        {
            get { return _SecondaryPlate; }
            set { _SecondaryPlate = value; }
        }

        private int? _SendFlag = null;
        [DataMember]
        public int? SendFlag
        {
            get { return _SendFlag; }
            set { _SendFlag = value; }
        }

        private int? _CalcChargeType = null;
        [DataMember]
        public int? CalcChargeType
        {
            get { return _CalcChargeType; }
            set { _CalcChargeType = value; }
        }

        private string _OpenId = null;
        [DataMember]
        public string OpenId
        {
            get { return _OpenId; }
            set { _OpenId = value; }
        }

        /// <summary>
        /// The lowercase property names are used as-is for the serialized member names, because
        /// DataMember sets no Name.
        /// </summary>
        private string _inVideoId = null;
        [DataMember]
        public string inVideoId
        {
            get { return _inVideoId; }
            set { _inVideoId = value; }
        }
        private string _inImageName = null;
        [DataMember]
        public string inImageName
        {
            get { return _inImageName; }
            set { _inImageName = value; }
        }

        private int? _spareSpaceNum = null;
        [DataMember]
        public int? spareSpaceNum
        {
            get { return _spareSpaceNum; }
            set { _spareSpaceNum = value; }
        }

        private int? _uploaded = null;
        [DataMember]
        public int? uploaded
        {
            get { return _uploaded; }
            set { _uploaded = value; }
        }



        /// <summary>
        /// Unrelated in code to the CarInDetails list. It is a standalone nullable id.
        /// </summary>
        private long? _detailId = null;
        [DataMember]
        public long? detailId
        {
            get { return _detailId; }
            set { _detailId = value; }
        }

        private string _InControllerNo = null;
        [DataMember]
        public string InControllerNo
        {
            get { return _InControllerNo; }
            set { _InControllerNo = value; }
        }

        private string _DeviceID = null;
        [DataMember]
        public string DeviceID
        {
            get { return _DeviceID; }
            set { _DeviceID = value; }
        }
        /// <summary>
        /// Nullable, so "nothing paid yet" stays null rather than becoming 0.
        /// </summary>
        private decimal? _PaidAmount = null;
        [DataMember]
        public decimal? PaidAmount
        {
            get { return _PaidAmount; }
            set { _PaidAmount = value; }
        }

        /// <summary>
        /// Unlike most numeric members added later in the class, InTypeID is non-nullable and reads
        /// 0 when absent, while InTypeName and InTypeEvent stay null.
        /// </summary>
        private int _InTypeID = 0;
        [DataMember]
        public int InTypeID
        {
            get { return _InTypeID; }
            set { _InTypeID = value; }
        }

        private string _InTypeName = null;
        [DataMember]
        public string InTypeName
        {
            get { return _InTypeName; }
            set { _InTypeName = value; }
        }

        private string _InTypeEvent = null;

        [DataMember]
        public string InTypeEvent
        {
            get { return _InTypeEvent; }
            set { _InTypeEvent = value; }
        }
    }
}
