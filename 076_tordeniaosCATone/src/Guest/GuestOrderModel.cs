/*
 * Holds one guest visit order as a WCF data contract: the applicant and their company, the visited
 * company, cell and user, the visit's validity window, car details, creator and updater audit
 * fields, and the list of guests covered by the order. It derives from ResultData. Every property
 * is a plain getter and setter over a private backing field, with no validation, defaulting or
 * cross-field checks. Values arrive and leave only through the serializer or a caller's own
 * assignments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

using tordenia.os.Util;

namespace tordenia.os.CATone.Guest
{
	/// <summary>
	/// [DataContract] makes serialization opt-in. Only members marked [DataMember] are written, and
	/// here those are the public properties, so the private fields travel only through their
	/// properties.
	/// </summary>
	[DataContract]
    public class GuestOrderModel : ResultData
    {
		[DataMember]
        public long AutoID
        {
            get { return autoID; }
            set { autoID = value; }
        }

		[DataMember]
        public int AreaID
        {
            get { return areaID; }
            set { areaID = value; }
        }

		[DataMember]
        public string OrderNo
        {
            get { return orderNo; }
            set { orderNo = value; }
        }

		/// <summary>
		/// ApplyDate is a non-nullable DateTime. When it is never assigned, or absent from the
		/// input, it holds DateTime.MinValue rather than null.
		/// </summary>
		[DataMember]
        public DateTime ApplyDate
        {
            get { return applyDate; }
            set { applyDate = value; }
        }

		[DataMember]
        public string GuestCompany
        {
            get { return guestCompany; }
            set { guestCompany = value; }
        }

		[DataMember]
        public string ApplyCausation
        {
            get { return applyCausation; }
            set { applyCausation = value; }
        }

		[DataMember]
        public DateTime UsefulDate
        {
            get { return usefulDate; }
            set { usefulDate = value; }
        }

		/// <summary>
		/// Nothing in this class checks that UsefulDate is earlier than InvaliDate; both are stored
		/// exactly as given.
		/// </summary>
		[DataMember]
        public DateTime InvaliDate
        {
            get { return invaliDate; }
            set { invaliDate = value; }
        }

		[DataMember]
        public int GuestedCompanyID
        {
            get { return guestedCompanyID; }
            set { guestedCompanyID = value; }
        }

		[DataMember]
        public string GuestedCompanyName
        {
            get { return guestedCompanyName; }
            set { guestedCompanyName = value; }
        }
        
		[DataMember]
        public int VisitedCellID
        {
            get { return visitedCellID; }
            set { visitedCellID = value; }
        }
        
		[DataMember]
        public string VisitedCellName
        {
            get { return visitedCellName; }
            set { visitedCellName = value; }
        }
        
		[DataMember]
        public int GuestedUserID
        {
            get { return guestedUserID; }
            set { guestedUserID = value; }
        }

		/// <summary>
		/// IsRequired = false is also the default of DataMemberAttribute, so these members behave
		/// like the unmarked ones. When absent from the input, the field keeps its default value,
		/// which is null for strings and false for bools.
		/// </summary>
		[DataMember(IsRequired = false)]
        public string DeptNo
        {
            get { return deptNo; }
            set { deptNo = value; }
        }

		[DataMember(IsRequired = false)]
        public string DeptName
        {
            get { return deptName; }
            set { deptName = value; }
        }

		/// <summary>
		/// VisitByCar and LicensePlate are independent. A plate can be stored while VisitByCar is
		/// false, and the reverse is also possible.
		/// </summary>
		[DataMember(IsRequired = false)]
        public bool VisitByCar
        {
            get { return visitByCar; }
            set { visitByCar = value; }
        }

		[DataMember(IsRequired = false)]
        public string LicensePlate
        {
            get { return licensePlate; }
            set { licensePlate = value; }
        }

		[DataMember]
        public int CreateOperID
        {
            get { return createOperID; }
            set { createOperID = value; }
        }

		[DataMember]
        public string CreateOperName
        {
            get { return createOperName; }
            set { createOperName = value; }
        }

		/// <summary>
		/// Unlike ApplyDate, CreateDate and UpdateDate are nullable, so an unset value reads as
		/// null instead of DateTime.MinValue.
		/// </summary>
		[DataMember]
        public DateTime? CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }

		[DataMember]
        public int UpdateOperID
        {
            get { return updateOperID; }
            set { updateOperID = value; }
        }

		[DataMember]
        public DateTime? UpdateDate
        {
            get { return updateDate; }
            set { updateDate = value; }
        }

		/// <summary>
		/// The getter returns the stored list reference itself, which is null until assigned.
		/// Changes a caller makes to the returned list change this order's list.
		/// </summary>
		[DataMember]
        public IList<GuestModel> GuestList
        {
            get { return guestList; }
            set { guestList = value; }
        }
        
		[DataMember]
        public string Qrcode
        {
            get { return qrcode; }
            set { qrcode = value; }
        }
        
		[DataMember]
        public string AreaName
        {
            get { return areaName; }
            set { areaName = value; }
        }
        
		/// <summary>
		/// IsNeedApprove and OrderStatus are plain ints. This class gives no meaning to their
		/// values and does not restrict their range.
		/// </summary>
		[DataMember]
        public int IsNeedApprove
        {
            get { return isNeedApprove; }
            set { isNeedApprove = value; }
        }

		[DataMember]
        public int OrderStatus
        {
            get { return orderStatus; }
            set { orderStatus = value; }
        }
        
		/// <summary>
		/// AreaIDs is a string kept apart from the numeric AreaID. This class neither parses it nor
		/// keeps the two consistent.
		/// </summary>
		[DataMember]
        public string AreaIDs
        {
            get { return areaIDs; }
            set { areaIDs = value; }
        }

        [DataMember(IsRequired = false)]
        public int RecordType
        {
            get { return recordType; }
            set { recordType = value; }
        }

        [DataMember(IsRequired = false)]
        public string CustomSms
        {
            get { return customSms; }
            set { customSms = value; }
        }

        [DataMember(IsRequired = false)]
        public bool IsGuestRequest
        {
            get { return isGuestRequest; }
            set { isGuestRequest = value; }
        }

        [DataMember(IsRequired = false)]
        public string ParkBookingOrderNo
        {
            get { return parkBookingOrderNo; }
            set { parkBookingOrderNo = value; }
        }

        //主键
        private long autoID;
        //小区
        private Int32 areaID;
        //订单编号
        private string orderNo;
        //申请时间
        private DateTime applyDate;
        //来访所属公司
        private string guestCompany;
        //申请事由
        private string applyCausation;
        //访问生效时间
        private DateTime usefulDate;
        //访问失效时间
        private DateTime invaliDate;
        //被访公司ID
        private Int32 guestedCompanyID;
        //被访公司名称
        private string guestedCompanyName;
        //被访小区ID
        private Int32 visitedCellID;
        //被访小区名称
        private string visitedCellName;
        //被访人ID
        private Int32 guestedUserID;
        //部门编号
        private string deptNo;
        //部门名称
        private string deptName;
        //是否有车
        private bool visitByCar;
        //车牌
        private string licensePlate;
        //创建人
        private Int32 createOperID;
        //创建人名称
        private string createOperName;
        //创建时间
        private DateTime? createDate;
        //修改人
        private Int32 updateOperID;
        //修改时间
        private DateTime? updateDate;
        //访客列表
        private IList<GuestModel> guestList;
        //二维码信息
        private string qrcode;
        //小区名称
        private string areaName;
        //是否需要审批
        private int isNeedApprove;
        //订单状态
        private int orderStatus;
        //小区ID列表
        private string areaIDs;

        /// <summary>
        /// Backing fields for RecordType, CustomSms, IsGuestRequest and ParkBookingOrderNo. As with
        /// the other fields, only the matching properties carry [DataMember].
        /// </summary>
        private int recordType;
        private string customSms;
        private bool isGuestRequest;
        private string parkBookingOrderNo;
    }
}
