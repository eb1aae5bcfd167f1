/*
 * Carries one access record that callers build property by property. Nothing here reads a data
 * source, validates values or links fields, so unset numbers stay 0, strings stay null and both
 * timestamps stay DateTime.MinValue. Unlike the other entities it has no Serializable attribute,
 * so binary serialization rejects it.
 */
using System;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 首次开门记录
    /// </summary>
    public class Pub_FIORecord
    {
        private Int64 _autoID;

        /// <summary>
        /// 记录编号
        /// </summary>
        public Int64 AutoID
        {
            get { return _autoID; }
            set { _autoID = value; }
        }

        private String _controllerNo;

        /// <summary>
        /// 控制器编号
        /// </summary>
        public String ControllerNo
        {
            get { return _controllerNo; }
            set { _controllerNo = value; }
        }

        private String _controllerName;

        /// <summary>
        /// 控制器名称
        /// </summary>
        public String ControllerName
        {
            get { return _controllerName; }
            set { _controllerName = value; }
        }

        /// <summary>
        /// Held as Int16, so door numbers are limited to -32768 through 32767, unlike the Int32
        /// door numbers in the controller view entity.
        /// </summary>
        private Int16 _doorNo;

        /// <summary>
        /// 门号
        /// </summary>
        public Int16 DoorNo
        {
            get { return _doorNo; }
            set { _doorNo = value; }
        }

        public Pub_FIORecord() { }

        /// <summary>
        /// Sets only ModuleType, through its property; every other member stays at its default
        /// until assigned.
        /// </summary>
        public Pub_FIORecord(String moduleType)
        {
            this.ModuleType = moduleType;
        }

        private String _enrollNo;

        /// <summary>
        /// 登记号码
        /// </summary>
        public String EnrollNo
        {
            get { return _enrollNo; }
            set { _enrollNo = value; }
        }

        private Int32 _mode;

        /// <summary>
        /// 权限
        /// </summary>
        public Int32 Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        /// <summary>
        /// Nothing here stamps either time. CollectDateTime in particular is not set on receipt, so
        /// callers must assign both.
        /// </summary>
        private DateTime _ioDateTime;

        /// <summary>
        /// 输入/输出时间
        /// </summary>
        public DateTime IODateTime
        {
            get { return _ioDateTime; }
            set { _ioDateTime = value; }
        }

        private DateTime _collectDateTime;

        /// <summary>
        /// 接收时间
        /// </summary>
        public DateTime CollectDateTime
        {
            get { return _collectDateTime; }
            set { _collectDateTime = value; }
        }

        /// <summary>
        /// Free text: nothing restricts it to the two kinds its comment names.
        /// </summary>
        private String _moduleType;

        /// <summary>
        /// 模块类型(首执/消点)
        /// </summary>
        public String ModuleType
        {
            get { return _moduleType; }
            set { _moduleType = value; }
        }

        private Int32 _event;

        /// <summary>
        /// 事件类型
        /// </summary>
        public Int32 Event
        {
            get { return _event; }
            set { _event = value; }
        }

        private String _userNo;

        /// <summary>
        /// 用户编号
        /// </summary>
        public String UserNo
        {
            get { return _userNo; }
            set { _userNo = value; }
        }

        private String _userName;

        /// <summary>
        /// 用户名称
        /// </summary>
        public String UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

    }

}
