// DAL interface, its members taken from the data-access class Common that implements it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace ALROREN.AM.Interface
{
    public interface ICommon
    {
        /// <summary>
        /// RecordCount is passed by ref, so an implementation can write a count back to the caller
        /// beside the returned DataSet; the caller must pass an initialized variable.
        /// </summary>
        DataSet GetList(string TableName,string PrimaryKey, int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        bool Exists(string sql);
        /// <summary>
        /// Add, Update, Delete and GetModel default ProcedureName to null, so callers may leave it
        /// out; DelMul has no default and always needs a name.
        /// </summary>
        int Add(object model, string ProcedureName = null);
        int Update(object model,string ProcedureName=null);
        int Delete(object model,string[] para, string ProcedureName = null);
        int DelMul(string tableName, string filed, string filedValue, string ProcedureName);
        object GetModel(object model,string[] para, string ProcedureName = null);
        object GetList(object model);
    }
}
