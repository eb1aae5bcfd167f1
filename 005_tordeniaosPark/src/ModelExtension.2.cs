using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Data.SqlClient;

namespace tordenia.os.Park
{
    /// <summary>
    /// 模型类扩展功能
    /// </summary>
    public static class ModelExtension
    {
        /// <summary>
        /// Value引用类型转值类型测试，解决从数据库中读取的类型不一致的问题测试；
        /// 问题描述：将Value赋给类型时会触发InvalidCastException异常；object是引用类型，转值类型需要一些操作
        /// 问题解决：测试中发现object中value为short，它必须强制转为int才能成功赋给int类型
        /// A: refType = (object)valType
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T To<T>(this object obj)
        {
            // DBNull becomes default(T), so a nullable target gets null and a value type gets zero
            // or false rather than a cast failure.
            if (obj == DBNull.Value)
                return default(T);

            object realObj;
            // A boxed short or byte cannot be unboxed straight to int, so (int)(object)(short)5
            // throws InvalidCastException; these two branches widen them first with
            // Convert.ToInt32.
            if (obj.GetType() == typeof(Int16))
            {
                if (typeof(T) == typeof(Int32))
                {
                    realObj = Convert.ToInt32(obj);
                    return (T)realObj;
                }
            }
            if (obj.GetType() == typeof(Byte))
            {
                if (typeof(T) == typeof(Int32))
                {
                    realObj = Convert.ToInt32(obj);
                    return (T)realObj;
                }
            }
            // Every other case is a plain unbox or reference cast, so the boxed type must match T
            // exactly; a boxed int read as long still throws.
            return (T)obj;
        }

        /// <summary>
        /// 根据schema schema生成insert语句和必要的参数
        /// </summary>
        public static SqlCommand GetInsertCommand<TModel>(this TModel model,DataTable schema) where TModel : IDataModel
        {
            // The parameter list is filled by the text builder, so the command text and its
            // parameters always come from the same pass over the properties.
            List<SqlParameter> parameters;
            StringBuilder sb = GetInsertCommandText(model, schema,out parameters);
            var cmd = new SqlCommand();
            cmd.CommandText = sb.ToString();
            foreach(var parameter in parameters)
            {
                cmd.Parameters.Add(parameter);
            }

            return cmd;
        }

        /// <summary>
        /// 根据情况生成update语句或者delete+insert语句（事物是顺序执行的，先删除再插入）
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="model"></param>
        /// <param name="schema"></param>
        /// <param name="deleteFirst"></param>
        /// <param name="primaryKey"></param>
        /// <returns></returns>
        public static SqlCommand GetUpdateCommand<TModel>(this TModel model, DataTable schema, bool deleteFirst, string primaryKey) where TModel : IDataModel
        {
            List<SqlParameter> parameters;
            // With deleteFirst the text holds a delete and an insert in one command, so both run
            // in one batch, in that order.
            StringBuilder sb = GetUpdateCommandText<TModel>(model, schema, deleteFirst, primaryKey,out  parameters);
            var cmd = new SqlCommand();
            cmd.CommandText = sb.ToString();
            foreach (var parameter in parameters)
            {
                cmd.Parameters.Add(parameter);
            }

            return cmd;

        }
        /// <summary>
        /// 根据model模型构建insert语句和参数
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="model"></param>
        /// <param name="schema"></param>
        /// <returns></returns>
        public static StringBuilder GetInsertCommandText<TModel>(this TModel model, DataTable schema,out List<SqlParameter> parameters) where TModel : IDataModel
        {
            StringBuilder sb = new StringBuilder();

            StringBuilder argNames = new StringBuilder();
            StringBuilder argValues = new StringBuilder();
            parameters = new List<SqlParameter>();
            //从数据类型和数据表模式中筛选出可被插入到数据库中的字段，剔除掉自动添加字段，不一致字段
            Type t = model.GetType();            
            // Only public properties whose names match a schema column and are not auto-increment
            // are written; other properties are ignored without error.
            PropertyInfo[] properties = t.GetProperties();

            foreach (var p in properties)
            {

                //namespace 和数据表字段名称相同
                if (p.Name.ToLower() == "autoid") continue;

                // Column lookup here follows DataColumnCollection rules, so a property named
                // "Name" also matches a column "name".
                if (schema.Columns.Contains(p.Name) && !schema.Columns[p.Name].AutoIncrement)
                {
                    argNames.Append(argNames.Length == 0 ? p.Name : ("," + p.Name));
                    // Parameter names are "@" plus the property name, so the insert text and the
                    // parameter list line up one to one.
                    argValues.Append(argValues.Length == 0 ? "@" + p.Name : ",@" + p.Name);

                    // A null property value is sent as DBNull so the column gets SQL NULL; Size
                    // comes from the schema MaxLength, which is -1 when no length is set.
                    parameters.Add(new SqlParameter()
                        {
                            ParameterName = "@" + p.Name,
                            Direction = ParameterDirection.Input,
                            IsNullable = true,
                            DbType = GetDbType(schema.Columns[p.Name].DataType),
                            Size = schema.Columns[p.Name].MaxLength,
                            Value = p.GetValue(model, null) ?? DBNull.Value
                        }
                    );
                }
            }

            //所有可用的field构建insert语句
            sb.AppendFormat(" insert into {0}({1}) values({2}) ", schema.TableName, argNames, argValues);

            return sb;
        }

