/*
 * Describes the reply to a Lormetec upload: on top of BaseResult it carries one Item per reported
 * record, each with a data id, an error code and an error message.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.Lormetec
{
    public class LormetecResult : BaseResult
    {
        /// <summary>
        /// 数据列表
        /// </summary>
        private List<Item> _data_items;

        public LormetecResult()
        {
            // Initialised to an empty list, so a result with no items shows zero entries rather
            // than null.
            data_items=new List<Item>();
        }

        public List<Item> data_items
        {
            get { return _data_items; }
            set { _data_items = value; }
        }
    }
    /// <summary>
    /// 数据列表
    /// </summary>
    public class Item
    {
        string _item_id;
        /// <summary>
        /// 数据 ID
        /// </summary>
        public string item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        int _error_code;
        /// <summary>
        /// 错误码 (0：有效记录 -1：已存在相同流水号的信息 3：存数据库失败 4：传入时间不是标准的时间格式）
        /// </summary>
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }
        string _error_message;
        /// <summary>
        /// 错误说明
        /// </summary>
        public string error_message
        {
            get { return _error_message; }
            set { _error_message = value; }
        }
    }
}
