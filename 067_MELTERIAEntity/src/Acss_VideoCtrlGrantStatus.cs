/*
 * Holds one controller's identity, network endpoint and grant state as a plain mutable record.
 * Each property reads and writes its own private field without any check. The empty constructor
 * leaves every field at its default.
 */
using System;

namespace MELTERIA.Entity
{
    /// <summary>
    /// Formatter-based serialization stores the private fields by name. Renaming a backing field
    /// therefore changes the serialized shape, even if the public property name stays the same.
    /// </summary>
    [Serializable]
    public class Acss_VideoCtrlGrantStatus
    {
        private string _fullname;
        private string _controllerno;
        private string _address;
        /// <summary>
        /// Starts at 0 until assigned. The setter stores any int, with no port range check here.
        /// </summary>
        private int _portno;
        private string _serialno;
        private string _mac;
        private string _otherkey;
        private string _location;
        /// <summary>
        /// A new instance reports "not granted" because a bool field starts as false. A status read
        /// before IsGrant is assigned looks the same as an explicit false.
        /// </summary>
        private bool _isgrant;
        private string _bindcontrollerno;
        /// <summary>
        /// 控制器名称
        /// </summary>
        public string FullName { get => _fullname; set => _fullname = value; }
        /// <summary>
        /// 控制器编号
        /// </summary>
        public string ControllerNo { get => _controllerno; set => _controllerno = value; }
        /// <summary>
        /// 控制器地址
        /// </summary>
        public string Address { get => _address; set => _address = value; }
        /// <summary>
        /// 控制器端口
        /// </summary>
        public int PortNo { get => _portno; set => _portno = value; }
        /// <summary>
        /// 控制器序号
        /// </summary>
        public string SerialNo { get => _serialno; set => _serialno = value; }
        /// <summary>
        /// 控制器MAC
        /// </summary>
        public string Mac { get => _mac; set => _mac = value; }
        /// <summary>
        /// 其他关键字
        /// </summary>
        public string OtherKey { get => _otherkey; set => _otherkey = value; }
        /// <summary>
        /// 控制器位置
        /// </summary>
        public string Location { get => _location; set => _location = value; }
        /// <summary>
        /// 已授权
        /// </summary>
        public bool IsGrant { get => _isgrant; set => _isgrant = value; }
        /// <summary>
        /// 绑定控制器编号
        /// </summary>
        public string BindControllerNo { get => _bindcontrollerno; set => _bindcontrollerno = value; }
        public Acss_VideoCtrlGrantStatus()
        { }
    }
}
