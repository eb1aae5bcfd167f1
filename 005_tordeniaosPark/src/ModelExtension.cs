using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Reflection;
using System.Data.SqlClient;
namespace tordenia.os.Park
{
    /// <summary>
    /// 担当实体类和ado.net之间的转换
    /// </summary>
    public static class ModelExtension
    {
        /// <summary>
        /// 转换sql返回的结果为目标类型
        /// </summary>
        public static T To<T>(this object obj)
        {
            // A database NULL arrives as DBNull and comes back as default(T): null for reference
            // types, 0 for numbers.
            if (obj == DBNull.Value)
                return default(T);

            object o;
            // Unboxing needs the exact boxed type, so a boxed Int16 (e.g. a smallint column) cast
            // straight to int would fail. Widen it first.
            if (obj.GetType() == typeof(Int16))
            {
                if (typeof(T) == typeof(Int32))
                {
                    o = Convert.ToInt32(obj);
                    return (T)o;
                }
            }
            // Same widening for a boxed Byte (e.g. a tinyint column) read as int.
            if (obj.GetType() == typeof(Byte))
            {
                if (typeof(T) == typeof(Int32))
                {
                    o = Convert.ToInt32(obj);
                    return (T)o;
                }
            }
            // Any other mismatch between the boxed type and T is a plain cast and fails just as a
            // cast would.
            return (T)obj;
        }

        /// <summary>
        ///插入model属性值到数据库表中（摸个字段需要保存null值，需要设置model中相应属性为null）
        /// </summary>
        /// <param name="schema">表结构</param>
        public static SqlCommand GetInsertCommand<TModel>(this TModel model, DataTable schema) where TModel : IDataModel
        {
            List<SqlParameter> lsParams;
            var sbInsert = model.GetInsertCommandText(schema, out lsParams);
            SqlCommand comm = new SqlCommand();
            comm.CommandText = sbInsert.ToString();
            foreach (var item in lsParams)
            {
                comm.Parameters.Add(item);
            }
            return comm;
           
        }


        /// <summary>
        ///更新model属性值到数据库表中
        /// </summary>
        /// <param name="schema">数据表结构</param>
        public static SqlCommand GetUpdateCommand<TModel>(this TModel model, DataTable schema, bool deleteFirst, string primaryKey) where TModel : IDataModel
        {
            List<SqlParameter> lsParams;
            var sbUpdate = model.GetUpdateCommandText(schema, deleteFirst, primaryKey, out lsParams);
            SqlCommand comm = new SqlCommand();
            comm.CommandText = sbUpdate.ToString();
            foreach (var item in lsParams)
            {
                comm.Parameters.Add(item);
            }
            return comm;

        }
        /// <summary>
        ///插入model属性值到数据库表中（摸个字段需要保存null值，需要设置model中相应属性为null）
        /// </summary>
        /// <param name="parameters">输入参数</param>
        /// <returns>SQL字符串</returns>
        public static StringBuilder GetInsertCommandText<TModel>(this TModel model, DataTable schema, out List<SqlParameter> parameters) where TModel : IDataModel
        {
            StringBuilder sql = new StringBuilder();
            StringBuilder fields = new StringBuilder();
            StringBuilder parms = new StringBuilder();
            parameters = new List<SqlParameter>();
            Type modelType = model.GetType();
            PropertyInfo[] properties = modelType.GetProperties();
            // Only properties whose name matches a schema column are written. Properties named
            // autoid in any case and auto-increment columns are left for the database to fill.
            foreach (PropertyInfo property in properties)
            {
                if (property.Name.ToLower() == "autoid")
                {
                }
                else if (schema.Columns.Contains(property.Name) && !schema.Columns[property.Name].AutoIncrement)
                {
                    // Column list and parameter list grow in the same pass, so they stay aligned.
                    // Properties Name, Phone give "insert into T(Name,Phone)
                    // values(@Name,@Phone)".
                    fields.Append(fields.Length == 0 ? property.Name : "," + property.Name);
                    parms.Append(parms.Length == 0 ? "@" + property.Name : ",@" + property.Name);
                    parameters.Add(new SqlParameter()
                    {
                        ParameterName = "@" + property.Name,
                        Direction = ParameterDirection.Input,
                        IsNullable = true,
                        DbType = GetDbType(schema.Columns[property.Name].DataType),
                        Size = schema.Columns[property.Name].MaxLength,
                        Value = property.GetValue(model, null) ?? DBNull.Value
                    });
                }
            }

            sql.AppendFormat(" insert into {0}({1}) values({2}) ", schema.TableName, fields, parms);
            return sql;
        }


