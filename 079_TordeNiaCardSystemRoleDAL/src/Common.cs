/*
 * Generic data access over stored procedures named after an entity's class name plus a suffix such
 * as _ADD, _Update, _Delete, _DeleteMul, _GetModel or _GetList. Each write method builds its
 * parameters through ObjectDal, which turns the model's public properties into @-prefixed
 * SqlParameters, hands them to DbHelperMSSQL and returns the integer that helper writes back.
 * Reads turn the result into an object of the model's own type, either through a constructor
 * taking a Hashtable or through that type's public static GetList. A caller can pass a procedure
 * name to replace the derived one.
 */
using System;
using System.Collections;
using TordeNia.CardSystem.Function;
using System.Data.SqlClient;
using TordeNia.CardSystem.Role.Interface;
using System.Data;
using TordeNia.CardSystem.Role.Entity;
using System.Reflection;

namespace TordeNia.CardSystem.Role.DAL
{
    public class Common : ICommon
    {
        public DataSet GetList(string TableName, string PrimaryKey, int PageSize, int PageIndex,
            string Where, string OrderBy, ref int RecordCount)
        {
            // An empty or whitespace filter becomes an always-true where clause, so @Condition is
            // never empty.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
                new SqlParameter("@PageSize", SqlDbType.Int,4),
                new SqlParameter("@PageIndex", SqlDbType.Int,4),
                new SqlParameter("@Condition", SqlDbType.VarChar,8000),
                new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
                new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                new SqlParameter("@TableID", SqlDbType.VarChar,8000),
            };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = TableName;
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = PrimaryKey;
            return DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
        }

        /// <summary>
        /// The SQL text is passed unchanged with no parameters, so any values must already be
        /// inside the string.
        /// </summary>
        public bool Exists(string sql)
        {
            return DbHelperMSSQL.Exists(sql, null);
        }

        public int Add(Object model,string ProcedureName=null)
        {
            int r = 0;
            ObjectDal objDal = new ObjectDal(model);
            // With no explicit name, a model of class Card_Info calls Card_Info_ADD.
            if (string.IsNullOrWhiteSpace(ProcedureName))
            {
                ProcedureName = objDal.TableName + "_ADD";
            }
            DbHelperMSSQL.RunProcedure(ProcedureName, objDal.Parameters,ref r);
            
            // When the model has a property marked with OutputAttribute, the first such
            // parameter's output value, parsed as an int, is returned instead of the helper's
            // count.
            if (objDal.OutputIndex>-1)
            {
                return Convert.ToInt32(objDal.Parameters[objDal.OutputIndex].Value.ToString());
            }
            else
            {
                return r;
            }
        }

        public int Update(object model,string ProcedureName=null)
        {
            int r = 0;
            // A null name list turns every kept property into an input parameter, so the update
            // procedure receives one parameter per property and no output parameter.
            ObjectDal objDal = new ObjectDal(model, null);
            if (string.IsNullOrWhiteSpace(ProcedureName))
            {
                ProcedureName = objDal.TableName + "_Update";
            }
            DbHelperMSSQL.RunProcedure(ProcedureName, objDal.Parameters,ref r);
            return r;
        }
        public int Delete(object model, string[] para, string ProcedureName = null)
        {
            int r = 0;
            // Only the properties named in para become parameters, in property declaration order.
            ObjectDal objDal = new ObjectDal(model, para);
            if (string.IsNullOrWhiteSpace(ProcedureName))
            {
                ProcedureName = objDal.TableName + "_Delete";
            }
            DbHelperMSSQL.RunProcedure(ProcedureName, objDal.Parameters,ref r);
            return r;
        }

        public int DelMul(string tableName, string filed, string filedValue,string ProcedureName)
        {
            int r = 0;
            // The single parameter is named after the field, so filed "CardId" gives @CardId, and
            // its value is passed as a string.
            SqlParameter[] Parameters = new SqlParameter[1];
            Parameters[0] = new SqlParameter();
            Parameters[0].ParameterName = "@" + filed;//SPROCEDURE里的参数名比类中的参数名多@ 
            Parameters[0].Value = filedValue;
            if (string.IsNullOrWhiteSpace(ProcedureName))
            {
                //默认
                ProcedureName = tableName + "_DeleteMul";
            }
            DbHelperMSSQL.RunProcedure(ProcedureName, Parameters,ref r);
            return r;
        }

        public object GetModel(object model,string[] para,string ProcedureName=null)
        {
            ObjectDal objDal = new ObjectDal(model, para);
            if (string.IsNullOrWhiteSpace(ProcedureName))
            {
                ProcedureName = objDal.TableName + "_GetModel";
            }

            object r = null;
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure(ProcedureName, objDal.Parameters))
            {
                //获取类object的类型
                Type t = model.GetType();
                if (dataReader.Read())//读取数据
                {
                    // Copies the first row into a map from column name to value; Hashtable.Add
                    // throws if two columns share a name.
                    Hashtable hs = new Hashtable();
                    for (int i = 0; i < dataReader.FieldCount; i++)
                    {
                        hs.Add(dataReader.GetName(i), dataReader[i]);

                    }
                    //获取装配件
                    Assembly asm = Assembly.GetAssembly(t);
                    // Creates the model's type through a constructor that takes that Hashtable,
                    // matching names without regard to case; when no row was read, r stays null.
                    r = asm.CreateInstance(t.FullName, true, BindingFlags.Default, null, new object[] { hs }, null, null);
                }
            }
            return r;
        }
        public object GetList(object model)
        {
            ObjectDal objDal = new ObjectDal(model, null);
            string ProcedureName = objDal.TableName + "_GetList";
            // The list procedure is called without parameters, so no filter is passed.
            DataSet ds = DbHelperMSSQL.RunProcedure(ProcedureName, new SqlParameter[] { }, "ds");
            object r = null;
            Type t = model.GetType();
            // Conversion is left to a public static GetList on the model's type; if the type has
            // none, or the DataSet is null, the method returns null.
            System.Reflection.MethodInfo m = t.GetMethod("GetList", BindingFlags.Static | BindingFlags.Public);
            if (ds != null)
            {
                if (m != null)
                {
                    if (ds.Tables[0] != null)
                    {
                        r = m.Invoke(null, new object[] { ds.Tables[0] });
                    }
                }
            }
            return r;
        }
    }
}
