/*
 * Declares the storage contract for Dalrobex personnel, shift, leave and free-out records. Save
 * methods take one record at a time. The DeleteInvalid methods take no arguments, so the
 * implementation decides which rows they remove, while the other Delete methods remove rows by
 * integer id. Each Get method returns a whole list rather than a single record.
 */
using System.Collections.Generic;

namespace tordenia.os.Park.Dalrobex
{
    /// <summary>
    /// Dalrobex DAO接口 (the members DalrobexBusiness calls; DalrobexDaoSqlServer implements them)
    /// </summary>
    public interface DalrobexDao
    {
        void SavePersonInfos(PersonInfo person);
        void SaveClassInfos(ClassInfo classInfo);
        void SaveLeaveInfos(LeaveInfo leave);
        void SaveFreeOutInfos(FreeOutInfo freeOutInfo);
        void DeleteInvalidClassInfos();
        void DeleteInvalidLeaveInfos();
        void DeleteLeaveInfos(List<int> idList);
        void DeleteInvalidFreeOutInfos();
        void DeleteFreeOutInfos(List<int> idList);
        List<PersonInfo> GetPersonInfos();
        List<PersonInfo> GetQuitPersonInfos();
        List<ClassInfo> GetClassInfos();
        List<LeaveInfo> GetLeaveInfos();
        List<FreeOutInfo> GetFreeOutInfos();
        List<PersonInfo> GetFacePersonInfos();
        List<ClassInfo> GetFaceClassInfos();
        List<ClassInfo> GetValidFaceClassInfos();
        List<LeaveInfo> GetFaceLeaveInfos();
        List<LeaveInfo> GetValidFaceLeaveInfos();
        List<FreeOutInfo> GetFaceFreeOutInfos();
        List<FreeOutInfo> GetValidFaceFreeOutInfos();
    }
}