        /// <summary>
        /// 根据model模型构建update语句和参数
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="model"></param>
        /// <param name="schema"></param>
        /// <param name="deleteFirst"></param>
        /// <param name="primaryKey"></param>
        /// <returns></returns>
        public static StringBuilder GetUpdateCommandText<TModel>(this TModel model, DataTable schema, bool deleteFirst, string primaryKey,out List<SqlParameter> parameters) where TModel : IDataModel
        {
            StringBuilder sb = new StringBuilder();

            StringBuilder whereClause = new StringBuilder();
            //构建初始条件，primaryKey以逗号进行分割
            string[] keys = primaryKey.Split(',');
            foreach (string key in keys)
            {
                whereClause.Append(whereClause.Length == 0 ? string.Format(" {0}=@{0} ", key.Trim()) : string.Format(" and {0}=@{0} ", key.Trim()));
            }

            //如果需要在数据库中先删除数据，然后重新生成数据
            if (deleteFirst)
            {
                // This check comes after the where clause is built; an empty string splits to one
                // empty key and would give " =@ ".
                if (string.IsNullOrEmpty(primaryKey))
                    throw new Exception("主键参数primaryKey，需要是数据表中的字段");

                sb.AppendFormat(" delete from {0} where {1} ", schema.TableName, whereClause);
                sb.AppendLine();
                // The insert supplies the parameters for the delete as well, since the key columns
                // are written by name in both statements.
                sb.Append(GetInsertCommandText<TModel>(model, schema, out parameters));
            }
            else
            {
                StringBuilder setClause = new StringBuilder();
                // On the update path the where clause holds the primaryKey entries and then every
                // Unique column the model also carries.
                parameters = new List<SqlParameter>();
                //从数据类型和数据表模式中筛选出可被插入到数据库中的字段，剔除掉自动添加字段，不一致字段
                Type t = model.GetType();
                PropertyInfo[] properties = t.GetProperties();

                foreach (var p in properties)
                {

                    //namespace on 和数据表字段名称相同
                    if (p.Name.ToLower() == "autoid") continue;

                    // Only columns found in both the model and the schema are set, so a key
                    // property missing from the model leaves its @key parameter unsupplied.
                    if (schema.Columns.Contains(p.Name) && !schema.Columns[p.Name].AutoIncrement)
                    {
                        setClause.Append(setClause.Length == 0 ? p.Name + "=@" + p.Name : string.Format(",{0}=@{0} ", p.Name));
                        //添加关键字作为条件
                        if (schema.Columns[p.Name].Unique)
                            whereClause.Append(whereClause.Length == 0 ? p.Name + "=@" + p.Name : string.Format(" and {0}=@{0} ", p.Name));

                        parameters.Add(new SqlParameter()
                        {
                            ParameterName = "@" + p.Name,
                            Direction = ParameterDirection.Input,
                            IsNullable = true,
                            DbType = GetDbType(schema.Columns[p.Name].DataType),
                            Size = schema.Columns[p.Name].MaxLength,
                            Value = p.GetValue(model, null) ?? DBNull.Value
                        }
                    );
                    }


                }

                //parameter setting AutoID
                if (schema.Columns.Contains("autoid"))
                {
                    // autoid is skipped in the loop but added here as a parameter so a where
                    // clause on autoid can bind; the model must have a public autoid property in
                    // any letter case, or GetProperty returns null and this throws.
                    parameters.Add(new SqlParameter()
                    {
                        ParameterName = "@autoid",
                        Direction = ParameterDirection.Input,
                        IsNullable = false,
                        DbType = GetDbType(schema.Columns["autoid"].DataType),
                        Size = schema.Columns["autoid"].MaxLength,
                        Value = model.GetType().GetProperty("autoid", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).GetValue(model, null)
                    });
                }


                //update语句
                sb.AppendFormat(" update {0} set {1} {2} ", schema.TableName, setClause, whereClause.Length==0?"":" where " + whereClause);

                // The text is built before this check, but nothing is returned when no key
                // condition exists, so an update never runs without a where clause.
                if (whereClause.Length == 0)
                    throw new Exception("更新数据需要主键参数；主键参数需要是数据表中的字段");
            }

            return sb;

        }


