/*
 * Gives a generic business layer that forwards add, update, delete, fetch and paged list calls to
 * a data-access object chosen at run time by class name. The constructor gets that object from
 * DataAccess.CreateT and casts it to T2. Every operation then finds the DAL method by name through
 * reflection and invokes it, passing the entity in an argument array. The Hashtable overload of
 * GetList first turns a sort field and direction into an order clause with BuildOrderBy. It then
 * calls the ref-count overload and packs the rows and the total for the caller.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Interface;
namespace TordeNia.ParkLotSystem.BLL
{
    /// <summary>
    /// 业务逻辑基类
    /// </summary>
    /// <typeparam name="T1">实体类</typeparam>
    /// <typeparam name="T2">接口实现类</typeparam>
    public class Bbase<T1, T2>
    {

        /// <summary>
        /// Set once in the constructor and used by every method; the reflection lookups search its
        /// runtime type, not T2.
        /// </summary>
        T2 dal;
        public Bbase(string classname)
        {
            // The cast throws InvalidCastException if the factory returns an object that is not a
            // T2.
            dal = (T2)DataAccess.CreateT(classname);
        }

        /// <summary>
        /// 类型转换
        /// </summary>
        /// <param name="model">实体类</param>
        /// <returns>object[] 参数列表</returns>
        object[] CParas(T1 model)
        {
            // Wraps the one entity as the one-element argument array that MethodInfo.Invoke
            // expects for the DAL's single-parameter methods.
            object[] paras = { model };
            return paras;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(T1 model)
        {
            // GetMethod with only a name needs exactly one public method called Add on the DAL
            // type, and the result is unboxed to bool, so that method must return bool.
            MethodInfo mi = dal.GetType().GetMethod("Add");
            return (bool)mi.Invoke(dal, CParas(model));
        }

        public bool Update(T1 model)
        {
            MethodInfo mi = dal.GetType().GetMethod("Update");
            return (bool)mi.Invoke(dal, CParas(model));
        }

        public bool Delete(T1 model)
        {
            MethodInfo mi = dal.GetType().GetMethod("Delete");
            return (bool)mi.Invoke(dal, CParas(model));
        }

        public T1 GetModel(T1 model)
        {
            MethodInfo mi = dal.GetType().GetMethod("GetModel");
            return (T1)mi.Invoke(dal, CParas(model));
        }

        public IList<T1> GetListAll()
        {
            MethodInfo mi = dal.GetType().GetMethod("GetListAll");
            // A null argument array matches a parameterless GetListAll on the DAL.
            return (IList<T1>)mi.Invoke(dal, null);
        }

        public IList<T1> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // RecordCount is boxed into slot 4. Invoke writes the ref parameter's new value back
            // into that slot, not into the local variable.
            object[] paras = { PageSize, PageIndex, Where, OrderBy, RecordCount };
            MethodInfo mi = dal.GetType().GetMethod("GetList");
            IList<T1> ret = (IList<T1>)mi.Invoke(dal, paras);
            RecordCount = Convert.ToInt32(paras[4]); //注意：获取ref参数，通过索引获取对应的值。
            return ret;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int RecordCount = 0;
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            // sortOrder is reused to hold the whole order clause. For example, field 'Name' with
            // order 'desc' gives ' order by Name desc'.
            sortOrder = BuildOrderBy(sortField, sortOrder);
            var data = GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            ht.Add("data", data);
            // The 'total' key is added only when the DAL returned a list, so callers must handle
            // it being absent.
            if (data != null)
            {
                ht.Add("total", RecordCount);
            }
            return ht;
        }

        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            // A null, empty or blank field means no ordering, whatever the direction.
            if (string.IsNullOrWhiteSpace(sortField))
            {
                return "";
            }
            string field = sortField.Trim();
            foreach (char c in field)
            {
                // Any character other than a letter, digit, '_' or '.' drops the whole clause, so
                // a field of 'Name desc' or 'Name;x' yields no ordering.
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                {
                    return "";
                }
            }
            string dir = (sortOrder ?? "").Trim();
            // Anything but asc or desc, in any case, becomes an empty direction. For example, 'up'
            // gives ' order by Name ' with the direction left unspecified.
            if (!dir.Equals("asc", StringComparison.OrdinalIgnoreCase) && !dir.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                dir = "";
            }
            return " order by " + field + " " + dir;
        }


    }
}
