/*
 * Defines access to Sys_InfoSet settings keyed by long AutoID, with a table-structure lookup,
 * three Update overloads chosen by argument type, and DataSet lookups for customer code, currency
 * unit and system language.
 */
using System.Data;
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface ISys_InfoSet
    {
        IList<Pub_SysTableStruct> GetSysTableStruct(string TableName);
        bool Exists(string SysType, string ItemName, string ItemValue, int AutoID = 0);
        long Add(Sys_InfoSet model);
        bool Update(Sys_InfoSet model);
        bool Update(SysInfoSetBySysType model);
        bool Update(Acss_SysParam model);
        bool Delete(long AutoID);
        Sys_InfoSet GetModel(long AutoID);
        IList<Sys_InfoSet> GetList();
        IList<Sys_InfoSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        DataSet GetCustomerCode();
        DataSet GetCurrencyUnit();
        DataSet GetSystemLanguage();
        /// <summary>
        /// Takes the setting as three strings and returns an int, unlike the model-based Update
        /// overloads, which return bool.
        /// </summary>
        int SaveItemValue(string sysType, string itemName, string itemValue);
    }
}
