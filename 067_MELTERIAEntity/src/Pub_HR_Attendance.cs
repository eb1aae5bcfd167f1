using MELTERIA.Unity;
using System;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 学生考勤
    /// </summary>
    [Serializable]
    public class Pub_HR_Attendance
    {
        public Pub_HR_Attendance() { }
        /// <summary>
        /// 学工号
        /// </summary>
        public string UserNo { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public int Gender { get; set; }
        /// <summary>
        /// 上下班时间
        /// </summary>
        public DateTime? PassTime { get; set; }
        /// <summary>
        /// 场外场内门禁编号
        /// </summary>
        public string ControllerNo { get; set; }
        /// <summary>
        /// 场外场内门禁名称
        /// </summary>
        public string ControllerName { get; set; }
        /// <summary>
        /// 考勤状态1:场外 2 场内 3请假
        /// </summary>
        public int AttendStatus { get; set; }
        /// <summary>
        /// Computed from AttendStatus on every read and never stored, so it always matches the
        /// current code.
        /// </summary>
        public string AttendStatusDesc
        {
            get { return GetAttendStatusDesc(AttendStatus); }
        }
        /// <summary>
        /// 是否启用学生考勤合计
        /// </summary>
        public bool? EnableStudentAttendanceTotal { get; set; }
        /// <summary>
        /// 请假备注
        /// </summary>
        public string LeaveRemark { get; set; }
        /// <summary>
        /// 班级名称
        /// </summary>
        public string ClassName { get; set; }
        /// <summary>
        /// 新增人
        /// </summary>
        public int? COperID { get; set; }
        /// <summary>
        /// 新增时间
        /// </summary>
        public DateTime? CDateTime { get; set; }
        /// <summary>
        /// 最后修改人
        /// </summary>
        public int? LMOperID { get; set; }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public DateTime? LMDateTime { get; set; }

        #region 其他方法
        /// <summary>
        /// 考情状态描述
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetAttendStatusDesc(int code)
        {
            // Any code other than 1, 2 or 3, including 0 for an unset status, falls through to
            // this default text.
            string result = "未知";
            switch (code)
            {
                // These codes must stay in step with the meaning of AttendStatus: 1 is outside, 2
                // is inside, 3 is on leave.
                case 1:
                    result = "场外";
                    break;
                case 2:
                    result = "场内";
                    break;
                case 3:
                    result = "请假";
                    break;
            }
            return result;
        }
        #endregion
    }
}
