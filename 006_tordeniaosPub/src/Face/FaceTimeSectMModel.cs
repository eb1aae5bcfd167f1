/*
 * Holds one face time-section strategy group as a serializable data-contract record. It carries
 * the group number and name, a remark, the creator and last editor with their times, and the
 * group's detail rows. It has properties only and runs no logic.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.Face
{
    #region 人脸时间段策略数据（原考勤时间段策略方案）

    [Serializable()]
    [DataContract()]
    public class FaceTimeSectMModel
    {
        /// <summary>
        /// 自动编号
        /// </summary>
        [DataMember]
        public virtual Int32 AutoID { get; set; }

        /// <summary>
        /// 分组号
        /// </summary>
        [DataMember]
        public virtual Int32 GroupID { get; set; }

        /// <summary>
        /// 分组名
        /// </summary>
        [DataMember]
        public virtual string GroupName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public virtual string Remark { get; set; }

        /// <summary>
        /// 制作人
        /// </summary>
        [DataMember]
        public virtual Int32 COperID { get; set; }

        /// <summary>
        /// 制作时间
        /// </summary>
        [DataMember]
        public virtual DateTime CDateTime { get; set; }

        /// <summary>
        /// 最后修改人
        /// </summary>
        [DataMember]
        public virtual Int32 LMOperID { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        [DataMember]
        public virtual DateTime LMDateTime { get; set; }

        /// <summary>
        /// Detail rows for this group. Nothing here initializes the list, so it stays null until a
        /// caller or the serializer assigns it.
        /// </summary>
        [DataMember]
        public virtual List<FaceTimeSectDModel> FaceTimeSectDList { get; set; }
    }

    #endregion
}
