/*
 * Response contracts for the no-password debit interface. The base class carries the return code,
 * message and reserve value, and the car-query response adds a record status and an exit time. The
 * KnownType list lets a serializer that expects the base contract read or write any of the listed
 * derived responses. Both classes offer an empty constructor for deserialization and an (errCode,
 * errMsg) constructor for building error replies.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.Ums
{
    /// <summary>
    /// 响应数据基类
    /// </summary>
    [DataContract]
    [Serializable]
    [KnownType(typeof(UmsNoPswPayResponse))]
    [KnownType(typeof(UmsNoPswPayCarQueryResponse))]
    [KnownType(typeof(UmsNoPswPayParkInResponse))]
    [KnownType(typeof(UmsNoPswPayParkOutResponse))]
    [KnownType(typeof(UmsNoPswPayRefundResponse))]
    [KnownType(typeof(UmsNoPswPayPreQueryResponse))]
    public class UmsNoPswPayResponseBase
    {
        ///<summary>
        /// 错误代码
        ///</summary>
        private string errCode;
        ///<summary>
        /// 错误信息
        ///</summary>
        private string errMsg;
        ///<summary>
        /// 保留
        ///</summary>
        private string reserve;

        ///<summary>
        /// 错误代码
        ///</summary>
        [DataMember(Name = "return_code")]
        public string ErrCode
        {
            // The C# name ErrCode differs from the wire key "return_code", so code and payload use
            // different names for the same value.
            get { return errCode; }
            set { errCode = value; }
        }

        ///<summary>
        /// 错误描述
        ///</summary>
        [DataMember(Name = "msg")]
        public string ErrMsg
        {
            get { return errMsg; }
            set { errMsg = value; }
        }

        ///<summary>
        /// 保留
        ///</summary>
        [DataMember(Name = "reserve")]
        public string Reserve
        {
            get { return reserve; }
            set { reserve = value; }
        }

        ///<summary>
        /// 构造方法
        ///</summary>
        public UmsNoPswPayResponseBase()
        { }

        ///<summary>
        /// 构造方法
        ///</summary>
        public UmsNoPswPayResponseBase(string errCode, string errMsg)
        {
            // Only the code and message are set; Reserve stays null.
            ErrCode = errCode;
            ErrMsg = errMsg;
        }
    }

    /// <summary>
    /// 车辆进、出场结果信息查询
    /// </summary>
    [DataContract]
    public class UmsNoPswPayCarQueryResponse : UmsNoPswPayResponseBase
    {
        ///<summary>
        ///  交易类型
        ///</summary>
        public const string TRANS_ID = "40802";

        ///<summary>
        /// 记录状态
        ///</summary>
        private int status;
        ///<summary>
        /// 出场时间yyyyMMddHHmmss，进场记录则返回"0"
        ///</summary>
        private string outTime;

        ///<summary>
        /// 记录状态
        ///</summary>
        [DataMember(Name = "Status")]
        public int Status
        {
            // Status is an int, so a reply that carries no status deserializes as 0.
            get { return status; }
            set { status = value; }
        }

        ///<summary>
        /// 出场时间yyyyMMddHHmmss，进场记录则返回"0"
        ///</summary> 
        [DataMember(Name = "ExitTime")]
        public string OutTime
        {
            // The property is named OutTime but is read and written under the key "ExitTime". An
            // entry record carries the string "0" here instead of a timestamp.
            get { return outTime; }
            set { outTime = value; }
        }


        ///<summary>
        /// 构造方法
        ///</summary>
        public UmsNoPswPayCarQueryResponse() { }

        ///<summary>
        /// 构造方法
        ///</summary>
        public UmsNoPswPayCarQueryResponse(string errCode, string errMsg)
            : base(errCode, errMsg)
        { }
    }
}
