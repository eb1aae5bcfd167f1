/*
 * Declares the data operations for park lot status. They cover counts overall, by LED or by node
 * IP, place and status, and plain and Fix-suffixed variants of status, image and plate updates.
 * The rest are in and out report entries, deletes by lot or by a where string, and plain, filtered
 * and paged listings.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_ParkLotStatus
    {
        bool Exists(string ParkLotNo);
        int Count();
        int CountForLedNo(string LedNo);
        int CountForNodeIPAndPort(string NodeIP,int NodePlace,int Status);
        bool Add(Entity.PLS_ParkLotStatus model);
        bool Update(Entity.PLS_ParkLotStatus model);
        bool UpdateFixOut(Entity.PLS_ParkLotStatus model);
        int UpdateImageFix(Entity.PLS_ParkLotStatus model);
        long UpdateStatusFix(Entity.PLS_ParkLotStatus model);
        int UpdateStatusAndClearLogFix(Entity.PLS_ParkLotStatus model,DateTime inTime,long autoId);
        long AddStatusFix(Entity.PLS_ParkLotStatus model);
        int ClearLicensePlateFix(string parkLotNo, string licensePlateNo);
        int ClearOtherLicensePlateFix(string parkLotNo, string licensePlateNo);
        int AddStatus(Entity.PLS_ParkLotStatus model);
        int UpdateStatus(Entity.PLS_ParkLotStatus model);
        int UpdateImage(Entity.PLS_ParkLotStatus model);
        /// <summary>
        /// AddInReport returns a long id that UpdateOutReport takes back, and
        /// GetLastInAutoID4Report also returns a long for a lot, so these three share one id type.
        /// </summary>
        long AddInReport(Entity.PLS_ParkLotStatus model);
        int UpdateOutReport(long autoId,Entity.PLS_ParkLotStatus model);
        int AddReportLog(Entity.PLS_ParkLotStatus model);
        long GetLastInAutoID4Report(string parkLotNo);
        bool Delete(string ParkLotNo);
        bool DeleteForWhere(string Where);
        Entity.PLS_ParkLotStatus GetModel(string ParkLotNo);
        IList<Entity.PLS_ParkLotStatus> GetList();
        IList<Entity.PLS_ParkLotStatus> GetListFix();
        IList<Entity.PLS_ParkLotStatus> GetList(string Where);
        IList<Entity.PLS_ParkLotStatus> GetListAll(string where);
        /// <summary>
        /// UpdateOvertime and DeleteForWhere take a raw where string rather than typed arguments.
        /// </summary>
        bool UpdateOvertime(string where);
        IList<Entity.PLS_ParkLotStatus> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount);
    }
}

