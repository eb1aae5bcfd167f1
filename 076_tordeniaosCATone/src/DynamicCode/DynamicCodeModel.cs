/*
 * Data contract for one Cat_DynamicCode row. It also carries two nullable creation-date bounds,
 * which DeleteDynamicCode reads as its filter, and AreaName, which is empty on single-row reads
 * and taken from Cat_Parking in list reads.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.CATone;
using tordenia.os.Util;


namespace tordenia.os.CATone.DynamicCode
{ 
    [DataContract]
    public class DynamicCodeModel : ResultData
    {
        /// <summary>
        /// 自增编号(Cat_DynamicCode.AutoID)
        /// </summary>
        [DataMember]
        public long AutoID
        {
            get;
            set;
        }

        /// <summary>
        /// 场区编号
        /// </summary>
        [DataMember]
        public int AreaID
        {
            get;
            set;
        }

        /// <summary>
        /// 动态码
        /// </summary>        
        [DataMember]
        public String DynamicCode
        {
            get;
            set;
        }

        /// <summary>
        /// 控制器编号
        /// </summary>
        [DataMember]
        public int CtrlDeviceID
        {
            get;
            set;
        }

        /// <summary>
        /// 使用开始日期
        /// </summary>
        [DataMember]
        public DateTime UseDate
        {
            get;
            set;
        }

        /// <summary>
        /// 使用截止日期
        /// </summary>
        [DataMember]
        public DateTime ExpireDate
        {
            get;
            set;
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public DateTime CreateDate
        {
            get;
            set;
        }


        /// <summary>
        /// Inclusive lower bound for DeleteDynamicCode. While null, it adds no filter and, with
        /// EmitDefaultValue false, is left out of the serialized contract.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime? CreateDateStart
        {
            get;
            set;
        }

         /// <summary>
         /// Exclusive upper bound for DeleteDynamicCode: only rows with CreateDate strictly before
         /// this value match.
         /// </summary>
         [DataMember(EmitDefaultValue = false)]
        public DateTime? CreateDateEnd
        {
            get;
            set;
        }

        /// <summary>
        /// 区域名称
        /// </summary>
        [DataMember]
         public String AreaName
        {
            get;
            set;
        }
    }
}
