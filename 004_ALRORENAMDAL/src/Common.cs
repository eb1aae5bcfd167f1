/*
 * Provides reflection-driven data access that works for any entity type rather than one class per
 * table. ObjectDal reads the entity's runtime type: the class name becomes the table name and the
 * stem of default procedure names such as Name_ADD or Name_GetModel, and the public properties
 * become "@"-prefixed SqlParameters. Common picks the ObjectDal constructor per operation. The
 * one-argument form turns Output-marked properties into output parameters for Add, while the form
 * with a name list limits parameters to the named properties for Delete and GetModel. Results are
 * rebuilt through the type's Hashtable constructor or its static GetList method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using ALROREN.AM.Interface;
using TordeNia.CardSystem.Function;
namespace ALROREN.AM.DAL
{
    /// <summary>
    /// 公制的方法
    /// </summary>
    public class Common:ICommon
    {

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetList(string TableName,string PrimaryKey, int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // This is the same paging as the typed classes, except that the table and key column
            // come from the caller and the raw DataSet is returned, with page rows in table 0 and
            // the count in table 1.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameter = { 
                                   new SqlParameter("@PageSize", SqlDbType.Int,4),
                                   new SqlParameter("@PageIndex", SqlDbType.Int,4),
					               new SqlParameter("@Condition", SqlDbType.VarChar,8000),
                                   new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                                   new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
                                   new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                                   new SqlParameter("@TableID", SqlDbType.VarChar,8000)
                                   };
            parameter[0].Value = PageSize;
            parameter[1].Value = PageIndex;
            parameter[2].Value = Where;
            parameter[3].Value = TableName;
            parameter[4].Value = "*";
            parameter[5].Value = OrderBy;
            parameter[6].Value = PrimaryKey;

            return DbHelperMSSQL.RunProcedure("Pageation", parameter, "ds");
        }
        /// <summary>
        /// 是否存在权限
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public bool Exists(string sql)
        {
            // Runs the caller's complete SQL text with no parameters, so any values must already
            // be in the string.
            return DbHelperMSSQL.Exists(sql,null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="ProcedureName">存储过程名</param>
        /// <returns></returns>
        public int Add(object model, string ProcedureName = null)
        {
            int affectRowCount = 0;
            // The one-argument constructor sends every kept property, with Output-marked ones as
            // output parameters that wait for the new key.
            ObjectDal dal = new ObjectDal(model);
            if(string.IsNullOrWhiteSpace(ProcedureName))
            {
                // For example, an entity of class Acss_CameraSet defaults to the procedure
                // Acss_CameraSet_ADD.
                ProcedureName = dal.TableName + "_ADD"; 
            }
            DbHelperMSSQL.RunProcedure(ProcedureName, dal.Parameters, out affectRowCount);
            // When an output parameter exists, the first one's value (the new key) is returned;
            // otherwise the result is the affected row count.
            if(dal.OutputIndex>-1)//返回主键信息
            { 
                return Convert.ToInt32(dal.Parameters[dal.OutputIndex].Value.ToString());
            }
            return affectRowCount;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="ProcedureName">存储过程名</param>
        /// <returns></returns>
        public int Update(object model,string ProcedureName=null)
        {
            int affectRowCount = 0;
            // A null name list makes every kept property an input, including any Output-marked
            // key, which then identifies the row to update.
            ObjectDal dal = new ObjectDal(model, null);
            if (string.IsNullOrWhiteSpace(ProcedureName))
            {
                ProcedureName = dal.TableName + "_Update";
            }
            DbHelperMSSQL.RunProcedure(ProcedureName, dal.Parameters, out affectRowCount);
            return affectRowCount;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(object model,string[] para, string ProcedureName = null)
        {
            int affectRowCount = 0;
            // para names the properties that identify the row; for example, new[] { "AutoID" }
            // sends only @AutoID to TableName_Delete.
            ObjectDal dal = new ObjectDal(model, para);
            if (string.IsNullOrWhiteSpace(ProcedureName))
            {
                ProcedureName = dal.TableName + "_Delete";
            }
            DbHelperMSSQL.RunProcedure(ProcedureName, dal.Parameters, out affectRowCount);
            return affectRowCount;
        }


        /// <summary>
        /// 批量删除一组数据
        /// </summary>
        /// <returns></returns>
        public int DelMul(string tableName, string filed, string filedValue, string ProcedureName)
        {
            int iRet = 0;
            // Builds one parameter named after the column, so filed "GrantID" gives @GrantID; its
            // value is the string as given, and its type is inferred from that string.
            SqlParameter[] parameter = new SqlParameter[1];
            parameter[0] = new SqlParameter();
            parameter[0].ParameterName = "@" + filed;
            parameter[0].Value = filedValue;

            if (string.IsNullOrWhiteSpace(ProcedureName))
            {
                // Without a procedure name, tableName_DeleteMul is used.
                ProcedureName = tableName + "_DeleteMul";
            }

            DbHelperMSSQL.RunProcedure(ProcedureName, parameter, out iRet);

            return iRet;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public object GetModel(object model,string[] para, string ProcedureName = null)
        {
            // Only the properties named in para become parameters, so those names must match the
            // procedure's arguments.
            ObjectDal dal = new ObjectDal(model,para);
            if (string.IsNullOrWhiteSpace(ProcedureName))
            {
                ProcedureName = dal.TableName + "_GetModel";
            }
            object entity=null;
            using (IDataReader reader = DbHelperMSSQL.RunProcedure(ProcedureName, dal.Parameters))
            {
                Type t=model.GetType ();
                if (reader.Read())
                {
                    // Columns are copied into a Hashtable keyed by column name; a column name
                    // repeated in the result would make Add throw.
                    Hashtable ht = new Hashtable();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        ht.Add(reader.GetName(i),reader[i]);
                    } 
                    Assembly Afly = Assembly.GetAssembly(t);
                    // The entity is created from the model's own assembly and type name through a
                    // constructor taking the Hashtable; when there is no row, null is returned.
                    entity = Afly.CreateInstance(t.FullName,  true,BindingFlags.Default, null, new object[] { ht }, null, null);
                } 
            }
            return entity;
        }

        public object GetList(object model)
        {
            // The model instance only supplies a type here: its class name picks
            // TableName_GetList, and its static GetList turns the table into the result.
            ObjectDal dal = new ObjectDal(model, null);
            string procedureName=dal.TableName + "_GetList";
            SqlParameter[] parameter = { };

            DataSet ds = DbHelperMSSQL.RunProcedure(procedureName, parameter,"ds");
            object entity = null;
            Type t = model.GetType ();
            // If the type has no public static GetList, or no DataSet comes back, the result is
            // null rather than an empty list.
            MethodInfo mi=t.GetMethod("GetList",BindingFlags.Static| BindingFlags.Public);
            if (ds != null)
            {
                if(mi!=null)
                {
                    if (ds.Tables[0] != null)
                    {
                        entity = mi.Invoke(null, new object[] { ds.Tables[0]});
                    }
                 }
            }
            return entity;
        }
    }


    /// <summary>
    /// Turns an object's public properties into SqlParameters and keeps the table name derived from
    /// the object's class.
    /// </summary>
    public class ObjectDal
    {
        public string TableName = "";
        public SqlParameter[] Parameters = null;
        public object Result=null;
        /// <summary>
        /// Index into Parameters of the first Output-marked property, or -1 when there is none.
        /// </summary>
        public int OutputIndex=-1;
        public ObjectDal(object o)
        {
            Type t = o.GetType();
            TableName = t.Name;
            PropertyInfo[] pi=t.GetProperties();
            // Filtering before sizing the array keeps Parameters one-to-one with the remaining
            // properties.
            FilterField(ref pi);
            Parameters = new SqlParameter[pi.Length];
            for (int i = 0; i < pi.Length;i++ )
            {
                Parameters[i] = new SqlParameter();
                Parameters[i].ParameterName ="@"+pi[i].Name;
                //查看是否是输出属性
                object[] customs= pi[i].GetCustomAttributes(typeof(ALROREN.AM.Entity.OutputAttribute), false);
                bool isOutput=false;
                if(customs!=null&&customs.Length>0)
                {
                    isOutput=true;
                }
                if(isOutput)//添加输出属性
                {
                    Parameters[i].Direction = ParameterDirection.Output;
                    // Only the first output property is remembered; later ones still become output
                    // parameters, but Common.Add does not read them back.
                    if(OutputIndex<0)
                    {
                        OutputIndex = i;
                    }
                    // Output parameters are typed Int32 and carry no value, matching the integer
                    // key read back after the call.
                    Parameters[i].DbType = DbType.Int32;
                }
                else
                {
                     Parameters[i].Value = pi[i].GetValue(o, null);
                }
            } 
        }
        /// <summary>
        /// Rebuilds the array without the properties for which GetCustomAttributes returns entries
        /// for typeof(FieldAttributes), keeping the survivors in their original order; j is the
        /// next free slot.
        /// </summary>
        public void FilterField(ref PropertyInfo[] pi)
        {
            List<int> list=new List<int>();
            int j = 0;
            for (int i = 0; i < pi.Length;i++ )
            {
                object[] fileds= pi[i].GetCustomAttributes(typeof(System.Reflection.FieldAttributes), false);
                if (fileds != null && fileds.Length > 0)//过滤查询字段 
                {
                    continue;
                }
                list.Add(i);
            }

            PropertyInfo[] newpi = new PropertyInfo[list.Count];
            foreach(int n in list)
            {
                int i=n;
                // SetValue(value, index) places pi[i] at position j, compacting the array.
                newpi.SetValue(pi[i], j);
                
                j++;
            }

            // Replacing the caller's array through ref is what lets both constructors size
            // Parameters from the filtered list.
            pi= newpi;
        }
        /// <summary>
        /// 根据参数初使化
        /// </summary>
        /// <param name="o">对象参数</param>
        /// <param name="para">参数</param>
        public ObjectDal(object o,string[] para)
        {
            Type t = o.GetType();
            TableName = t.Name;
            PropertyInfo[] pi = t.GetProperties();
            FilterField(ref pi);
            // With a name list the array has one slot per requested name; without one, it has one
            // slot per kept property.
            if (para != null)
            {
                Parameters = new SqlParameter[para.Length];
            }
            else
            {
                Parameters = new SqlParameter[pi.Length];
            }
            int k = 0;
            // Parameters follow the property order returned by GetProperties, not the order of
            // para; for example, para { "No", "AutoID" } on a type listing AutoID first yields
            // @AutoID, then @No.
            for (int i = 0; i < pi.Length; i++)
            {
                if (para == null)
                {
                    Parameters[i] = new SqlParameter();
                    Parameters[i].ParameterName = "@" + pi[i].Name;
                    Parameters[i].Value = pi[i].GetValue(o, null);
                }
                else
                {
                    for (int j = 0; j < para.Length; j++)
                    {
                        // k < Parameters.Length stops writing once every requested slot is filled,
                        // and break ends the scan of para after the first match for this property.
                        if (para[j] == pi[i].Name && k < Parameters.Length)
                        {
                            Parameters[k] = new SqlParameter();
                            Parameters[k].ParameterName = "@" + pi[i].Name;
                            Parameters[k].Value = pi[i].GetValue(o, null);
                            k++;
                            break;
                        }
                    } 
                }   
            }
        }
    }
}
