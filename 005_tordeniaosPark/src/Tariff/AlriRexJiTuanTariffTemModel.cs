/*
 * Holds one duration-based tariff entry as plain text: its ID, area code, vehicle type, comment,
 * charge, maximum duration and creation and update times. Every property is a string backed by a
 * private field, with no conversion or checks in the accessors. Turning the charge and duration
 * into numbers or the times into dates, and handling null or blank values, is therefore left to
 * whoever reads the model. The class has no serialization attributes, so its shape depends on how
 * callers map it.
 */
using System;

namespace tordenia.os.Park.Tariff
{
    /// <summary>
    /// 时长类收费标准
    /// </summary>
    public class AlriRexJiTuanTariffTemModel
    {
        /// <summary>
        /// 标准ID
        /// </summary>
        private string _Uid;
        public string Uid
        {
            get { return _Uid; }
            set { _Uid = value; }
        }

        /// <summary>
        /// 车库编号
        /// </summary>
        private string _AreaCode;
        public string AreaCode
        {
            get { return _AreaCode; }
            set { _AreaCode = value; }
        }
        /// <summary>
        /// 车类型
        /// </summary>
        private string _Type;
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string _Comment;
        public string Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }

        /// <summary>
        /// 收费金额（单位：分）
        /// </summary>
        private string _Charge;
        /// <summary>
        /// Charge holds the amount in fen as text, so for example "1500" means 15.00 yuan and must
        /// be parsed before any arithmetic.
        /// </summary>
        public string Charge
        {
            get { return _Charge; }
            set { _Charge = value; }
        }

        /// <summary>
        /// 最大时长
        /// </summary>
        private string _Cycle;
        public string Cycle
        {
            get { return _Cycle; }
            set { _Cycle = value; }
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        private string _UpdateTime;
        /// <summary>
        /// Both timestamps are free text, so neither a format nor a time zone is enforced.
        /// </summary>
        public string UpdateTime
        {
            get { return _UpdateTime; }
            set { _UpdateTime = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        private string _CreatTeime;
        public string CreatTeime
        {
            get { return _CreatTeime; }
            set { _CreatTeime = value; }
        }

    }
}
