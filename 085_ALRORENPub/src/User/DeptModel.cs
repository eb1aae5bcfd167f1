namespace ALROREN.Pub.User
{
    /// <summary>
    /// 部门数据模型类
    /// </summary>
    public class DeptModel
    {
        /// <summary>
        /// 部门名称
        /// </summary>
        private string _deptName;
        /// <summary>
        /// 部门名称
        /// </summary>
        public string DeptName
        {
            // Name of the department; may be null.
            get { return _deptName; }
            set { _deptName = value; }
        }

        /// <summary>
        /// 部门ID
        /// </summary>
        private int _deptID = 0;
        /// <summary>
        /// 部门ID
        /// </summary>
        public int DeptID
        {
            // Zero until set.
            get { return _deptID; }
            set { _deptID = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DeptModel()
        {

        }
    } 
}
