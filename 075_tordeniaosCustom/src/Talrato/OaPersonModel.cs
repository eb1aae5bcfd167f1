/*
 * Plain holder for a person record, with begin and end dates kept as unparsed strings and a
 * category from OaDataType.
 */
namespace tordenia.os.Custom.Talrato
{
    public class OaPersonModel
    {
        private long _Id;
        public long Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        private string _UserName;
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        private string _BeginDate;
        public string BeginDate
        {
            get { return _BeginDate; }
            set { _BeginDate = value; }
        }
        private string _EndDate;
        public string EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }
        /// <summary>
        /// The category comment lists values 0 to 3; the property's type is OaDataType, so its
        /// actual members decide the valid range.
        /// </summary>
        private OaDataType _OaType;
        /// <summary>
        /// 0 是上海赠送停车券客户   1是上海销售停车券客户  2 奉贤赠送停车券客户 3奉贤销售停车券客户
        /// </summary>
        public OaDataType OaType
        {
            get { return _OaType; }
            set { _OaType = value; }
        }
    }
}
