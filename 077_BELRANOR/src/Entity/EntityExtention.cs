/*
 * Builds parameterized SQL Server commands from Entity objects and fills entities back from
 * DataRows, both by reflecting over the object's public properties. Only properties that name a
 * column in a schema DataTable are used, and that table also supplies the table name,
 * AutoIncrement, Unique and MaxLength. GetInsertCommand and GetUpdateCommand wrap the text
 * builders into SqlCommand objects that have no connection, and GetDbType chooses each parameter's
 * type. SetFieldsValue relies on ChangeType to convert each non-null cell into the property's
 * type. Table and column names are written into the SQL text as they are, while values travel only
 * as parameters.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Reflection;
using System.Collections.Generic;
using System.Text;

namespace BELRANOR.Entity
{
    /// <summary>
    /// 为生成的实体类定义扩展方法
    /// </summary>
    public static class EntityExtention
    {

        #region Linq 拼接SQL方法
        /// <summary>
        /// 获取插入的ＳＱＬ语句命令
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model"></param>
        /// <param name="schema"></param>
        /// <returns></returns>
        public static SqlCommand GetInsertCommand<T>(this T model, DataTable schema) where T : Entity
        {
            // The text and its parameter list are built together, so every @name in the text has a
            // matching parameter here. Each call creates new SqlParameter objects, so commands
            // built by separate calls share no parameters.
            List<SqlParameter> parameters;
            var sql = GetInsertCommandText(model, schema, out parameters);

            SqlCommand command = new SqlCommand();

            command.CommandText = sql.ToString();

            foreach (SqlParameter dr in parameters)
            {
                command.Parameters.Add(dr);
            }

            return command;
        }

        /// <summary>
        /// 获取更新语句
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model"></param>
        /// <param name="schema"></param>
        /// <param name="deleteFirst"></param>
        /// <param name="primaryKey"></param>
        /// <returns></returns>
        public static SqlCommand GetUpdateCommand<T>(this T model, DataTable schema, bool deleteFirst, string primaryKey) where T : Entity
        {
            // Exceptions from GetUpdateCommandText, such as a missing key, propagate out of this
            // method without any command being returned.
            List<SqlParameter> parameters;
            var sql = GetUpdateCommandText(model, schema, deleteFirst, primaryKey, out parameters);

            SqlCommand command = new SqlCommand();

            command.CommandText = sql.ToString();

            foreach (SqlParameter dr in parameters)
            {
                command.Parameters.Add(dr);
            }

            return command;
        }





        /// <summary>
        /// 获取插入语句
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model"></param>
        /// <param name="schema"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static StringBuilder GetInsertCommandText<T>(this T model, DataTable schema, out List<SqlParameter> parameters) where T : Entity
        {
            // The column list and the value list grow in step, so the n-th column always pairs
            // with the n-th @name. For example, AutoId, LEDNo and DeviceID with AutoId skipped
            // give " insert into T(LEDNo,DeviceID) values(@LEDNo,@DeviceID) ". The properties come
            // from model.GetType(), so a derived object also contributes its inherited properties.
            StringBuilder sql = new StringBuilder();
            StringBuilder field = new StringBuilder();
            StringBuilder values = new StringBuilder();

            parameters = new List<SqlParameter>();

            Type t = model.GetType();
            PropertyInfo[] propertis = t.GetProperties();

            foreach (var pro in propertis)
            {
                // A column named autoid is skipped whatever its case, as is any AutoIncrement
                // column. Properties without a matching column, such as a view's extra name
                // fields, are skipped silently.
                if (pro.Name.ToLower() == "autoid") continue;

                if (!schema.Columns.Contains(pro.Name)) continue;
                if (schema.Columns[pro.Name].AutoIncrement) continue;

                field.Append(field.Length == 0 ? pro.Name : "," + pro.Name);
                values.Append(values.Length == 0 ? "@" + pro.Name : ",@" + pro.Name);

                // Size is taken from the column's MaxLength, which is -1 when the schema sets no
                // limit. A null property value is sent as DBNull.Value, so an unset short? becomes
                // NULL in the database.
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

            sql.AppendFormat(" insert into {0}({1}) values({2}) ", schema.TableName, field, values);

            return sql;
        }

        /// <summary>
        /// 获取更新语句
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model"></param>
        /// <param name="schema"></param>
        /// <param name="deleteFirst"></param>
        /// <param name="primaryKey"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static StringBuilder GetUpdateCommandText<T>(this T model,
            DataTable schema, bool deleteFirst, string primaryKey,
            out List<SqlParameter> parameters) where T : Entity
        {

            StringBuilder sql = new StringBuilder();

            StringBuilder where = new StringBuilder();
            // The comma-separated key list becomes AND-joined equality tests against parameters of
            // the same name. For example, "Id, No" gives " Id=@Id  and No=@No ".
            if (!string.IsNullOrEmpty(primaryKey))
            {
                foreach (var key in primaryKey.Split(','))
                {
                    where.Append(where.Length == 0 ?
                        string.Format(" {0}=@{0} ", key.Trim()) :
                        string.Format(" and {0}=@{0} ", key.Trim()));
                }
            }

            #region  先删除 后插入
            // Delete-then-insert runs as one command text, and all of its parameters come from the
            // insert builder. Every key column must therefore be an inserted property; an autoid
            // key gets no parameter on this path.
            if (deleteFirst == true)
            {
                if (string.IsNullOrEmpty(primaryKey))
                {
                    throw new Exception("主键参数primaryKey，需要是数据表中的字段");
                }

                sql.AppendFormat(" delete from {0} where {1} ", schema.TableName, where);

                sql.AppendLine();

                sql.Append(GetInsertCommandText(model, schema, out parameters));

            }
            #endregion

            #region 只使用update语句
            else
            {
                //组件字符串
                StringBuilder field = new StringBuilder();

                //组件sqlparamter
                parameters = new List<SqlParameter>();

                Type t = model.GetType();
                PropertyInfo[] propertis = t.GetProperties();
                foreach (var pro in propertis)
                {
                    if (pro.Name.ToLower() == "autoid") continue;

                    if (!schema.Columns.Contains(pro.Name)) continue;
                    if (schema.Columns[pro.Name].AutoIncrement) continue;

                    // The first assignment has no leading comma and later ones do: for example,
                    // "A=@A" followed by ",B=@B ". Key columns are also assigned, to their own
                    // current values.
                    field.Append(field.Length == 0 ? pro.Name + "=@" + pro.Name : string.Format(",{0}=@{0} ", pro.Name));

                    // Any Unique column is ANDed into the WHERE clause in addition to the
                    // primaryKey columns. A column listed in both appears twice, and both tests
                    // use the same parameter.
                    if (schema.Columns[pro.Name].Unique)
                    {
                        where.Append(where.Length == 0 ? pro.Name + "=@" + pro.Name
                            : string.Format(" and {0}=@{0} ", pro.Name));
                    }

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

                // autoid is skipped in the loop above, so this is the only place @autoid gets a
                // value, taken from model.AutoId. It is needed when primaryKey is "autoid", which
                // produces " autoid=@autoid ".
                if (schema.Columns.Contains("autoid"))
                {
                    parameters.Add(new SqlParameter()
                    {
                        ParameterName = "@autoid",
                        Direction = ParameterDirection.Input,
                        IsNullable = false,
                        DbType = GetDbType(schema.Columns["autoid"].DataType),
                        Size = schema.Columns["autoid"].MaxLength,
                        Value = model.AutoId
                    });
                }
                sql.AppendFormat(" update {0} set {1} {2} ",
                    schema.TableName, field, where.Length == 0 ? "" : " where " + where);

                // The SQL text is built first, but without at least one key condition the method
                // throws, so an update with no WHERE clause is never returned.
                if (where.Length == 0)
                {
                    throw new Exception("更新数据需要主键参数；主键参数需要是数据表中的字段");
                }

                #endregion
            }
            return sql;

        }


        /// <summary>
        /// 获取类型
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public static DbType GetDbType(Type dataType)
        {
            DbType type;
            // The match is on the full type name from Type.ToString(). Char maps to Byte, and any
            // type not listed falls back to String.
            switch (dataType.ToString())
            {
                case "System.Char":
                    type = DbType.Byte;
                    break;
                case "System.String":
                    type = DbType.String;
                    break;
                case "System.Int16":
                    type = DbType.Int16;
                    break;
                case "System.Int32":
                    type = DbType.Int32;
                    break;
                case "System.Int64":
                    type = DbType.Int64;
                    break;
                case "System.Double":
                    type = DbType.Double;
                    break;
                case "System.Single":
                    type = DbType.Single;
                    break;
                case "System.DateTime":
                    type = DbType.DateTime;
                    break;
                case "System.DateTimeOffset":
                    type = DbType.DateTimeOffset;
                    break;
                case "System.UInt16":
                    type = DbType.UInt16;
                    break;
                case "System.UInt32":
                    type = DbType.UInt32;
                    break;
                case "System.UInt64":
                    type = DbType.UInt64;
                    break;
                case "System.Byte":
                    type = DbType.Byte;
                    break;
                case "System.Byte[]":
                    type = DbType.Binary;
                    break;
                case "System.Decimal":
                    type = DbType.Decimal;
                    break;
                case "System.Guid":
                    type = DbType.Guid;
                    break;
                case "System.SByte":
                    type = DbType.SByte;
                    break;
                case "System.StringFixedLength":
                    type = DbType.StringFixedLength;
                    break;
                case "System.Boolean":
                    type = DbType.Boolean;
                    break;
                default:
                    type = DbType.String;
                    break;
            }
            return type;

        }


        #endregion

        #region DataRow设置实体字段属性的值
        /// <summary>
        /// 设置实体中的属性值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        public static T SetFieldsValue<T>(this T model, DataRow row) where T : Entity
        {
            // A row that lacks a table, or whose table has no columns, is rejected before any
            // property is touched.
            if (row == null || row.Table == null || row.Table.Columns.Count == 0)
            {
                throw (new Exception("DataRow.Table不能为空"));
            }
            Type type = model.GetType();

            //获取实体中的所有属性名称
            PropertyInfo[] propertis = type.GetProperties();

            // A property is set only when its column exists, the cell is not DBNull and the
            // property is writable, so NULL cells leave the object's current values in place. The
            // same instance is returned so calls can be chained.
            foreach (var pro in propertis)
            {
                if (!row.Table.Columns.Contains(pro.Name)) continue;

                try
                {
                    if ((!(row[pro.Name] is DBNull))
                        && (pro.CanWrite)
                        && (pro.MemberType == MemberTypes.Property))
                    {
                        pro.SetValue(model, ChangeType(row[pro.Name], pro.PropertyType), null);
                    }
                }
                catch (Exception ex)
                {
                    // The exception is rethrown with the property's writability, member type,
                    // attributes and type appended, and the original is kept as the inner
                    // exception.
                    var message = ex.Message;

                    throw new Exception(message + string.Format("{0} {1} {2} {3} ", pro.CanWrite, pro.MemberType, pro.Attributes, pro.PropertyType), ex);
                }
            }

            return model;
        }


        /// <summary>
        /// 改变类型
        /// </summary>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static object ChangeType(object value, Type type)
        {
            // The checks run in order: null, exact type, enum, generic wrapper, Guid and Version
            // from strings, non-IConvertible values, and finally Convert.ChangeType. For null and
            // a generic type it creates a default instance, which boxes to null for Nullable<T>.
            if (value == null && type.IsGenericType)
                return Activator.CreateInstance(type);
            if (value == null)
                return null;
            if (type == value.GetType())
                return value;
            // A string is parsed as an enum member name, and a numeric value is converted by its
            // number.
            if (type.IsEnum)
            {
                if (value is string)
                    return Enum.Parse(type, value as string);
                else
                    return Enum.ToObject(type, value);
            }
            // The value is converted to the first type argument and then passed to the type's
            // one-argument constructor. For example, int 5 into short? becomes (short)5 and then
            // new short?(5).
            if (!type.IsInterface && type.IsGenericType)
            {
                Type innerType = type.GetGenericArguments()[0];
                object innerValue = ChangeType(value, innerType);
                return Activator.CreateInstance(type, new object[] { innerValue });
            }
            // Guid and Version are built from strings here because Convert.ChangeType cannot
            // produce them.
            if (value is string && type == typeof(Guid))
                return new Guid(value as string);
            if (value is string && type == typeof(Version))
                return new Version(value as string);
            // Values that are not IConvertible, such as byte arrays, are returned unchanged, so
            // the property must already accept that type.
            if (!(value is IConvertible))
                return value;
            return Convert.ChangeType(value, type);
        }

        #endregion
    }
}
