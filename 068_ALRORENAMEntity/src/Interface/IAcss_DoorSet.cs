// DAL interface, its members taken from the data-access class Acss_DoorSet that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ALROREN.AM.Entity;
using System.Collections.Generic;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Besides CRUD keyed by int AutoID, it holds room-binding calls: UpdateRoomID takes old and
    /// new AutoID values with a room id and a SameDoorAutoID, and the three DoorSet binding methods
    /// return void.
    /// </summary>
    public interface IAcss_DoorSet
    {
        bool Exists(string DoorName, int AutoID);
        bool ExistsBDID(string BDID,int AutoID);
        int Add(ALROREN.AM.Entity.Acss_DoorSet model);
        bool Update(ALROREN.AM.Entity.Acss_DoorSet model);
        bool UpdateRoomID(int oldAutoID, int newAutoID, int newRoomID,int SameDoorAutoID);
        /// <summary>
        /// DoorSetBindAdd, DoorSetUnBind and DoorSetReBind return no value, so a caller gets no
        /// success flag from them, unlike Update and Delete.
        /// </summary>
        void DoorSetBindAdd(int autoID, int roomID,bool isAddMon);
        void DoorSetUnBind(int roomID);
        void DoorSetReBind(int roomID);
        bool Delete(int AutoID);
        /// <summary>
        /// status is a plain int, so any limit on its range is left to the implementation.
        /// </summary>
        bool UpdateAttStatus(int autoId, int status);
        ALROREN.AM.Entity.Acss_DoorSet GetModel(int AutoID);
        IList<ALROREN.AM.Entity.Acss_DoorSet> GetList();
        /// <summary>
        /// GetDoubleList takes no filter or paging arguments, unlike the paged GetList overload.
        /// </summary>
        IList<ALROREN.AM.Entity.Acss_DoorSet> GetDoubleList();
        IList<ALROREN.AM.Entity.Acss_DoorSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
