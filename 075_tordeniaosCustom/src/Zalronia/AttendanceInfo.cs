/*
 * Plain data holder for one person's attendance settings: person number, schedule, attendance card
 * and attendance method. All four are strings behind trivial getters and setters with no
 * validation, so unset fields stay null.
 */
namespace tordenia.os.Custom.Zalronia
{
    /// <summary>
    /// 员工考勤劵
    /// </summary>
    public class AttendanceInfo
    {
        private string _PersonNo;
        /// <summary>
        /// 人员编号
        /// </summary>
        public string PersonNo
        {
            get { return _PersonNo; }
            set { _PersonNo = value; }
        }


        private string _Schedule;
        /// <summary>
        /// 排班
        /// </summary>
        public string Schedule
        {
            get { return _Schedule; }
            set { _Schedule = value; }
        }

        private string _AttendanceCard;
        /// <summary>
        /// 员工考勤卡
        /// </summary>
        public string AttendanceCard
        {
            get { return _AttendanceCard; }
            set { _AttendanceCard = value; }
        }
        private string _AttendanceWay;
        /// <summary>
        /// 考勤方式（五种考勤方式，1为卡号；2为条码；3为指纹；4为员工卡号；5为员工工号）
        /// </summary>
        public string AttendanceWay
        {
            // The method code is stored as text, so a value outside 1 to 5, or an empty string, is
            // kept without complaint.
            get { return _AttendanceWay; }
            set { _AttendanceWay = value; }
        }



    }
}
