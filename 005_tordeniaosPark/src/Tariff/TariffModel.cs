/*
 * Describes one charging scheme for an area and a vehicle type: its charge mode, day-cap rule,
 * maximum charge, audit fields and a list of TariffDetailModel time periods. Besides plain
 * properties, it renders its periods as a compact string. ToString lists the start and end of
 * every detail, while GetEffectiveTimes lists only the periods whose first-section, section and
 * fixed charges are all zero. Both go through one private ToString(Boolean), so any change to the
 * text format affects both outputs.
 */
using System;
using System.Collections.Generic;

namespace tordenia.os.Park.Tariff
{
    public class TariffModel
    {
        #region Attributes

        private int _TariffID;
        /// <summary>
        /// 收费比例方案ID
        /// </summary>
        public int TariffID
        {
            get { return _TariffID; }
            set { _TariffID = value; }
        }

        private String _AreaNo;
        /// <summary>
        /// 车库编号
        /// </summary>
        public String AreaNo
        {
            get { return _AreaNo; }
            set { _AreaNo = value; }
        }

        private int _CarType;
        /// <summary>
        /// 车辆类型
        /// </summary>
        public int CarType
        {
            get { return _CarType; }
            set { _CarType = value; }
        }

        private int _CarTypeAutoId;
        /// <summary>
        /// 车辆类型ID
        /// </summary>
        public int CarTypeAutoId
        {
            get { return _CarTypeAutoId; }
            set { _CarTypeAutoId = value; }
        }

        private int _ChargeMode;
        /// <summary>
        /// 计费模式
        /// </summary>
        public int ChargeMode
        {
            get { return _ChargeMode; }
            set { _ChargeMode = value; }
        }

        private int _IsOverDay;
        /// <summary>
        /// 是否可以超过一天(0:不可以,1:可以)
        /// 不可超过一天，则当超过一天时，其值为日最大值
        /// </summary>
        public int IsOverDay
        {
            get { return _IsOverDay; }
            set { _IsOverDay = value; }
        }

        private int _MaxCharge;
        /// <summary>
        /// 最大收费金额
        /// </summary>
        public int MaxCharge
        {
            get { return _MaxCharge; }
            set { _MaxCharge = value; }
        }

        private String _Remark;
        /// <summary>
        /// 备注
        /// </summary>
        public String Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }

        private int _CreateOperID;
        /// <summary>
        /// 创建操作员
        /// </summary>
        public int CreateOperID
        {
            get { return _CreateOperID; }
            set { _CreateOperID = value; }
        }

        private DateTime _CreateDate;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate
        {
            get { return _CreateDate; }
            set { _CreateDate = value; }
        }

        private int _UpdateOperID;
        /// <summary>
        /// 最近修改操作员
        /// </summary>
        public int UpdateOperID
        {
            get { return _UpdateOperID; }
            set { _UpdateOperID = value; }
        }

        private DateTime _UpdateDate;
        /// <summary>
        /// 最近修改时间
        /// </summary>
        public DateTime UpdateDate
        {
            get { return _UpdateDate; }
            set { _UpdateDate = value; }
        }

        /// <summary>
        /// Details may be null; the string builders treat null and an empty list alike.
        /// </summary>
        private List<TariffDetailModel> _Details;
        /// <summary>
        /// 收费比例方案详细
        /// </summary>
        public List<TariffDetailModel> Details
        {
            get { return _Details; }
            set { _Details = value; }
        }
        #endregion

        /// <summary>
        /// 此收费方案的有效收费时段列表
        /// </summary>
        /// <returns></returns>
        public String GetEffectiveTimes()
        {
            // Despite its name, this returns only the zero-charge periods, because it passes
            // onlyFreeTimes = true.
            return this.ToString(true);
        }
        public override string ToString()
        {
            return this.ToString(false);
        }

        private String ToString(Boolean onlyFreeTimes)
        {
            // With no details at all, both outputs are an empty string rather than null.
            if (null == this._Details || this._Details.Count==0)
            {
                return string.Empty;
            }
            else
            {
                String str = string.Empty;
                foreach (TariffDetailModel detail in this._Details)
                {
                    // In free-only mode, a detail is skipped as soon as any one of its three
                    // charges is non-zero.
                    if (onlyFreeTimes && (0 != detail.FstSectCharge || 0 != detail.SectCharge || 0 != detail.FixCharge))
                    {
                        continue;
                    }

                    // The separator depends on whether text already exists, not on the loop index,
                    // so skipped details never leave a leading or doubled comma.
                    if (!string.IsNullOrEmpty(str))
                    {
                        str = str + ",";
                    }
                    // Each period becomes eight digits in 24-hour form; for details 00:00–08:00
                    // and 20:00–23:59 the result is "00000800,20002359".
                    str = str + detail.StTime.ToString("HHmm") + detail.EndTime.ToString("HHmm");
                }

                return str;
            }
        }
    }
}
