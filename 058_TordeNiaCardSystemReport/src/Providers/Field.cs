/*
 * Describes one report column and its display options as a plain set of properties over private
 * backing fields, with two derived values. Display falls back to the column name, and DbType maps
 * the column's CLR type to a database type by the type's short name. Nothing here checks that the
 * properties agree with each other, for example Options against DataType.
 */
using System;
using System.Collections.Generic;
using System.Web;
using TordeNia.Common;

namespace TordeNia.CardSystem.Report.Providers
{
    public class Field
    {
        string _display;

        /// <summary>
        /// Also serves as the fallback for Display when no display text is set.
        /// </summary>
        public string Name { get => _name; set => _name = value; }

        /// <summary>
        /// Null display text means Name is used; an empty string is returned as is and does not
        /// fall back.
        /// </summary>
        public string Display
        {
            get
            {
                if (_display == null) return Name;
                else return _display;
            }
            set { _display = value; }
        }

        /// <summary>
        /// May be null, in which case DbType reports String.
        /// </summary>
        public Type DataType { get => _dataType; set => _dataType = value; }

        /// <summary>
        /// Matches on Type.Name, the short name without namespace. So typeof(long) has the name
        /// Int64 and maps to DbType.Int64, while a nullable int has the name Nullable`1 and falls
        /// to String. A null DataType and any unlisted type, such as Boolean, also give String.
        /// </summary>
        public System.Data.DbType DbType
        {
            get
            {
                if (DataType == null)
                {
                    return System.Data.DbType.String;
                }
                else
                {
                    System.Data.DbType res = System.Data.DbType.String;

                    switch (DataType.Name)
                    {
                        case "Int":
                        case "Int32":
                            res = System.Data.DbType.Int32;
                            break;
                        case "Long":
                        case "Int64":
                            res = System.Data.DbType.Int64;
                            break;
                        case "DateTime":
                            res = System.Data.DbType.DateTime;
                            break;
                        case "Decimal":
                            res = System.Data.DbType.Decimal;
                            break;
                        case "Double":
                            res = System.Data.DbType.Double;
                            break;
                        default:
                            res = System.Data.DbType.String;
                            break;
                    }
                    return res;
                }
            }
        }

        /// <summary>
        /// Stored as given; nothing in this class reads it.
        /// </summary>
        public int DataLen { get => _dataLen; set => _dataLen = value; }

        /// <summary>
        /// 默认值
        /// </summary>
        public object DefaultValue { get => _defaultValue; set => _defaultValue = value; }

        public string EmptyValue { get => _emptyValue; set => _emptyValue = value; }

        /// <summary>
        /// 字段预定义值
        /// </summary>
        public IEnumerable<KeyValue<string, string>> Options { get => _options; set => _options = value; }

        /// <summary>
        /// 默认隐藏
        /// </summary>
        public bool Hidden { get => _hidden; set => _hidden = value; }

        /// <summary>
        /// 字段是否参与合计
        /// </summary>
        public bool Total { get => _total; set => _total = value; }

        /// <summary>
        /// 是否合并相同值行
        /// </summary>
        public bool Merge { get => _merge; set => _merge = value; }

        /// <summary>
        /// 数据来自Json数据?
        /// </summary>
        public string Json { get => _json; set => _json = value; }

        public string DesFormat { get => _desFormat; set => _desFormat = value; }

        /// <summary>
        /// 是否将值转换为当地本土化语言
        /// </summary>
        public bool T { get => _t; set => _t = value; }

        /// <summary>
        /// 日期格式化
        /// </summary>
        public string DateFormat { get => _dateFormat; set => _dateFormat = value; }

        /// <summary>
        /// 类型
        /// </summary>
        public string DateType { get => _dateType; set => _dateType = value; }


        //是否根据功能权限过滤：菜单栏有对应的报表 ，则在查询条件上显示
        //添加include属性查询条件给进出场明细，收费报表，交班报表用到 
        public bool Include { get => _include; set => _include = value; }

        //是否是自充值卡
        public bool CheckSelfCharge { get => _checkSelfCharge; set => _checkSelfCharge = value; }


        /// <summary>
        /// Backing fields for the properties above. The setters store values as given, with no
        /// validation or copying, so an Options sequence is kept by reference.
        /// </summary>
        string _name;

        System.Type _dataType;

        int _dataLen;

        object _defaultValue;

        string _emptyValue;

        IEnumerable<KeyValue<string, string>> _options;

        bool _hidden;

        bool _total;

        bool _merge;

        string _json;

        string _desFormat;

        bool _t;

        string _dateFormat;

        string _dateType;

        bool _include;

        bool _checkSelfCharge;


    }
}
