/*
 * Holds one temperature-camera alert setting on top of the DeviceInfo base type, as plain
 * properties with no loading method and no checks on the values.
 */
using System;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 触温摄像机预警布控信息
    /// </summary>
    [Serializable]
    public class Pub_TemperatureCtrl : DeviceInfo
    {
        public Pub_TemperatureCtrl() { }
        /// <summary>
        /// Stores the code through the ModuleType property; the parameterless constructor leaves it
        /// 0, which is none of the codes listed on that property.
        /// </summary>
        public Pub_TemperatureCtrl(int moduleType)
        {
            this.ModuleType = moduleType;
        }

        /// <summary>
        /// IOFlag, CtrlType and ModuleType are plain ints, and nothing here rejects values outside
        /// the codes their comments list.
        /// </summary>
        private int _ioFlag;
        /// <summary>
        /// 1:进：0：出
        /// </summary>
        public int IOFlag
        {
            get { return _ioFlag; }
            set { _ioFlag = value; }
        }

        private int _ctrlType;
        /// <summary>
        /// 布控类型：1:布控名单 2:陌生人报警 3:体温报警
        /// </summary>
        public int CtrlType
        {
            get { return _ctrlType; }
            set { _ctrlType = value; }
        }

        private string _alarmTip;
        /// <summary>
        /// 报警提示
        /// </summary>
        public string AlarmTip
        {
            get { return _alarmTip; }
            set { _alarmTip = value; }
        }

        /// <summary>
        /// Stored as a plain string; nothing here checks that the path exists.
        /// </summary>
        private string _photoPath;
        /// <summary>
        /// 名单照片
        /// </summary>
        public string PhotoPath
        {
            get { return _photoPath; }
            set { _photoPath = value; }
        }

        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }


        /// <summary>
        /// The audit fields are nullable and stay null until a caller sets them.
        /// </summary>
        private int? _cOperID;
        /// <summary>
        /// 创建人
        /// </summary>
        public int? COperID
        {
            get { return _cOperID; }
            set { _cOperID = value; }
        }

        private DateTime? _cDateTime;
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime? CDateTime
        {
            get { return _cDateTime; }
            set { _cDateTime = value; }
        }

        private int? _lmoperID;
        /// <summary>
        /// 最后修改人
        /// </summary>
        public int? LMOperID
        {
            get { return _lmoperID; }
            set { _lmoperID = value; }
        }

        private DateTime? _lmDateTime;
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public DateTime? LMDateTime
        {
            get { return _lmDateTime; }
            set { _lmDateTime = value; }
        }

        /// <summary>
        /// Set only by the one-argument constructor or the setter.
        /// </summary>
        private int _moduleType;
        /// <summary>
        /// 模块类型：11-同行人通道；12-非接触式考勤；16-会议签到；26-人证核验比对
        /// </summary>
        public int ModuleType
        { 
            get { return _moduleType; } 
            set { _moduleType = value; }
        }
    }
}
