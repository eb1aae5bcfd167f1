/*
 * Holds one visitor application as a data contract with no behaviour of its own: each property is
 * an auto-implemented get/set marked DataMember, so DataContractSerializer reads and writes every
 * one of them under its property name. The class lists ResultData and
 * ClientSyncCommunicatorRequest as its base types, so an instance can be passed wherever either is
 * expected. Alongside the identifiers, dates, card and status fields it carries the visitor list
 * and display names for the host company, host user, creator and callback operator, serialized
 * with the rest.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Pub.Guest
{
    /// <summary>
    /// 访客单信息
    /// </summary>
    [DataContract]
    public class GuestOrderModel : ResultData, ClientSyncCommunicatorRequest
    {
        #region Properties

        /// <summary>
        /// 访客申请编号
        /// </summary>
        [DataMember]
        public long AutoID
        {
            // A 64-bit number, unlike the int IDs below, so values above int.MaxValue (2147483647)
            // survive a round trip; an unset instance serializes 0.
            get;
            set;
        }

        /// <summary>
        /// 小区编号
        /// </summary>
        [DataMember]
        public int AreaID
        {
            get;
            set;
        }

        /// <summary>
        /// 申请单号
        /// </summary>
        [DataMember]
        public string OrderNo
        {
            get;
            set;
        }

        /// <summary>
        /// 申请日期
        /// </summary>
        [DataMember]
        public DateTime ApplyDate
        {
            // DateTime is a value type, so a date that is never assigned holds DateTime.MinValue
            // rather than null; the same holds for UsefulDate, InvaliDate and UploadTime.
            get;
            set;
        }

        /// <summary>
        /// 访问日期
        /// </summary>
        [DataMember]
        public DateTime UsefulDate
        {
            get;
            set;
        }

        /// <summary>
        /// 失效日期
        /// </summary>
        [DataMember]
        public DateTime InvaliDate
        {
            get;
            set;
        }

        /// <summary>
        /// 接访单位编号
        /// </summary>
        [DataMember]
        public int GuestedCompanyID
        {
            get;
            set;
        }

        /// <summary>
        /// 接访人员编号
        /// </summary>
        [DataMember]
        public int GuestedUserID
        {
            get;
            set;
        }

        /// <summary>
        /// 审批人员编号
        /// </summary>
        [DataMember]
        public int ExamineUserID
        {
            get;
            set;
        }

        /// <summary>
        /// 事由
        /// </summary>
        [DataMember]
        public string ApplyCausation
        {
            get;
            set;
        }

        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember]
        public string CardNo
        {
            get;
            set;
        }

        /// <summary>
        /// 创建人
        /// </summary>
        [DataMember]
        public int CreateOperID
        {
            get;
            set;
        }

        /// <summary>
        /// 审核回访状态（1-未回访 2-已回访）
        /// </summary>
        [DataMember]
        public int CallBackState
        {
            // Plain int, so a new instance starts at 0, which is neither of the two states listed
            // above until a caller sets it.
            get;
            set;
        }

        /// <summary>
        /// 回访人
        /// </summary>
        [DataMember]
        public int CallBackCOperID
        {
            get;
            set;
        }

        /// <summary>
        /// 回访时间
        /// </summary>
        [DataMember]
        public DateTime? CallBackCDateTime
        {
            // Nullable unlike the other dates, so a missing callback time stays null and is
            // written as a nil element instead of DateTime.MinValue.
            get;
            set;
        }

        /// <summary>
        /// 备注2
        /// </summary>
        [DataMember]
        public string Remark
        {
            get;
            set;
        }

        /// <summary>
        /// 绑定卡的类型(0为手机蓝牙，1为IC卡）
        /// </summary>
        [DataMember]
        public bool BindType
        {
            // Being a bool it can hold only false or true, so no third binding type can be stored
            // here.
            get;
            set;
        }

        /// <summary>
        /// 编码
        /// </summary>
        [DataMember]
        public string QrCode
        {
            get;
            set;
        }

        /// <summary>
        /// 上传状态
        /// </summary>
        [DataMember]
        public int UploadStatus
        {
            get;
            set;
        }

        /// <summary>
        /// 上传时间
        /// </summary>
        [DataMember]
        public DateTime UploadTime
        {
            get;
            set;
        }

        #region 领域属性

        /// <summary>
        /// 访客
        /// </summary>
        [DataMember]
        public IList<GuestInfoModel> GuestList
        {
            // Starts as null, not an empty list, so code that iterates it must set or check it
            // first; a null list serializes as a nil element.
            get;
            set;
        }

        /// <summary>
        /// 来访单位
        /// </summary>
        [DataMember]
        public string GuestedCompany
        {
            get;
            set;
        }

        /// <summary>
        /// 来访人/来访单位
        /// </summary>
        [DataMember]
        public string GuestedUser
        {
            get;
            set;
        }

        #endregion


        /// <summary>
        /// 小区编号
        /// </summary>
        [DataMember]
        public string NumNo
        {
            // Separate from the int AreaID despite sharing its summary; the two are serialized
            // independently and nothing here keeps them in step.
            get;
            set;
        }

        /// <summary>
        /// 创建人
        /// </summary>
        [DataMember]
        public string CreateOperName
        {
            get;
            set;
        }

        /// <summary>
        /// 回访人
        /// </summary>
        [DataMember]
        public string CallBackCOperName
        {
            get;
            set;
        }
        #endregion
    }
}
