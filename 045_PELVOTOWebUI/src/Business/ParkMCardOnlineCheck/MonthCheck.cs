/*
 * Holds one record as a mutable data object with nine properties, each a plain get/set over its
 * own private field, with no validation, defaults or logic. The class has no access modifier, so
 * it is internal and usable only within this assembly. Until assigned, string properties stay
 * null, numeric ones zero and the timestamp DateTime.MinValue.
 */
using System;

namespace PELVOTO.WebUI.Business.ParkMCardOnlineCheck
{
    /// <summary>
    /// 被检查车辆信息
    /// </summary>
    class MonthCheck
    {
        /// <summary>
        /// Stays 0 until assigned; nothing in this class generates or checks the number.
        /// </summary>
        private long _AutoID;

        /// <summary>
        /// 自动编号
        /// </summary>
        public long AutoID
        {
            get { return _AutoID; }
            set { _AutoID = value; }
        }
        private string _Name;
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _TariffName;
        /// <summary>
        /// 类型
        /// </summary>
        public string TariffName
        {
            get { return _TariffName; }
            set { _TariffName = value; }
        }

        /// <summary>
        /// TariffID and TariffName are set independently, and nothing here keeps the two consistent
        /// with each other.
        /// </summary>
        private int _TariffID;

        /// <summary>
        /// 套餐ID
        /// </summary>
        public int TariffID
        {
            get { return _TariffID; }
            set { _TariffID = value; }
        }


        private string _Mobile;

        /// <summary>
        /// 联系方式
        /// </summary>
        public string Mobile
        {
            get { return _Mobile; }
            set { _Mobile = value; }
        }

        /// <summary>
        /// Status is free text, so any string, including null or empty, is stored unchanged.
        /// </summary>
        private string _Status;

        /// <summary>
        /// 状态
        /// </summary>
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        private string _LicensePlate;

        /// <summary>
        /// 车牌号
        /// </summary>
        public string LicensePlate
        {
            get { return _LicensePlate; }
            set { _LicensePlate = value; }
        }

        private string _CheckPass;

        /// <summary>
        /// 序列号
        /// </summary>
        public string CheckPass
        {
            get { return _CheckPass; }
            set { _CheckPass = value; }
        }

        /// <summary>
        /// An unassigned value reads as DateTime.MinValue, and no DateTimeKind or time zone is
        /// enforced on what is stored.
        /// </summary>
        private DateTime _CDateTime;

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CDateTime
        {
            get { return _CDateTime; }
            set { _CDateTime = value; }
        }

    }
}
