using System;
using System.Data;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Shared data access for any entity. The paged GetList reports the full match count through
    /// RecordCount so callers can size pagers; the object-based Add, Update, Delete and GetModel
    /// take an optional stored procedure name when the default is not wanted. Exists runs raw SQL
    /// text as given.
    /// </summary>
    public interface ICommon
    {
        /// <summary>
        /// 通用方法：查询存储过程分页列表
        /// </summary>
        /// <param name="TableName">存储过程名</param>
        /// <param name="PrimaryKey">主键</param>
        /// <param name="PageSize">每页行数</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="Where">查询条件</param>
        /// <param name="OrderBy">排序字段</param>
        /// <param name="RecordCount">总行数</param>
        DataSet GetList(string TableName, string PrimaryKey, int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);

        /// <summary>
        /// 通用方法：是否存在查询记录
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns>true：存在，false：不存在</returns>
        bool Exists(string sql);

        /// <summary>
        /// 通用方法：增加一条数据
        /// </summary>
        int Add(Object model, string ProcedureName = null);

        /// <summary>
        /// 通用方法：修改数据
        /// </summary>
        int Update(Object model, string ProcedureName = null);

        /// <summary>
        /// 通用方法：通用删除数据
        /// </summary>
        int Delete(Object model, string[] para, string ProcedureName = null);

        /// <summary>
        /// 通用方法：多个字段删除
        /// </summary>
        int DelMul(string tableName, string filed, string filedValue, string ProcedureName);

        /// <summary>
        /// 通用方法：获得数据实体
        /// </summary>
        Object GetModel(Object model, string[] para, string ProcedureName = null);

        /// <summary>
        /// 获取返回类型结果集
        /// </summary>
        Object GetList(Object model);
    }
}
