using System.Web;

namespace MELTERIA.WebUI.Attendance.service
{
    /// <summary>
    /// 考勤统计：总统计参数
    /// </summary>
    [System.Serializable]
    public class StudentAttendanceTotalSettingInfo
    {
        /// <summary>
        /// 统计间隔天数
        /// </summary>
        public int StudentAttendanceTotalInterval { get; set; }
    }
}
