/*
 * Holds one day's student entry and exit counts, overall and split by male and female, plus
 * per-sex counts under the Holiday names. Every counter is an independent settable Int32 that
 * starts at 0. None is computed from another, so keeping totals consistent with their parts is up
 * to whoever fills the object.
 */
using System;

namespace MELTERIA.Entity
{
    [Serializable]
    public class StudentAttendanceTotalInfo
    {
	    #region Private Varable

        //当日学生进出校总次数
        private Int32 _total;
        //当日学生进校总次数
        private Int32 _totalIn;
        //当日男生进出校总次数
        private Int32 _totalMale;
        //当日女生进出校总次数
        private Int32 _totalFemale;
        //当日男生进校总次数
        private Int32 _totalMaleIn;
        //当日女生进校总次数
        private Int32 _totalFemaleIn; 
        //当日男生出校总次数
        private Int32 _totalMaleOut; 
        //当日女生出校总次数
        private Int32 _totalFemaleOut;
        //当日男生离校总次数
        private Int32 _totalMaleHoliday;
        //当日女生离校总次数
        private Int32 _totalFemaleHoliday;
	    #endregion	
	    #region Public Property

        ///<summary>
        /// 当日学生进出校总次数
        ///</summary>
        public Int32 Total
        {
            // Total is stored as given, not derived; for example, setting TotalMale to 40 and
            // TotalFemale to 35 leaves Total at whatever was last assigned, not 75.
            get { return _total; }
            set { _total = value; }
        }
 
        ///<summary>
        /// 当日学生进校总次数
        ///</summary>
        public Int32 TotalIn
        {
            // There is an overall in-count but no overall out-count; an out total would have to be
            // formed from TotalMaleOut plus TotalFemaleOut.
            get { return _totalIn; }
            set { _totalIn = value; }
        }

        ///<summary>
        /// 当日男生进出校总次数
        ///</summary>
        public Int32 TotalMale
        {
            get { return _totalMale; }
            set { _totalMale = value; }
        }

        ///<summary>
        /// 当日女生进出校总次数
        ///</summary>
        public Int32 TotalFemale
        {
            get { return _totalFemale; }
            set { _totalFemale = value; }
        }

        ///<summary>
        /// 当日男生进校总次数
        ///</summary>
        public Int32 TotalMaleIn
        {
            get { return _totalMaleIn; }
            set { _totalMaleIn = value; }
        }


        ///<summary>
        /// 当日女生进校总次数
        ///</summary>
        public Int32 TotalFemaleIn
        {
            get { return _totalFemaleIn; }
            set { _totalFemaleIn = value; }
        }

        ///<summary>
        /// 当日男生出校总次数
        ///</summary>
        public Int32 TotalMaleOut
        {
            get { return _totalMaleOut; }
            set { _totalMaleOut = value; }
        }

        ///<summary>
        /// 当日女生出校总次数
        ///</summary>
        public Int32 TotalFemaleOut
        {
            get { return _totalFemaleOut; }
            set { _totalFemaleOut = value; }
        }

        ///<summary>
        /// 当日男生离校总次数
        ///</summary>
        public Int32 TotalMaleHoliday
        {
            // The Holiday counters are separate from the Out counters; this class adds neither
            // into the other.
            get { return _totalMaleHoliday; }
            set { _totalMaleHoliday = value; }
        }

        ///<summary>
        /// 当日女生离校总次数
        ///</summary>
        public Int32 TotalFemaleHoliday
        {
            get { return _totalFemaleHoliday; }
            set { _totalFemaleHoliday = value; }
        }

        #endregion
    }
}
