/*
 * Plain data holder for one vehicle's pass record: plate number and plate type, pass type,
 * validity type with start and end dates, a guardian's name and mobile number, and policeno. Every
 * field is a string behind a trivial getter and setter, so nothing here parses, checks or
 * normalizes a value. Dates stay in whatever text form the caller supplies, and any field that is
 * never set stays null.
 */
namespace tordenia.os.Custom.Dorretra
{
    /// <summary>
    /// 报文交换-公安随申验每车老人出入信息模型
    /// </summary>
    public class CarCertOldpersoninfo
    {
        /// <summary>
        /// 监护人姓名
        /// </summary>
        private string _oldpersonname;
        
        /// <summary>
        /// 监护人姓名
        /// </summary>
        public string oldpersonname
        {
            // Returns null until a value is assigned; the setter accepts null and empty strings
            // alike.
            get { return _oldpersonname; }
            set { _oldpersonname = value; }
        }

        /// <summary>
        /// 监护人手机号码
        /// </summary>
        private string _oldmobile;
        /// <summary>
        /// 监护人手机号码
        /// </summary>
        public string oldmobile
        {
            get { return _oldmobile; }
            set { _oldmobile = value; }
        }
        /// <summary>
        /// 号牌
        /// </summary>
        private string _oldcarno;
        /// <summary>
        /// 号牌
        /// </summary>
        public string oldcarno
        {
            get { return _oldcarno; }
            set { _oldcarno = value; }
        }

        /// <summary>
        /// 号牌种类
        /// </summary>
        private string _oldcartype;
        /// <summary>
        /// 号牌种类
        /// </summary>
        public string oldcartype
        {
            get { return _oldcartype; }
            set { _oldcartype = value; }
        }

        /// <summary>
        /// 通行证类型
        /// </summary>
        private string _oldpasstype;
        /// <summary>
        /// 通行证类型
        /// </summary>
        public string oldpasstype
        {
            get { return _oldpasstype; }
            set { _oldpasstype = value; }
        }
        /// <summary>
        /// 证件有效期类型
        /// </summary>
        private string _oldvalidtype;
        /// <summary>
        /// 证件有效期类型
        /// </summary>
        public string oldvalidtype
        {
            get { return _oldvalidtype; }
            set { _oldvalidtype = value; }
        }
        /// <summary>
        /// 证件有效期起始日期
        /// </summary>
        private string _oldstartdate;
        /// <summary>
        /// 证件有效期起始日期
        /// </summary>
        public string oldstartdate
        {
            // Stored as text with no date parsing, so an empty or malformed date is kept exactly
            // as given.
            get { return _oldstartdate; }
            set { _oldstartdate = value; }
        }
        /// <summary>
        /// 证件有效期截止日期
        /// </summary>
        private string _oldenddate;
        /// <summary>
        /// 证件有效期截止日期
        /// </summary>
        public string oldenddate
        {
            // No check ties this to oldstartdate, so an end date earlier than the start date is
            // accepted.
            get { return _oldenddate; }
            set { _oldenddate = value; }
        }


        /// <summary>
        /// 车管所编号
        /// </summary>
        private string _policeno;
        /// <summary>
        /// 车管所编号
        /// </summary>
        public string policeno
        {
            // Has no default, like the other fields, so it is null until set.
            get { return _policeno; }
            set { _policeno = value; }
        }



    }



}