        /// <summary>
        /// 根据数据类型获取对应的DbType
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public static DbType GetDbType (Type dataType)
        {
            // The match is on the full type name; any type not listed, including nullable types,
            // falls back to DbType.String.
            switch(dataType.ToString())
            {
                // A char column is mapped to DbType.Byte, not to a string type.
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
        /// 为模型类设置值，数据来源是数据行
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="model"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        public static TModel SetFieldsValue<TModel>(this TModel model, DataRow row) where TModel : IDataModel
        {
            // A row with no table or no columns is refused up front, so a model is never returned
            // silently unfilled.
            if (row == null || row.Table == null || row.Table.Columns.Count == 0) throw new Exception("DataRow.Table不能为空");

            Type t = model.GetType();
            var properties = t.GetProperties();
            foreach (var p in properties)
            {
                if (row.Table.Columns.Contains(p.Name))
                {
                    try
                    {
                        // DBNull values are skipped, so the property keeps whatever value it held
                        // before.
                        if (row[p.Name] is DBNull) continue;

                        if (!p.CanWrite || p.MemberType != MemberTypes.Property) continue;

                        p.SetValue(model, ChangeType(row[p.Name], p.PropertyType), null);

                    }
                    catch (Exception ex)
                    {
                        // The rethrow adds the property's writability, member kind, attributes and
                        // type to the message and keeps the original as InnerException.
                        throw new Exception(
                            ex.Message + string.Format("{0} {1} {2} {3} ", p.CanWrite, p.MemberType, p.Attributes, p.PropertyType), ex);
                    }
                }

            }

            return model;

        }

        /// <summary>
        /// Converts the provided value to the specified type. Type is allowed to be nullable.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static object ChangeType(object value, Type type)
        {
            // For a null value and a generic type, the type's parameterless instance is created;
            // for Nullable<T> this boxes to null.
            if (value == null && type.IsGenericType) return Activator.CreateInstance(type);
            if (value == null) return null;
            // An exact type match is returned as is, with no conversion.
            if (type == value.GetType()) return value;
            if (type.IsEnum)
            {
                // Enums accept either the member name as a string or the underlying number.
                if (value is string)
                    return Enum.Parse(type, value as string);
                else
                    return Enum.ToObject(type, value);

            }
            if (!type.IsInterface && type.IsGenericType)
            {
                // A generic target such as int? is converted to its first type argument and then
                // wrapped, so a short value can fill an int? property.
                Type innerType = type.GetGenericArguments()[0];
                object innerValue = ChangeType(value, innerType);
                return Activator.CreateInstance(type, new object[] { innerValue });
            }
            if (value is string && type == typeof(Guid)) return new Guid(value as string);
            if (value is string && type == typeof(Version)) return new Version(value as string);
            // A value that is not IConvertible is returned unchanged, so SetValue fails later if
            // its type does not fit.
            if (!(value is IConvertible)) return value;
            return Convert.ChangeType(value, type);
        }


    }


}
