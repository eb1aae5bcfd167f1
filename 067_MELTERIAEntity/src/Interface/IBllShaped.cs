// Data-access interfaces of the MELTERIA one-card DAL that have no DAL class in 015: each holds the members the BLL (023) calls, in the form it calls them.
using System;
using System.Collections.Generic;
using System.Data;
using MELTERIA.Entity;

namespace MELTERIA.Interface
{
    /// <summary>
    /// Read-only contract with just the shared paged query: page size, page index, filter text,
    /// order text, and a ref count the implementation can write back.
    /// </summary>
    public interface IVW_MonDeviceDynamicStateRecord
    {
        IList<MELTERIA.Entity.VW_MonDeviceDynamicStateRecord> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }

    /// <summary>
    /// View queries that add a trailing SelectField string to the paged signature.
    /// GetListVM_FingerInfo and GetListVM_FaceInfo return VW_AcssCardInfo lists, the same element
    /// type as GetListVW_AcssCardInfo.
    /// </summary>
    public interface IVW_CardInfoAll
    {
        MELTERIA.Entity.VW_CardInfoAll GetModel(long AutoID);
        MELTERIA.Entity.VW_CardInfoAll GetModelByCompanyID(int CompanyID);
        IList<MELTERIA.Entity.VW_CardInfoAll> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField);
        IList<MELTERIA.Entity.VW_AcssCardInfo> GetListVW_AcssCardInfo(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField);
        IList<MELTERIA.Entity.VW_AcssCardInfo> GetListVM_FingerInfo(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField);
        IList<MELTERIA.Entity.VW_AcssCardInfo> GetListVM_FaceInfo(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField);
        IList<MELTERIA.Entity.VW_ElevCardInfo> GetListVW_ElevCardInfo(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField);
        IList<MELTERIA.Entity.VW_PubCardInfo> GetListByVWPubCardInfo(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField);
    }

    /// <summary>
    /// Detail-row contract keyed by integer auto ID that also works per grant ID through
    /// DeleteByGrantID and GetListByGrantID. DataRowToModel converts a single DataRow, such as a
    /// row of a DataSet that the two GetList overloads return.
    /// </summary>
    public interface IPub_VGrantD
    {
        int GetMaxId();
        bool Exists(int AutoID);
        int Add(MELTERIA.Entity.Pub_VGrantD model);
        bool Update(MELTERIA.Entity.Pub_VGrantD model);
        bool Delete(int AutoID);
        bool DeleteByGrantID(int grantID);
        MELTERIA.Entity.Pub_VGrantD GetModel(int AutoID);
        DataSet GetList(string strWhere);
        DataSet GetList(int Top, string strWhere, string filedOrder);
        MELTERIA.Entity.Pub_VGrantD DataRowToModel(DataRow row);
        List<MELTERIA.Entity.Pub_VGrantD> GetListByGrantID(int grantID);
    }

    /// <summary>
    /// Same member set as IPub_VGrantD, typed to Pub_FingerGrantD, plus the parameterless
    /// ExistsAllGrantId.
    /// </summary>
    public interface IPub_FingerGrantD
    {
        int GetMaxId();
        bool ExistsAllGrantId();
        bool Exists(int AutoID);
        int Add(MELTERIA.Entity.Pub_FingerGrantD model);
        bool Update(MELTERIA.Entity.Pub_FingerGrantD model);
        bool Delete(int AutoID);
        bool DeleteByGrantID(int grantID);
        MELTERIA.Entity.Pub_FingerGrantD GetModel(int AutoID);
        DataSet GetList(string strWhere);
        DataSet GetList(int Top, string strWhere, string filedOrder);
        MELTERIA.Entity.Pub_FingerGrantD DataRowToModel(DataRow row);
        List<MELTERIA.Entity.Pub_FingerGrantD> GetListByGrantID(int grantID);
    }

    /// <summary>
    /// Contract for Pub_ProtocolTransfer entities keyed by a transfer number string; Add returns
    /// nothing.
    /// </summary>
    public interface IPub_ProtocolTransfer
    {
        bool Exists(string TransferNo);
        void Add(MELTERIA.Entity.Pub_ProtocolTransfer model);
        bool Update(MELTERIA.Entity.Pub_ProtocolTransfer model);
        bool Delete(string TransferNo);
        MELTERIA.Entity.Pub_ProtocolTransfer GetModel(string TransferNo);
        IList<MELTERIA.Entity.Pub_ProtocolTransfer> GetList();
        IList<MELTERIA.Entity.Pub_ProtocolTransfer> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }

    /// <summary>
    /// Standard contract for Pub_ExamineRolePortRelation entities keyed by integer auto ID: Add
    /// returns int, Update and Delete return bool, plus a full list and a paged list.
    /// </summary>
    public interface IPub_ExamineRolePortRelation
    {
        bool Exists(int AutoID);
        int Add(MELTERIA.Entity.Pub_ExamineRolePortRelation model);
        bool Update(MELTERIA.Entity.Pub_ExamineRolePortRelation model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_ExamineRolePortRelation GetModel(int AutoID);
        IList<MELTERIA.Entity.Pub_ExamineRolePortRelation> GetList();
        IList<MELTERIA.Entity.Pub_ExamineRolePortRelation> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }

    /// <summary>
    /// Same standard shape for Pub_ExamineOrderDetailCheck entities.
    /// </summary>
    public interface IPub_ExamineOrderDetailCheck
    {
        bool Exists(int AutoID);
        int Add(MELTERIA.Entity.Pub_ExamineOrderDetailCheck model);
        bool Update(MELTERIA.Entity.Pub_ExamineOrderDetailCheck model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_ExamineOrderDetailCheck GetModel(int AutoID);
        IList<MELTERIA.Entity.Pub_ExamineOrderDetailCheck> GetList();
        IList<MELTERIA.Entity.Pub_ExamineOrderDetailCheck> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }

    /// <summary>
    /// Contract for Pub_DeviceType entities keyed by the device type name itself; Add returns
    /// nothing.
    /// </summary>
    public interface IPub_DeviceType
    {
        bool Exists(string DeviceTypeName);
        void Add(MELTERIA.Entity.Pub_DeviceType model);
        bool Update(MELTERIA.Entity.Pub_DeviceType model);
        bool Delete(string DeviceTypeName);
        MELTERIA.Entity.Pub_DeviceType GetModel(string DeviceTypeName);
        IList<MELTERIA.Entity.Pub_DeviceType> GetList();
        IList<MELTERIA.Entity.Pub_DeviceType> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }

    /// <summary>
    /// Exists here takes no arguments, so it cannot name a row; Delete and GetModel take the
    /// integer device ID.
    /// </summary>
    public interface IPub_DeviceInfo
    {
        bool Exists();
        int Add(MELTERIA.Entity.Pub_DeviceInfo model);
        bool Update(MELTERIA.Entity.Pub_DeviceInfo model);
        bool Delete(int DeviceID);
        MELTERIA.Entity.Pub_DeviceInfo GetModel(int DeviceID);
        IList<MELTERIA.Entity.Pub_DeviceInfo> GetList();
        IList<MELTERIA.Entity.Pub_DeviceInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }

    /// <summary>
    /// Paged read only.
    /// </summary>
    public interface IPub_Blacklist
    {
        IList<MELTERIA.Entity.Pub_Blacklist> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }

    /// <summary>
    /// Update has a plate-number overload and an entity overload. Update(null) does not compile
    /// because null converts to both string and the entity class, so a null plate needs a cast such
    /// as (string)null.
    /// </summary>
    public interface IPark_TempInsideCar
    {
        bool Exists(string plate);
        int Add(MELTERIA.Entity.Park_TempInsideCar model);
        int AddHistory(MELTERIA.Entity.Park_TempInsideCar model);
        bool Update(string plateNo);
        bool Update(MELTERIA.Entity.Park_TempInsideCar model);
        bool Delete(int carId);
        MELTERIA.Entity.Park_TempInsideCar GetModel(int carId);
        IList<MELTERIA.Entity.Park_TempInsideCar> GetList();
        IList<MELTERIA.Entity.Park_TempInsideCar> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
    }

    /// <summary>
    /// The interface name differs from the Add parameter's entity type, CaldaFen_DeleteRecord; rows
    /// are removed by plate string and listed without paging.
    /// </summary>
    public interface ICMPark_DeleteRecord
    {
        int Add(MELTERIA.Entity.CaldaFen_DeleteRecord model);
        bool Delete(string plate);
        IList<MELTERIA.Entity.CaldaFen_DeleteRecord> GetList();
    }

    public interface IAcss_TimeSectM
    {
        bool Exists(string GroupName, int GroupID);
        int Add(MELTERIA.Entity.Acss_TimeSectM model);
        bool Update(MELTERIA.Entity.Acss_TimeSectM model);
        bool Delete(int GroupID);
        bool CopyAcssTimeSectM(int id, int COperID);
        int GetCtrlTimeSection(int groupID);
        MELTERIA.Entity.Acss_TimeSectM GetModel(int GroupID);
        IList<MELTERIA.Entity.Acss_TimeSectM> GetList();
        /// <summary>
        /// Unlike the other paged queries this one uses out, so callers need not initialise
        /// RecordCount, and every implementation must assign it before returning.
        /// </summary>
        IList<MELTERIA.Entity.Acss_TimeSectM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, out int RecordCount);
    }

    /// <summary>
    /// Acss_GrantD contract with a parameterless Exists. GetListByCardNo takes controller number
    /// then card number, both strings, so a swapped call still compiles. GetMaxSeg and
    /// GetMaxSegByGroupID share the same int-to-int shape and differ only by name.
    /// </summary>
    public interface IAcss_GrantD
    {
        bool Exists();
        int Add(MELTERIA.Entity.Acss_GrantD model);
        bool Update(MELTERIA.Entity.Acss_GrantD model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Acss_GrantD GetModel(int AutoID);
        IList<MELTERIA.Entity.Acss_GrantD> GetList();
        IList<MELTERIA.Entity.Acss_GrantD> GetListByCardNo(string controllerNo, string cardNo);
        IList<MELTERIA.Entity.Acss_GrantD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        int GetMaxSeg(int grantID);
        int GetMaxSegByGroupID(int groupID);
    }

    /// <summary>
    /// Contract for Acss_CardInfo entities keyed by card number string; Add returns nothing, and
    /// GetListVW pages the VW_AcssCardInfo type instead of the base entity.
    /// </summary>
    public interface IAcss_CardInfo
    {
        bool Exists();
        void Add(MELTERIA.Entity.Acss_CardInfo model);
        bool Update(MELTERIA.Entity.Acss_CardInfo model);
        bool Delete(string CardNo);
        MELTERIA.Entity.Acss_CardInfo GetModel(string CardNo);
        IList<MELTERIA.Entity.Acss_CardInfo> GetList();
        IList<MELTERIA.Entity.Acss_CardInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        IList<MELTERIA.Entity.VW_AcssCardInfo> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
