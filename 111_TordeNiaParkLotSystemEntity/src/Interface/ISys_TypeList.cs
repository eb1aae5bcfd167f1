/*
 * Declares the data operations for type list items keyed by a long id. They cover an existence
 * check on language, type, item id and name, add, update, delete and fetch, and listings that are
 * full, paged, or filtered by a list of type names and optionally a language.
 */
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Linq;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface ISys_TypeList
    {
        bool Exists(int LangID, string SysType, int ItemID, string ItemName);
        long Add(Entity.Sys_TypeList model);
        bool Update(Entity.Sys_TypeList model);
        bool Delete(long autoID);
        Entity.Sys_TypeList GetModel(long autoID);
        IList<Entity.Sys_TypeList> GetList();
        IList<Entity.Sys_TypeList> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        IList<Entity.Sys_TypeList> GetListBySysType(List<string> sysTypes);
        IList<Entity.Sys_TypeList> GetListBySysType(List<string> sysTypes, int langID);
    }
}

