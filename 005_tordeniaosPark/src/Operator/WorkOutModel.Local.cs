/*
 * Carries one park shift-handover record as a DataContract. It adds park, sign-out, controller and
 * work-date fields to those inherited from WorkOutBase, along with per-category car counts and
 * money totals.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Operator
{
    #region WorkOut_Model 类摘要说明（停车场交接班模型类）

    /// <summary>
    /// Under DataContract, only members marked DataMember are serialized, and every property
    /// declared here is marked.
    /// </summary>
    [DataContract]
    public class WorkOutModel : WorkOutBase
    {
        #region 属性注解

        [DataMember]
        public string ParkID { get; set; }

        /// <summary>
        /// An unset DateTime stays at DateTime.MinValue, and that value is what gets serialized.
        /// </summary>
        [DataMember]
        public DateTime SignOutDate { get; set; }

        [DataMember]
        public int CarCount { get; set; }

        [DataMember]
        public int MonthlyCarCount { get; set; }

        [DataMember]
        public int TempCarCount { get; set; }

        [DataMember]
        public int PayCarCount { get; set; }

        [DataMember]
        public int ArrearsCarCount { get; set; }

        [DataMember]
        public int FreeCarCount { get; set; }

        /// <summary>
        /// Every amount field is an int, so each amount is carried as a whole number.
        /// </summary>
        [DataMember]
        public int ReceivableAmount { get; set; }

        [DataMember]
        public int PayAmount { get; set; }

        [DataMember]
        public int RealAmount { get; set; }

        [DataMember]
        public int ArrearsAmount { get; set; }

        [DataMember]
        public int FreeAmount { get; set; }

        [DataMember]
        public int ConsumeAmount { get; set; }

        [DataMember]
        public int DiscountReality { get; set; }

        [DataMember]
        public int DiscountParktime { get; set; }

        [DataMember]
        public int DiscountAmount { get; set; }

        [DataMember]
        public int DiscountCount { get; set; }

        [DataMember]
        public int CardReceivableAmount { get; set; }

        [DataMember]
        public int CardRealAmount { get; set; }

        [DataMember]
        public string ControllerNo { get; set; }

        [DataMember]
        public DateTime WorkDate { get; set; }

        [DataMember]
        public int InCardCount { get; set; }

        #endregion
    }

    #endregion
    }
