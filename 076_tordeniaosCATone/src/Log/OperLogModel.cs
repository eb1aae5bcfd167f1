using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Log
{
    /// <summary>
    /// 操作日志实体类
    /// </summary>
	[DataContract]
    public partial class OperLogModel : ResultData
    {
        #region 属性
        ///<summary>
        /// 自动编号
        ///</summary>
		[DataMember]
		public long AutoID { get; set; }
      
        ///<summary>
        /// 操作人
        ///</summary>
		[DataMember]
		public int OperID { get; set; }
      
        ///<summary>
        /// 客户端
        ///</summary>
        [DataMember]
		public string LogID1 { get; set; }
      
        ///<summary>
        /// 服务端
        ///</summary>
        [DataMember]
		public int LogID2 { get; set; }
      
        ///<summary>
        /// 描述
        ///</summary>
        [DataMember]
		public string Description { get; set; }
      
        ///<summary>
        /// 操作结果
        ///</summary>
        [DataMember]
		public int OperResult { get; set; }
      
        ///<summary>
        /// 日志级别
        ///</summary>
        [DataMember]
		public int Level { get; set; }

        ///<summary>
        /// 错误代码
        ///</summary>
        [DataMember]
        public int ErrorID { get; set; }

        ///<summary>
        /// 错误信息
        ///</summary>
        [DataMember]
        public string ErrorDesc { get; set; }
        #endregion
    }
}
