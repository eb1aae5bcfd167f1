/*
 * Builds parameterized SQL Server insert, update or delete-then-insert commands for any IDataModel
 * by matching its public properties by reflection against a DataTable schema. A property becomes a
 * column and an @-named parameter only if the schema has a column of that name that is not
 * auto-increment; a property named autoid, in any letter case, is always skipped. GetUpdateCommand
 * wraps GetUpdateCommandText, which either puts a delete keyed on primaryKey before
 * GetInsertCommandText's insert, or builds an update filtered by primaryKey and the unique
 * columns. schema.TableName is the target table, and GetDbType maps the column types.
 */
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
    public static partial class ModelExtension
    {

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
            // Filled through the out argument, then copied onto the command. The new SqlCommand
            // has no connection, so the caller must set one before executing it.
            List<SqlParameter> parameters;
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
            PropertyInfo[] properties = t.GetProperties();

            foreach (var p in properties)
            {

                //namespace 和数据表字段名称相同
                if (p.Name.ToLower() == "autoid") continue;

                if (schema.Columns.Contains(p.Name) && !schema.Columns[p.Name].AutoIncrement)
                {
                    // For matching properties Name and Remark on table T, argNames becomes
                    // Name,Remark and argValues becomes @Name,@Remark, which gives the text insert
                    // into T(Name,Remark) values(@Name,@Remark).
                    argNames.Append(argNames.Length == 0 ? p.Name : ("," + p.Name));
                    argValues.Append(argValues.Length == 0 ? "@" + p.Name : ",@" + p.Name);

                    // A null property value is sent as DBNull. Size takes the column's MaxLength,
                    // which is -1 unless the schema sets a length.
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

            // When no property matches a column, both lists are empty and the text reads insert
            // into T() values().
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
            string[] keys = string.IsNullOrEmpty(primaryKey) ? new string[0] : primaryKey.Split(',');
            foreach (string key in keys)
            {
                whereClause.Append(whereClause.Length == 0 ? string.Format(" {0}=@{0} ", key.Trim()) : string.Format(" and {0}=@{0} ", key.Trim()));
            }

            //如果需要在数据库中先删除数据，然后重新生成数据
            if (deleteFirst)
            {
                // This check comes after the where clause is built; an empty key adds nothing to it.
                if (string.IsNullOrEmpty(primaryKey))
                    throw new Exception("主键参数primaryKey，需要是数据表中的字段");

                // The delete and the insert share one parameter list, so the delete's @key values
                // are the ones the insert's property loop added.
                sb.AppendFormat(" delete from {0} where {1} ", schema.TableName, whereClause);
                sb.AppendLine();
                // Sets parameters for the whole statement; the key parameters come only from
                // properties the insert includes.
                sb.Append(GetInsertCommandText<TModel>(model, schema, out parameters));
            }
            else
            {
                StringBuilder setClause = new StringBuilder();
                parameters = new List<SqlParameter>();
                //从数据类型和数据表模式中筛选出可被插入到数据库中的字段，剔除掉自动添加字段，不一致字段
                Type t = model.GetType();
                PropertyInfo[] properties = t.GetProperties();

                foreach (var p in properties)
                {

                    //namespace on 和数据表字段名称相同
                    if (p.Name.ToLower() == "autoid") continue;

                    if (schema.Columns.Contains(p.Name) && !schema.Columns[p.Name].AutoIncrement)
                    {
                        // setClause grows as Name=@Name,Remark=@Remark. A unique column is also
                        // appended to the where clause, so a key that is also unique appears there
                        // twice with the same parameter.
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
                    // Supplies @autoid, which the property loop never adds, so a primaryKey naming
                    // autoid can be bound. The property is looked up ignoring case; if the model
                    // lacks it, GetProperty returns null and GetValue throws.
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

                // The exception comes after the text is built, so an update with neither keys nor
                // unique columns is never returned without a where clause.
                if (whereClause.Length == 0)
                    throw new Exception("更新数据需要主键参数；主键参数需要是数据表中的字段");
            }

            return sb;

        }


    }


}
