/*
 * Maps between model objects and ADO.NET data. To converts a single database value, and
 * SetFieldsValue copies a DataRow into a model's writable properties through ChangeType.
 * GetInsertCommand and GetUpdateCommand call the matching Text method and copy its parameters into
 * a new SqlCommand; in delete-first mode the update text reuses the insert text. Properties are
 * matched to columns of the schema DataTable by name. Columns marked AutoIncrement and any
 * property named autoid are left out of the column lists, and GetDbType picks each parameter's
 * DbType from the column's .NET type.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Reflection;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 类型扩展
    /// </summary>
    public static class EntityExtension
    {
        /// <summary>
        /// 类型转换
        /// </summary>
        public static T To<T>(this object obj)
        {
            // DBNull gives the default of T, such as 0 for int or null for string. The argument
            // must not be null, because GetType is called on it below.
            if (obj == DBNull.Value) return default(T);

            // A boxed short or byte cannot be unboxed straight to int, so these two cases convert
            // first. For example, a smallint value 7 read with To<int>() returns 7.
            if (obj.GetType() == typeof(short))
            {
                //
                //SQL server（short)===c#(int,int32)
                //SQL server（smallint)===c#(int,int32)
                //
                if (typeof(T) == typeof(Int32))
                {
                    return (T)(object)Convert.ToInt32(obj);
                }
            }

            if (obj.GetType() == typeof(byte))
            {
                //
                //SQL server（byte)===c#(int,int32)
                //SQL server（tinyint)===c#(int,int32)
                //
                if (typeof(T) == typeof(Int32))
                {
                    return (T)(object)Convert.ToInt32(obj);
                }
            }

            // Every other case casts directly, so the boxed type must match T exactly: a boxed
            // long read with To<int>() throws InvalidCastException.
            return (T)obj;
        }

        public static SqlCommand GetInsertCommand<TModel>(this TModel model, DataTable schema) where TModel : EntityBaseExt
        {
            List<SqlParameter> parameters;
            StringBuilder commandText = GetInsertCommandText(model, schema, out parameters);
            // The command gets no connection or transaction; the caller must attach one before
            // executing it.
            SqlCommand command = new SqlCommand();
            command.CommandText = commandText.ToString();
            foreach (var item in parameters)
            {
                command.Parameters.Add(item);
            }
            return command;
        }

        public static SqlCommand GetUpdateCommand<TModel>(this TModel model, DataTable schema, bool deleteFirst, string primaryKey) where TModel : EntityBaseExt
        {
            List<SqlParameter> parameters;
            StringBuilder commandText = GetUpdateCommandText(model, schema, deleteFirst, primaryKey, out parameters);
            SqlCommand command = new SqlCommand();
            command.CommandText = commandText.ToString();
            foreach (var item in parameters)
            {
                command.Parameters.Add(item);
            }
            return command;
        }

        public static StringBuilder GetInsertCommandText<TModel>(this TModel model, DataTable schema, out List<SqlParameter> parameters) where TModel : EntityBaseExt
        {
            StringBuilder result = new StringBuilder();
            StringBuilder fieldsName = new StringBuilder();
            StringBuilder fieldsValue = new StringBuilder();
            parameters = new List<SqlParameter>();
            Type t = model.GetType();
            PropertyInfo[] pros = t.GetProperties();
            foreach (PropertyInfo pro in pros)
            {
                //
                //AutoID不需要插入,如果有这个字段的话
                //
                if (pro.Name.ToLower() == "autoid")
                {
                    continue;
                }

                //
                //判断数据表中包含 并且 非自增长字段，加入
                //
                if (schema.Columns.Contains(pro.Name) && !schema.Columns[pro.Name].AutoIncrement)
                {
                    // Names and placeholders grow together. For properties Name and Age the text
                    // becomes " insert into T(Name,Age) values(@Name,@Age) ", with one parameter
                    // per placeholder.
                    fieldsName.Append(fieldsName.Length == 0 ? pro.Name : "," + pro.Name);
                    fieldsValue.Append(fieldsValue.Length == 0 ? "@" + pro.Name : ",@" + pro.Name);

                    // A null property value is sent as DBNull.Value. Size is the column's
                    // MaxLength, and DbType comes from the schema column's type, not the
                    // property's type.
                    parameters.Add(new SqlParameter()
                    {
                        ParameterName = "@" + pro.Name,
                        Direction = ParameterDirection.Input,
                        IsNullable = true,
                        DbType = GetDbType(schema.Columns[pro.Name].DataType),
                        Size = schema.Columns[pro.Name].MaxLength,
                        Value = pro.GetValue(model, null) ?? DBNull.Value
                    });
                }
            }

            // The table name is written into the text exactly as schema.TableName holds it, so the
            // schema must carry the real table name.
            result.AppendFormat(" insert into {0}({1}) values({2}) ", schema.TableName, fieldsName, fieldsValue);
            return result;
        }

        /// <summary>
        /// </summary>
        /// <param name="deleteFirst">先删除再插入</param>
        /// <param name="primaryKey">主键称</param>
        public static StringBuilder GetUpdateCommandText<TModel>(this TModel model, DataTable schema, bool deleteFirst, string primaryKey, out List<SqlParameter> parameters) where TModel : EntityBaseExt
        {
            StringBuilder result = new StringBuilder();
            //
            //构造更新Sql
            //update /表名/ set 字段名=@字段名 where  表的唯一索引/主键=@表的唯一索引/主键 
            //or delete /表名/ where 表的唯一索引/主键 =@表的唯一索引/主键;
            //insert  into /表名/（字段名） values（与字段相应的值）
            //
            StringBuilder result_where = new StringBuilder();
            // A key list such as "A, B" is split on commas and trimmed, giving " A=@A  and B=@B ".
            // A null or empty key gives no terms.
            string[] priks = string.IsNullOrEmpty(primaryKey) ? new string[0] : primaryKey.Split(',');
            foreach (string pri in priks)
            {
                result_where.Append(result_where.Length == 0 ? string.Format(" {0}=@{0} ", pri.Trim()) : string.Format(" and {0}=@{0} ", pri.Trim()));
            }
            if (deleteFirst)
            {
                // This check runs after the split; an empty key adds nothing to the where text.
                if (string.IsNullOrEmpty(primaryKey))
                {
                    throw new Exception("主键参数primaryKey，需要是数据表中的字段");
                }

                // Here the delete and the insert share the insert's parameter list. Each key named
                // must therefore also be a non-auto, non-autoid property present in the schema, or
                // its placeholder is not bound.
                result.AppendFormat(" delete from {0} where {1} ", schema.TableName, result_where);
                result.AppendLine();
                result.Append(GetInsertCommandText<TModel>(model, schema, out parameters));
            }
            else
            {
                //
                //获取非（AutoID 或 IsAutoincrement）的字段
                //
                StringBuilder result_fields_value = new StringBuilder();

                parameters = new List<SqlParameter>();
                Type t = model.GetType();
                PropertyInfo[] pros = t.GetProperties();
                foreach (PropertyInfo pro in pros)
                {
                    //
                    //AutoID不需要插入,如果有这个字段的话
                    //
                    if (pro.Name.ToLower() == "autoid")
                    {
                        continue;
                    }

                    //
                    //判断数据表中包含 并且 非自增长字段，加入
                    //
                    if (schema.Columns.Contains(pro.Name) && !schema.Columns[pro.Name].AutoIncrement)
                    {
                        // Every included property goes into the SET list, key columns too. A
                        // column marked Unique in the schema is also added to the WHERE text after
                        // any primaryKey terms, so the row must match on all of them.
                        result_fields_value.Append(result_fields_value.Length == 0 ? pro.Name + "=@" + pro.Name : string.Format(",{0}=@{0} ", pro.Name));

                        //
                        //如果数据表中的字段设置了Unique，加到where表达式中
                        //
                        if (schema.Columns[pro.Name].Unique)
                            result_where.Append(result_where.Length == 0 ? pro.Name + "=@" + pro.Name : string.Format(" and {0}=@{0} ", pro.Name));

                        parameters.Add(new SqlParameter()
                        {
                            ParameterName = "@" + pro.Name,
                            Direction = ParameterDirection.Input,
                            IsNullable = true,
                            DbType = GetDbType(schema.Columns[pro.Name].DataType),
                            Size = schema.Columns[pro.Name].MaxLength,
                            Value = pro.GetValue(model, null) ?? DBNull.Value
                        });
                    }
                }

                // The autoid parameter is added only when the schema has that column. Its property
                // is looked up by the name "autoid", ignoring case.
                if (schema.Columns.Contains("autoid"))
                {
                    // Needed because autoid was skipped above yet may appear in primaryKey.
                    // Whenever the schema has that column, the model must have a public instance
                    // property named autoid, or GetProperty returns null and GetValue throws.
                    parameters.Add(new SqlParameter()
                    {
                        ParameterName = "@autoid",
                        Direction = ParameterDirection.Input,
                        IsNullable = false,
                        DbType = GetDbType(schema.Columns["autoid"].DataType),
                        Size = schema.Columns["autoid"].MaxLength,
                        Value = model.GetType().GetProperty("autoid", BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance).GetValue(model, null)
                    });
                }

                // Example: columns AutoID, Name and Age with primaryKey "AutoID" give roughly "
                // update T set Name=@Name,Age=@Age  where  AutoID=@AutoID ".
                result.AppendFormat(" update {0} set {1} {2} ", schema.TableName, result_fields_value, result_where.Length == 0 ? "" : " where " + result_where);

                // The text is built before this check, but nothing is returned when neither a key
                // nor a unique column produced a WHERE, so this method never yields an update over
                // the whole table.
                if (result_where.Length == 0)
                {
                    throw new Exception("更新数据需要主键参数；主键参数需要是数据表中的字段");
                }
            }
            return result;
        }

        /// <summary>
        /// 将.net类型 转为 DbType
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public static DbType GetDbType(Type dataType)
        {
            // The match is on the full type name: typeof(int) gives "System.Int32" and so
            // DbType.Int32. A type not listed, such as System.TimeSpan, falls through to
            // DbType.String.
            switch (dataType.ToString())
            {
                // A char column is sent as DbType.Byte, not as a string type.
                case "System.Char":
                    return DbType.Byte;
                case "System.String":
                    return DbType.String;
                case "System.Int16":
                    return DbType.Int16;
                case "System.Int32":
                    return DbType.Int32;
                case "System.Int64":
                    return DbType.Int64;
                case "System.Double":
                    return DbType.Double;
                case "System.Single":
                    return DbType.Single;
                case "System.DateTime":
                    return DbType.DateTime;
                case "System.DateTimeOffset":
                    return DbType.DateTimeOffset;
                case "System.UInt16":
                    return DbType.UInt16;
                case "System.UInt32":
                    return DbType.UInt32;
                case "System.UInt64":
                    return DbType.UInt64;
                case "System.Byte":
                    return DbType.Byte;
                case "System.Byte[]":
                    return DbType.Binary;
                case "System.Decimal":
                    return DbType.Decimal;
                case "System.Guid":
                    return DbType.Guid;
                case "System.SByte":
                    return DbType.SByte;
                case "System.StringFixedLength":
                    return DbType.StringFixedLength;
                case "System.Boolean":
                    return DbType.Boolean;

                default:
                    return System.Data.DbType.String;
            }
        }

        /// <summary>
        /// 将model中所有的属性设置为row object属性名称一致的属性，且将类型进行转换
        /// </summary>
        public static TModel SetFieldsValue<TModel>(this TModel model, System.Data.DataRow row) where TModel : EntityBaseExt
        {
            // A row with no table or no columns is rejected before any property is touched, so the
            // model is unchanged on this error.
            if (row == null || row.Table == null || row.Table.Columns.Count == 0)
            {
                throw new Exception("DataRow.Table不能为空");
            }

            Type t = model.GetType();
            PropertyInfo[] pros = t.GetProperties();
            foreach (PropertyInfo pro in pros)
            {
                if (row.Table.Columns.Contains(pro.Name))
                {
                    try
                    {
                        // DBNull cells and read-only properties are skipped and keep the model's
                        // current value. Properties with no matching column are also left alone.
                        if (!(row[pro.Name] is DBNull) && pro.CanWrite && pro.MemberType == MemberTypes.Property)
                        {
                            pro.SetValue(model, ChangeType(row[pro.Name], pro.PropertyType), null);
                        }
                    }
                    catch (Exception exp)
                    {
                        // Any conversion or setter error is rethrown with the property's CanWrite,
                        // MemberType, Attributes and type appended to the message, keeping the
                        // original as the inner exception. Properties set before the failure stay
                        // set.
                        throw new Exception(exp.Message + string.Format("{0} {1} {2} {3} ", pro.CanWrite, pro.MemberType, pro.Attributes, pro.PropertyType), exp);
                    }
                }
            }

            // Returns the same instance, so calls can be chained.
            return model;
        }
        /// <summary>类型转换</summary>
        public static object ChangeType(object value, Type type)
        {
            // For a Nullable<T>, Activator.CreateInstance gives null, so a null value stays null.
            if (value == null && type.IsGenericType) return Activator.CreateInstance(type);
            if (value == null) return null;
            if (type == value.GetType()) return value;
            // Enums accept a name or number as a string through Enum.Parse, or an integer such as
            // 2 through Enum.ToObject.
            if (type.IsEnum)
            {
                if (value is string)
                    return Enum.Parse(type, value as string);
                else
                    return Enum.ToObject(type, value);
            }
            // A generic type such as int? is built by converting to its first type argument and
            // passing the result to its constructor: a long 5 becomes int 5, then int? 5.
            if (!type.IsInterface && type.IsGenericType)
            {
                Type innerType = type.GetGenericArguments()[0];
                object innerValue = ChangeType(value, innerType);
                return Activator.CreateInstance(type, new object[] { innerValue });
            }
            if (value is string && type == typeof(Guid)) return new Guid(value as string);
            if (value is string && type == typeof(Version)) return new Version(value as string);
            // Values that are not IConvertible, such as byte[], are returned unchanged, and the
            // property setter must accept them as they are.
            if (!(value is IConvertible)) return value;
            // Convert.ChangeType does the rest: decimal 3 to int gives 3, while the string "abc"
            // to int throws FormatException.
            return Convert.ChangeType(value, type);
        }
    }
}
