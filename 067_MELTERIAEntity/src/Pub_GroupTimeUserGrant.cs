namespace MELTERIA.Entity
{
    /// <summary>
    /// 职员时间组授权情况实体类
    /// 特别的： 不对应任何表
    /// </summary>
    public class Pub_GroupTimeUserGrant
    {
        /// <summary>
        /// 用户编号
        /// </summary>
        private string userNo;
        public string UserNo { get => userNo; set => userNo = value; }

        /// <summary>
        /// 开门序号
        /// </summary>
        private int enrollNo;
        public int EnrollNo { get => enrollNo; set => enrollNo = value; }

        /// <summary>
        /// 授权单元序号
        /// </summary>
        private int grantID;
        /// <summary>
        /// Non-nullable: a missing unit reads as 0, unlike the nullable GrantID in Pub_FaceGrant.
        /// </summary>
        public int GrantID { get => grantID; set => grantID = value; }

        /// <summary>
        /// 时段组编号
        /// </summary>
        private short timeGroupID;
        /// <summary>
        /// A short, so any value copied in from a wider integer must fit in the short range.
        /// </summary>
        public short TimeGroupID { get => timeGroupID; set => timeGroupID = value; }

        /// <summary>
        /// 控制器编号
        /// </summary>
        private string controllerNo;
        public string ControllerNo { get => controllerNo; set => controllerNo = value; }

    }
}
