/*
 * Holds one row of the day time-section table: an id, a name, a remark, a module type and six
 * start/end DateTime pairs. It has no conversion or checking of its own. Next to it sits a
 * process-wide limit, MaxAllowDayTimeCount, which starts at 8 and is changed only through
 * SetMaxAllowDayTimeCount. The limit is static, so a change affects every reader of it.
 */
using System;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 该类主要用于承载上下班分析表中的数据集合
    /// </summary>
    public class Pub_DayTimeSect
    {
        /// <summary>
        /// Shared by all instances. The getter below reads it and SetMaxAllowDayTimeCount is its
        /// only writer.
        /// </summary>
        private static short _MaxAllowDayTimeCount = 8;

        private Int32 _AutoID;
        private Int16 _DayID;
        private String _DayName;
        private String _Remark;
        private String _ModuleType;
        /// <summary>
        /// Each StartN/EndN pair stands alone: nothing here checks that a start comes before its
        /// end or that the pairs are in order. Unset pairs stay at DateTime.MinValue.
        /// </summary>
        private DateTime _Start1;
        private DateTime _End1;
        private DateTime _Start2;
        private DateTime _End2;
        private DateTime _Start3;
        private DateTime _End3;
        private DateTime _Start4;
        private DateTime _End4;
        private DateTime _Start5;
        private DateTime _End5;
        private DateTime _Start6;
        private DateTime _End6;

        #region entity propertys

        public int AutoID { get => _AutoID; set => _AutoID = value; }
        public Int16 DayID { get => _DayID; set => _DayID = value; }
        public string DayName { get => _DayName; set => _DayName = value; }
        public string Remark { get => _Remark; set => _Remark = value; }
        public string ModuleType { get => _ModuleType; set => _ModuleType = value; }
        public DateTime Start1 { get => _Start1; set => _Start1 = value; }
        public DateTime End1 { get => _End1; set => _End1 = value; }
        public DateTime Start2 { get => _Start2; set => _Start2 = value; }
        public DateTime End2 { get => _End2; set => _End2 = value; }
        public DateTime Start3 { get => _Start3; set => _Start3 = value; }
        public DateTime End3 { get => _End3; set => _End3 = value; }
        public DateTime Start4 { get => _Start4; set => _Start4 = value; }
        public DateTime End4 { get => _End4; set => _End4 = value; }
        public DateTime Start5 { get => _Start5; set => _Start5 = value; }
        public DateTime End5 { get => _End5; set => _End5 = value; }
        public DateTime Start6 { get => _Start6; set => _Start6 = value; }
        public DateTime End6 { get => _End6; set => _End6 = value; }

        #endregion
        /// <summary>
        /// 静态只读属性，缺省最大允许8次
        /// </summary>
        public static short MaxAllowDayTimeCount
        {
            get
            {
                return _MaxAllowDayTimeCount;
            }
        }

        /// <summary>
        /// 设置最大允许记录次数
        /// </summary>
        /// <param name="count"></param>
        public static void SetMaxAllowDayTimeCount(short count)
        {
            // Stores the count as given, with no range check, so zero or a negative value is kept
            // as is and returned by MaxAllowDayTimeCount from then on.
            _MaxAllowDayTimeCount = count;
        }
        
    }
}
