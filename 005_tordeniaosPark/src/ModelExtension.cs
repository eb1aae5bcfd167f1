/*
 * Extension helpers that move values between ADO.NET results and model objects. To<T> casts a
 * scalar result and widens Int16 and Byte to Int32. SetFieldsValue copies DataRow cells into
 * same-named writable properties by reflection, converting each value with ChangeType.
 * GetInsertCommand wraps the text and parameters from GetInsertCommandText in a SqlCommand.
 * GetDbType maps a CLR type name to a DbType.
 */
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
    public static partial class ModelExtension
    {
        /// <summary>
        /// 转换sql返回的结果为目标类型
        /// </summary>
        public static T To<T>(this object obj)
        {
            // Both null and DBNull give default(T), so a NULL column read as int returns 0.
            if (obj == null || obj == DBNull.Value)
                return default(T);

            object o;
            // Unboxing needs an exact type match, so a boxed Int16 or Byte cannot be cast straight
            // to int and is converted first. For example, a SMALLINT 5 arrives as Int16 and comes
            // back as Int32 5. Any other type pair falls through to the direct cast, which throws
            // InvalidCastException on a mismatch.
            if (obj.GetType() == typeof(Int16))
            {
                if (typeof(T) == typeof(Int32))
                {
                    o = Convert.ToInt32(obj);
                    return (T)o;
                }
            }
            if (obj.GetType() == typeof(Byte))
            {
                if (typeof(T) == typeof(Int32))
                {
                    o = Convert.ToInt32(obj);
                    return (T)o;
                }
            }
            return (T)obj;
        }

        /// <summary>
        ///插入model属性值到数据库表中（摸个字段需要保存null值，需要设置model中相应属性为null）
        /// </summary>
        /// <param name="schema">表结构</param>
        public static SqlCommand GetInsertCommand<TModel>(this TModel model, DataTable schema) where TModel : IDataModel
        {
            // GetInsertCommandText builds the SQL text and parameter list from the schema. The
            // command is returned without a connection, so the caller must attach one.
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
        /// Matches on the type's full name. System.Char maps to DbType.Byte. Any unlisted type
        /// falls back to DbType.String, including nullable types, whose name reads
        /// System.Nullable`1[...].
        /// </summary>
        public static DbType GetDbType(Type dataType)
        {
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
            // Column names are read from row.Table, so a row with no table, or a table with no
            // columns, is rejected up front.
            if (row == null || row.Table == null || row.Table.Columns.Count == 0)
            {
                throw new Exception("DataRow.Table不能为空");
            }

            Type Ct = model.GetType();
            PropertyInfo[] fiArr = Ct.GetProperties();
            foreach (var F in fiArr)
            {
                // Properties with no same-named column, and properties whose cell holds DBNull,
                // keep their current value.
                if (row.Table.Columns.Contains(F.Name))
                {
                    try
                    {

                        if (!(row[F.Name] is DBNull) && F.CanWrite && F.MemberType == MemberTypes.Property)
                        {
                            F.SetValue(model, ModelExtension.ChangeType(row[F.Name], F.PropertyType), null);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Rethrows with the property's writability, member type, attributes and
                        // type added to the message, and keeps the original exception as the inner
                        // one.
                        throw new Exception(ex.Message + string.Format("{0} {1} {2} {3} ", F.CanWrite, F.MemberType, F.Attributes, F.PropertyType), ex);
                    }

                }
            }
            return model;
        }


        public static object ChangeType(object value, Type type)
        {
            // A null value bound for a generic type such as Nullable<int> returns
            // Activator.CreateInstance(type), which gives null for Nullable<T>. These null checks
            // must run before value.GetType() is called.
            if (value == null && type.IsGenericType)
                return Activator.CreateInstance(type);
            if (value == null)
                return null;
            if (type == value.GetType())
                return value;
            // Enums take names through Enum.Parse, which is case-sensitive, or underlying numbers
            // through Enum.ToObject. For example, 2 gives the enum value 2 even if no member is
            // defined for it.
            if (type.IsEnum)
            {
                if (value is string)
                    return Enum.Parse(type, value as string);
                else
                    return Enum.ToObject(type, value);
            }
            // For a generic type, the value is converted to its first type argument and passed to
            // the type's constructor. For example, a decimal 3 bound for int? becomes int 3 and
            // then int? 3.
            if (!type.IsInterface && type.IsGenericType)
            {
                Type innerType = type.GetGenericArguments()[0];
                object innerValue = ChangeType(value, innerType);
                return Activator.CreateInstance(type, new object[] { innerValue });
            }
            // Guid and Version are built from strings explicitly because Convert.ChangeType cannot
            // produce them.
            if (value is string && type == typeof(Guid))
                return new Guid(value as string);
            if (value is string && type == typeof(Version))
                return new Version(value as string);
            // Values that are not IConvertible come back unchanged, so the later SetValue can
            // still fail on a type mismatch. All other values go through Convert.ChangeType, which
            // uses the current culture.
            if (!(value is IConvertible))
                return value;
            return Convert.ChangeType(value, type);
        }


    }
}
