/*
 * Turns an entity object into SqlParameters by reflection: the class name becomes TableName, and
 * each public property that FilterField keeps becomes an @-prefixed parameter carrying the
 * property's value. The one-argument constructor serves inserts and makes properties marked with
 * OutputAttribute into Int32 output parameters. The two-argument constructor serves updates,
 * deletes and lookups and can limit the parameters to a list of property names. Callers read
 * TableName, Parameters and OutputIndex after construction.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data.SqlClient;
using TordeNia.CardSystem.Role.Entity;

namespace TordeNia.CardSystem.Role.DAL
{
    public class ObjectDal
    {
        /// <summary>
        /// 表名
        /// </summary>
        public string TableName = "";
        /// <summary>
        /// SPROCEDURE的参数
        /// </summary>
        public SqlParameter[] Parameters = null;
        /// <summary>
        /// Output参数的值
        /// </summary>
        public object Result = null;
        /// <summary>
        /// 输出变量在数组内的下标
        /// </summary>
        public int OutputIndex = -1;

        //相当于insert方法
        public ObjectDal(object o)
        {
            Type ot = o.GetType();
            TableName = ot.Name;//获取类名,作为表名
            PropertyInfo[] p = ot.GetProperties();//获取类的属性列表
            // Filtering runs before the array is sized, so Parameters has exactly one slot per
            // kept property.
            FilterField(ref p);
            Parameters = new SqlParameter[p.Length];
            //根据属性个数定义方法里的参数个数
            for (int i = 0; i < p.Length; i++)
            {
                Parameters[i] = new SqlParameter();
                //SPROCEDURE里的参数名比类中的参数名多@ 
                Parameters[i].ParameterName = "@" + p[i].Name;
                //判断被特性OutputAttribute特性化的属性为输出参数
                object[] attributes = p[i].GetCustomAttributes(typeof(OutputAttribute), false);
                bool isOutput = false;
                if (attributes != null && attributes.Length != 0)
                {
                    isOutput = true;
                }
                if (isOutput)
                {
                    Parameters[i].Direction = System.Data.ParameterDirection.Output;
                    // Only the first output property is recorded; for example, outputs at
                    // positions 0 and 3 leave OutputIndex at 0.
                    if (OutputIndex < 0)
                    {
                        OutputIndex = i;
                    }
                    // Output parameters get no value and are typed Int32, because Common.Add reads
                    // the result back as an int.
                    Parameters[i].DbType = System.Data.DbType.Int32;
                }
                else
                {
                    //参数的值,正常的传入参数
                    Parameters[i].Value = p[i].GetValue(o, null);
                }
            }
        }

        /// <summary>
        /// 过滤标记了忽略的字段
        /// </summary>
        /// <param name="pi">所有的字段</param>
        public void FilterField(ref PropertyInfo[] pi)
        {
            // Collects the indexes of the properties that lack the attribute; those are kept, and
            // any property that has it is dropped.
            List<int> noUse = new List<int>();
            int i = 0;
            for (i = 0; i < pi.Length; i++)
            {
                object[] attributes = pi[i].GetCustomAttributes(typeof(System.Reflection.FieldAttributes), false);
                if (attributes != null && attributes.Length != 0)
                    continue;
                else
                    noUse.Add(i);

            }
            PropertyInfo[] npi = new PropertyInfo[noUse.Count];
            i = 0;
            foreach (int num in noUse)
            {
                // Array.SetValue(value, index) stores pi[num] at slot i, so kept properties stay
                // in their original order.
                npi.SetValue(pi[num], i);
                i++;
            }
            // Replaces the caller's array through ref, so the constructor continues with the
            // filtered list.
            pi = npi;
        }

        //相当于update方法
        public ObjectDal(object o, string[] para)
        {
            Type ot = o.GetType();
            TableName = ot.Name;//获取类名,作为表名
            PropertyInfo[] p = ot.GetProperties();//获取类的属性列表
            FilterField(ref p);
            //如果整个数组传入update时为null,则取出全部,否则 取出指定参数
            if (para != null)
            {
                // With a name list, the array is sized by the list, not by the number of
                // properties that match.
                Parameters = new SqlParameter[para.Length];
            }
            else
            {
                Parameters = new SqlParameter[p.Length];
            }

            // k counts matches, so parameters are packed from index 0 in property order rather
            // than in para order; para {"Name","Id"} on properties Id, Name yields @Id then @Name.
            int k = 0;
            for (int i = 0; i < p.Length; i++)
            {
                // Without a list, every property becomes an input parameter at its own index, with
                // no output handling.
                if (para == null)
                {
                    Parameters[i] = new SqlParameter();
                    Parameters[i].ParameterName = "@" + p[i].Name;
                    Parameters[i].Value = p[i].GetValue(o, null);
                }
                else
                {
                    for (int j = 0; j < para.Length; j++)
                    {
                        if (para[j] == p[i].Name)
                        {
                            Parameters[k] = new SqlParameter();
                            Parameters[k].ParameterName = "@" + p[i].Name;
                            Parameters[k].Value = p[i].GetValue(o, null);
                            k++;
                            break;
                        }
                    }
                }
            }
        }
    }
}
