/*
 * Two plain data holders for park charging setup. Holiday_rule_Model links a holiday span and an
 * owner type to charging rule ids. Product_Model bundles the rule ids, holiday id and weekend rule
 * id that make up one product. Every field is a string behind a matching get/set property, so
 * dates, flags and ids are stored exactly as given, with no parsing or checking.
 */
namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// 假日规则
    /// </summary>
    public class Holiday_rule_Model
    {
        /// <summary>
        /// 假日ID
        /// </summary>
        private string _holiday_id;
        /// <summary>
        /// 假日名称
        /// </summary>
        private string _holiday_name;
        /// <summary>
        /// 假日开始时间
        /// </summary>
        private string _start_date;
        /// <summary>
        /// 假日结束时间
        /// </summary>
        private string _end_date;
        /// <summary>
        /// 按时计费规则id
        /// </summary>
        private string _charge_rule_id;
        /// <summary>
        /// 假日车主类型
        /// </summary>
        private string _user_type;
        /// <summary>
        /// 假日收费规则Id
        /// </summary>
        private string _in_charge_rule_id;
        /// <summary>
        /// 操作标识 I
        /// </summary>
        private string _act;
        /// <summary>
        /// 有效时间规则描述
        /// </summary>
        private string _holiday_rule_description;
        /// <summary>
        /// 事件时间
        /// </summary>
        private string _event_time;
        /// <summary>
        /// 生效时间
        /// </summary>
        private string _effective_time;

        /// <summary>
        /// Each property reads and writes its backing field directly, so null or an empty string is
        /// accepted and read back unchanged.
        /// </summary>
        public string holiday_id { get => _holiday_id; set => _holiday_id = value; }
        public string holiday_name { get => _holiday_name; set => _holiday_name = value; }
        /// <summary>
        /// start_date and end_date are plain strings; nothing here compares them or checks that the
        /// start comes before the end, so any format or order rule must be enforced by whoever
        /// fills them.
        /// </summary>
        public string start_date { get => _start_date; set => _start_date = value; }
        public string end_date { get => _end_date; set => _end_date = value; }
        public string charge_rule_id { get => _charge_rule_id; set => _charge_rule_id = value; }
        public string user_type { get => _user_type; set => _user_type = value; }
        public string in_charge_rule_id { get => _in_charge_rule_id; set => _in_charge_rule_id = value; }
        /// <summary>
        /// act is free text: nothing here limits it to the "I" named in the field comment, so any
        /// other value passes through as is.
        /// </summary>
        public string act { get => _act; set => _act = value; }
        public string holiday_rule_description { get => _holiday_rule_description; set => _holiday_rule_description = value; }
        public string event_time { get => _event_time; set => _event_time = value; }
        public string effective_time { get => _effective_time; set => _effective_time = value; }

        /// <summary>
        /// The constructor assigns nothing, so every property reads null until it is set.
        /// </summary>
        public Holiday_rule_Model()
        {
        }

        public void From(tordenia.os.Park.Tariff.PELRIRIOTariffLongModel model)
        {
            if (model == null)
            {
                return;
            }
        }
    }
    /// <summary>
    /// 设置内部服务详情
    /// </summary>
    public class Product_Model
    {
        /// <summary>
        /// 产品Id
        /// </summary>
        private string _product_id;
        /// <summary>
        /// 按时计费规则id
        /// </summary>
        private string _rule_id;
        /// <summary>
        /// 按时限时计费规则id
        /// </summary>
        private string _long_rule_id;
        /// <summary>
        /// 假日ID
        /// </summary>
        private string _holiday_id;
        /// <summary>
        /// 周末规则ID
        /// </summary>
        private string _week_rule_id;
        /// <summary>
        /// 是否启用长停车收费
        /// </summary>
        private string _is_long;
        /// <summary>
        /// 服务名称
        /// </summary>
        private string _product_name;
        /// <summary>
        /// 是否启用超时收费
        /// </summary>
        private string _is_over;
        /// <summary>
        /// 操作标识 I
        /// </summary>
        private string _act;
        /// <summary>
        /// 事件时间
        /// </summary>
        private string _event_time;
        /// <summary>
        /// 服务描述
        /// </summary>
        private string _product_rule_description;
        /// <summary>
        /// 生效时间
        /// </summary>
        private string _effective_time;

        /// <summary>
        /// The lower-case property names with underscores match their backing fields; if these
        /// objects are serialized by property name, renaming a property changes the key it is
        /// written under.
        /// </summary>
        public string product_id { get => _product_id; set => _product_id = value; }
        public string rule_id { get => _rule_id; set => _rule_id = value; }
        /// <summary>
        /// rule_id, long_rule_id, holiday_id and week_rule_id only hold references as text; nothing
        /// here checks that a matching rule or holiday exists.
        /// </summary>
        public string long_rule_id { get => _long_rule_id; set => _long_rule_id = value; }
        public string holiday_id { get => _holiday_id; set => _holiday_id = value; }
        public string week_rule_id { get => _week_rule_id; set => _week_rule_id = value; }
        /// <summary>
        /// is_long and is_over are strings rather than bools, so whatever text the caller supplies
        /// is kept as is, and the writers and readers of these flags must agree on the exact
        /// values.
        /// </summary>
        public string is_long { get => _is_long; set => _is_long = value; }
        public string product_name { get => _product_name; set => _product_name = value; }
        public string is_over { get => _is_over; set => _is_over = value; }
        public string act { get => _act; set => _act = value; }
        /// <summary>
        /// event_time and effective_time are text as well, so this class implies no time zone or
        /// date format.
        /// </summary>
        public string event_time { get => _event_time; set => _event_time = value; }
        public string product_rule_description { get => _product_rule_description; set => _product_rule_description = value; }
        public string effective_time { get => _effective_time; set => _effective_time = value; }
    }
}