        /// <summary>
        /// 更新model属性值到数据库表中
        /// </summary>
        /// <param name="deleteFirst">当无法判定要修改数据的情况下，选择删除所有要修改的数据，再进行插入操作。</param>
        /// <param name="primaryKey">修改条件对应的字段，多个字段是以“,”分割</param>
        public static StringBuilder GetUpdateCommandText<TModel>(this TModel model, DataTable schema, bool deleteFirst, string primaryKey, out List<SqlParameter> parameters) where TModel : IDataModel
        {
            StringBuilder sql = new StringBuilder();
            StringBuilder where = new StringBuilder();//构建修改条件

            //构建条件
            string[] keys = primaryKey.Split(',');
            // Each key is trimmed. "ParkNo, CarNo" becomes " ParkNo=@ParkNo  and CarNo=@CarNo ".
            foreach (var key in keys)
            {
                where.Append(where.Length == 0 ? string.Format(" {0}=@{0} ", key.Trim()) : string.Format(" and {0}=@{0} ", key.Trim()));
            }

            //语句处理
            if (deleteFirst)
            {
                if (string.IsNullOrEmpty(primaryKey))
                {
                    throw new Exception("主键参数primaryKey，需要是数据表中的字段");
                }
                // The delete and the insert go out as one command text and share one parameter
                // list. That list comes from the insert, so every key field must also be an
                // inserted model column.
                sql.AppendFormat(" delete from {0} where {1} ", schema.TableName, where);//这里是先删除数据
                sql.AppendLine();
                sql.Append(model.GetInsertCommandText(schema, out parameters));//添加插入操作
            }
            else
            {
                StringBuilder fields = new StringBuilder();
              

                parameters = new List<SqlParameter>();
                Type modelType = model.GetType();
                PropertyInfo[] properties = modelType.GetProperties();


                foreach (PropertyInfo property in properties)
                {
                    if (property.Name.ToLower() == "autoid")
                    {
                    }
                    else if (schema.Columns.Contains(property.Name) && !schema.Columns[property.Name].AutoIncrement)
                    {
                        fields.Append(fields.Length == 0 ? property.Name + "=@" + property.Name : string.Format(",{0}=@{0} ", property.Name));
                        // Unique columns are added to the condition after the primaryKey fields
                        // and joined with "and".
                        if (schema.Columns[property.Name].Unique)
                            where.Append(where.Length == 0 ? property.Name + "=@" + property.Name : string.Format(" and {0}=@{0} ", property.Name));//如果字段唯一的情况下，把构建修改条件

                        parameters.Add(new SqlParameter()
                        {
                            ParameterName = "@" + property.Name,
                            Direction = ParameterDirection.Input,
                            IsNullable = true,
                            DbType = GetDbType(schema.Columns[property.Name].DataType),
                            Size = schema.Columns[property.Name].MaxLength,
                            Value = property.GetValue(model, null) ?? DBNull.Value
                        });
                    }
                }

                //自增长字段修改条件构建
                if (schema.Columns.Contains("autoid"))
                {
                    // When the table has an autoid column, @autoid is always supplied so a
                    // primaryKey of "autoid" can match. The model must then expose a property
                    // named exactly autoid.
                    parameters.Add(new SqlParameter()
                    {
                        ParameterName = "@autoid",
                        Direction = ParameterDirection.Input,
                        IsNullable = false,
                        DbType = GetDbType(schema.Columns["autoid"].DataType),
                        Size = schema.Columns["autoid"].MaxLength,
                        Value = model.GetType().GetProperty("autoid").GetValue(model, null)
                    });
                }

                sql.AppendFormat(" update {0} set {1} {2} ", schema.TableName, fields, where.Length == 0 ? "" : " where " + where);
                if (where.Length == 0)
                {
                    throw new Exception("更新数据需要主键参数；主键参数需要是数据表中的字段");
                }

            }

            return sql;

        }


        public static DbType GetDbType(Type dataType)
        {
            // Matching is on the full type name. Any type not listed is sent as String.
            switch (dataType.ToString().Trim())
            {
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
                    return DbType.String;
            }
        }


        /// <summary>
        /// 设置Model值。根据读到的数据行判断赋值。
        /// </summary>
        /// <param name="row">数据（必须包含Table属性）</param>
        public static TModel SetFieldsValue<TModel>(this TModel model, DataRow row) where TModel : IDataModel
        {
            // Columns are matched by name against row.Table, so a detached row or one with an
            // empty table cannot be mapped.
            if (row == null || row.Table == null || row.Table.Columns.Count == 0)
            {
                throw new Exception("DataRow.Table不能为空");
            }

            Type Ct = model.GetType();
            PropertyInfo[] fiArr = Ct.GetProperties();
            foreach (var F in fiArr)
            {
                if (row.Table.Columns.Contains(F.Name))
                {
                    try
                    {

                        // DBNull columns and read-only properties are skipped. Those properties
                        // keep their current values rather than being reset.
                        if (!(row[F.Name] is DBNull) && F.CanWrite && F.MemberType == MemberTypes.Property)
                        {
                            F.SetValue(model, ModelExtension.ChangeType(row[F.Name], F.PropertyType), null);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The rethrow appends the property's details and keeps the original as
                        // inner exception, so the failing column can be found.
                        throw new Exception(ex.Message + string.Format("{0} {1} {2} {3} ", F.CanWrite, F.MemberType, F.Attributes, F.PropertyType), ex);
                    }

                }
            }
            // The same instance is returned, so calls can be chained.
            return model;
        }


        public static object ChangeType(object value, Type type)
        {
            if (value == null && type.IsGenericType)
                return Activator.CreateInstance(type);
            if (value == null)
                return null;
            if (type == value.GetType())
                return value;
            // Strings are parsed as enum names. Numbers are mapped by value.
            if (type.IsEnum)
            {
                if (value is string)
                    return Enum.Parse(type, value as string);
                else
                    return Enum.ToObject(type, value);
            }
            // For Nullable<T> and similar, convert to the first generic argument and wrap it. An
            // int read into a long? becomes a long, then a long?.
            if (!type.IsInterface && type.IsGenericType)
            {
                Type innerType = type.GetGenericArguments()[0];
                object innerValue = ChangeType(value, innerType);
                return Activator.CreateInstance(type, new object[] { innerValue });
            }
            // Convert.ChangeType has no string-to-Guid or string-to-Version path, so these two are
            // built directly.
            if (value is string && type == typeof(Guid))
                return new Guid(value as string);
            if (value is string && type == typeof(Version))
                return new Version(value as string);
            // Values that cannot go through Convert are returned unchanged and must already fit
            // the property.
            if (!(value is IConvertible))
                return value;
            return Convert.ChangeType(value, type);
        }


    }
}
