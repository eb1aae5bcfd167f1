// Data-access interfaces of the MELTERIA one-card DAL, written from the shapes of the DAL classes (015) and the BLL calls (023).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MELTERIA.Entity;

namespace MELTERIA.Interface
{
    /// <summary>
    /// Contract for Acss_AreaParams entities keyed by area number string; Exists checks the number
    /// together with an integer ID, and the second Update writes a string of IDs for one area ID.
    /// The paged GetList here and across this file takes page size, page index, filter and order
    /// strings, and a ref int the implementation can write a count into, so callers must pass an
    /// assignable variable.
    /// </summary>
    public interface IAcss_AreaParams
    {
        bool Exists(string AreaNo, int AreaID);
        void Add(MELTERIA.Entity.Acss_AreaParams model);
        bool Update(MELTERIA.Entity.Acss_AreaParams model);
        bool Update(int AreaID, string AreaIDS);
        bool Delete(string AreaNo);
        MELTERIA.Entity.Acss_AreaParams GetModel(string AreaNo);
        IList<MELTERIA.Entity.Acss_AreaParams> GetList();
        IList<MELTERIA.Entity.Acss_AreaParams> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Acss_CcbDoorSet entities, found by device number or by controller number.
    /// GetModel(string ControllerNo) and GetModelByControllerNo take the same argument, and Add
    /// returns bool rather than an ID.
    /// </summary>
    public interface IAcss_CcbDoorSet
    {
        Entity.Acss_CcbDoorSet GetModelByDeviceNumber(string deviceNumber);
        Entity.Acss_CcbDoorSet GetModelByControllerNo(string controllerNo);
        bool Add(Entity.Acss_CcbDoorSet model);
        bool Update(Entity.Acss_CcbDoorSet model);
        /// <summary>
        /// This status overload updates by device number alone; both Update overloads report
        /// success as bool.
        /// </summary>
        bool Update(string deviceNumber,int status);
        bool UpdateScode(string deviceNumber, string sCode);
        bool Delete(string deviceNumber);
        Entity.Acss_CcbDoorSet GetModel(string ControllerNo);
        /// <summary>
        /// The paging input here is a Pub_CcbDoorSet object, not the Pub_PageVM that other
        /// GetListByPage members take; the count comes back through ref.
        /// </summary>
        List<Entity.Acss_CcbDoorSet> GetListByPage(Entity.Pub_CcbDoorSet pageVM, ref int RecordCount);
        List<Entity.Acss_CcbDoorSet> Search(string keyWord, string moduleType);
        List<Entity.Acss_CcbDoorSet> GetList(List<string> controllerNos);
        List<Entity.Acss_CcbDoorSet> GetList();
        List<Entity.Acss_CcbDoorSet> GetListByModuleType(string moduleType);
    }
    /// <summary>
    /// Contract for Acss_Controller entities keyed by controller number string; Exists combines
    /// full name, address, node number and auto ID, and Add returns an int.
    /// </summary>
    public interface IAcss_Controller
    {
        bool Exists(string FullName, int Address, string NodeNo, int AutoID);
        int Add(MELTERIA.Entity.Acss_Controller model);
        bool Update(MELTERIA.Entity.Acss_Controller model);
        bool Delete(string ControllerNo);
        MELTERIA.Entity.Acss_Controller GetModel(string ControllerNo);
        IList<MELTERIA.Entity.Acss_Controller> GetList();
        IList<MELTERIA.Entity.Acss_Controller> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Acss_DoorSet entities keyed by integer auto ID, with a list query by grant ID.
    /// </summary>
    public interface IAcss_DoorSet
    {
        bool Exists(string DoorName, int AutoID);
        int Add(MELTERIA.Entity.Acss_DoorSet model);
        bool Update(MELTERIA.Entity.Acss_DoorSet model);
        /// <summary>
        /// All three arguments are int, so the compiler cannot catch a swapped order; named
        /// arguments such as oldAutoID: make the intended order explicit at the call site.
        /// </summary>
        bool UpdateRoomID(int oldAutoID, int newAutoID, int newRoomID);
        bool Delete(int AutoID);
        MELTERIA.Entity.Acss_DoorSet GetModel(int AutoID);
        IList<MELTERIA.Entity.Acss_DoorSet> GetList();
        IList<MELTERIA.Entity.Acss_DoorSet> GetListByGrantID(int GrantID);
        IList<MELTERIA.Entity.Acss_DoorSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Door status is addressed by controller number and a short door number; an int variable must
    /// be cast to short, though an int constant within range converts implicitly.
    /// </summary>
    public interface IAcss_DoorStatus
    {
        Entity.Acss_DoorStatus GetModel(string controllerNo, short doorNo);
        List<Entity.Acss_DoorStatus> GetFingerCtrlDoorStatus();
        bool Update(MELTERIA.Entity.Acss_DoorStatus model);
        /// <summary>
        /// Writes the connected flag and its change time for one door, addressed by controller
        /// number and short door number like the other members.
        /// </summary>
        bool UpdateConnectedStatus(int connected, DateTime connectedChangeTime, string controllerNo, short doorNo);
        bool UpdateOpenedTimeoutStatus(string controllerNo,short doorNo,int status);
    }
    /// <summary>
    /// Contract for Acss_GrantM entities keyed by integer auto ID; CopyAcssGrantM takes the source
    /// ID and a second int named COperID, so their order matters at call sites.
    /// </summary>
    public interface IAcss_GrantM
    {
        bool Exists(string GrantName,int AutoID);
        int Add(Entity.Acss_GrantM model);
        bool Update(Entity.Acss_GrantM model);
        bool Delete(int AutoID);
        Entity.Acss_GrantM GetModel(int AutoID);
        bool CopyAcssGrantM(int AutoID, int COperID);
        IList<Entity.Acss_GrantM> GetList();
        IList<Entity.Acss_GrantM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Acss_IORecord entities keyed by long auto ID, which Add returns; Exists takes
    /// no arguments, and CheckSameDoor takes a controller number and an int door number.
    /// </summary>
    public interface IAcss_IORecord
    {
        bool Exists();
        bool CheckSameDoor(string ControllerNo,int DoorNo);
        long Add(MELTERIA.Entity.Acss_IORecord model);
        bool Update(MELTERIA.Entity.Acss_IORecord model);
        bool Delete(long AutoID);
        MELTERIA.Entity.Acss_IORecord GetModel(long AutoID);
        IList<MELTERIA.Entity.Acss_IORecord> GetList();
        IList<MELTERIA.Entity.Acss_IORecord> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Acss_TimeSectD entities with a parameterless Exists. Rows are fetched by auto
    /// ID or by group ID then week number. GetModel(5) picks the single-int overload, while the
    /// two-int form needs both values.
    /// </summary>
    public interface IAcss_TimeSectD
    {
        bool Exists();
        int Add(MELTERIA.Entity.Acss_TimeSectD model);
        bool Update(MELTERIA.Entity.Acss_TimeSectD model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Acss_TimeSectD GetModel(int AutoID);
        MELTERIA.Entity.Acss_TimeSectD GetModel(int GroupID, int WeekNo);
        IList<MELTERIA.Entity.Acss_TimeSectD> GetList();
        IList<MELTERIA.Entity.Acss_TimeSectD> GetList(Int32 PageSize, Int32 PageIndex, string Where, string OrderBy, ref Int32 RecordCount);
    }
    /// <summary>
    /// Contract for Acss_UserGroup entities keyed by integer group ID, with a name-plus-ID Exists.
    /// </summary>
    public interface IAcss_UserGroup
    {
        bool Exists(string GroupName,int GroupID);
        int Add(MELTERIA.Entity.Acss_UserGroup model);
        bool Update(MELTERIA.Entity.Acss_UserGroup model);
        bool Delete(int GroupID);
        MELTERIA.Entity.Acss_UserGroup GetModel(int GroupID);
        IList<MELTERIA.Entity.Acss_UserGroup> GetList();
        IList<MELTERIA.Entity.Acss_UserGroup> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Generic contract whose models are typed object, so mismatched entity types surface only at
    /// run time. GetModel and the one-argument GetList return object, which callers must cast.
    /// </summary>
    public interface ICommon
    {
        /// <summary>
        /// Table name and primary key column are passed as strings alongside the usual paging
        /// arguments, and the result comes back as a DataSet.
        /// </summary>
        DataSet GetList(string TableName, string PrimaryKey, int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        bool Exists(string sql);
        /// <summary>
        /// ProcedureName defaults to null. C# compiles optional defaults into each call site, so
        /// changing a default here takes effect only where callers are recompiled. An implementing
        /// class may also declare a different default, which applies when it is called through the
        /// class type.
        /// </summary>
        int Add(object model,string ProcedureName=null);
        int Update(object model, string ProcedureName=null);
        /// <summary>
        /// para is a string array passed with the model; this signature places no constraint on its
        /// contents.
        /// </summary>
        int Delete(object model, string[] para, string ProcedureName = null);
        object GetModel(object model, string[] para, string ProcedureName=null);
        object GetList(object model);
    }
    /// <summary>
    /// Contract for Elev_ActiveLayer entities; Exists and Delete take an int then a controller
    /// number, in that order.
    /// </summary>
    public interface IElev_ActiveLayer
    {
        bool Exists(int cellId, string controllerNo);
        bool Delete(int grantId, string controllerNo);
        /// <summary>
        /// The three GetModel overloads differ by parameter count and types: (string, int, int,
        /// int), (int, string, int, int, int) and (int). The compiler does not check the order of
        /// adjacent ints such as floor number, grant ID and operation type.
        /// </summary>
        MELTERIA.Entity.Elev_ActiveLayer GetModel(string controllerNo, int floorNumber, int grantId, int operatType);
        MELTERIA.Entity.Elev_ActiveLayer GetModel(int cellId, string controllerNo, int floorNumber, int grantId, int operatType);
        int Add(MELTERIA.Entity.Elev_ActiveLayer model);
        bool Update(MELTERIA.Entity.Elev_ActiveLayer model);
        MELTERIA.Entity.Elev_ActiveLayer GetModel(int AutoID);
        IList<MELTERIA.Entity.Elev_ActiveLayer> GetList();
        IList<MELTERIA.Entity.Elev_ActiveLayer> GetList(Int32 PageSize, Int32 PageIndex, string Where, string OrderBy, ref Int32 RecordCount);
    }
    /// <summary>
    /// Contract for Elev_CardInfo entities keyed by card number string. The entity type is the
    /// subclass that adds RoomId, and Add returns nothing.
    /// </summary>
    public interface IElev_CardInfo
    {
        bool Exists(string CardNo);
        void Add(MELTERIA.Entity.Elev_CardInfo model);
        bool Update(MELTERIA.Entity.Elev_CardInfo model);
        bool Delete(string CardNo);
        MELTERIA.Entity.Elev_CardInfo GetModel(string CardNo);
        IList<MELTERIA.Entity.Elev_CardInfo> GetList();
        IList<MELTERIA.Entity.Elev_CardInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Elev_GrantD entities with a parameterless Exists, and integer auto-ID Delete
    /// and GetModel.
    /// </summary>
    public interface IElev_GrantD
    {
        bool Exists();
        int Add(MELTERIA.Entity.Elev_GrantD model);
        bool Update(MELTERIA.Entity.Elev_GrantD model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Elev_GrantD GetModel(int AutoID);
        IList<MELTERIA.Entity.Elev_GrantD> GetList();
        IList<MELTERIA.Entity.Elev_GrantD> GetList(int PageSize, int PageIndex, string Where, string OrderBy,ref int RecordCount);
    }
    /// <summary>
    /// Contract for Elev_HKCameraToElvManage entities, reachable by integer auto ID or by IP
    /// string; Exists checks the IP, and GetListByPage takes a Pub_PageVM and a ref count.
    /// </summary>
    public interface IElev_HKCameraToElvManage
    {
        List<Entity.Elev_HKCameraToElvManage> GetListByPage(Entity.Pub_PageVM pageVM, ref int RecordCount);
        bool Exists(string iP);
        int Add(MELTERIA.Entity.Elev_HKCameraToElvManage model);
        bool Update(MELTERIA.Entity.Elev_HKCameraToElvManage model);
        bool Delete(int AutoID);
        Entity.Elev_HKCameraToElvManage GetModel(int AutoID);
        Entity.Elev_HKCameraToElvManage GetModel(string ip);
        IList<Entity.Elev_HKCameraToElvManage> GetList();
        IList<Entity.Elev_HKCameraToElvManage> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Elev_RoomManage entities; Exists and one GetModel take room number then struct
    /// name, both strings, so reversed arguments compile. Add returns Int32, which is int.
    /// </summary>
    public interface IElev_RoomManage
    {
        List<MELTERIA.Entity.Elev_RoomManage> GetListByPage(Pub_PageVM pageVM, ref int RecordCount);
        bool Exists(String roomNumber, string structName);
        Int32 Add(MELTERIA.Entity.Elev_RoomManage model);
        bool Update(MELTERIA.Entity.Elev_RoomManage model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Elev_RoomManage GetModel(int AutoID);
        MELTERIA.Entity.Elev_RoomManage GetModel(String roomNumber, string structName);
        IList<MELTERIA.Entity.Elev_RoomManage> GetList();
        IList<MELTERIA.Entity.Elev_RoomManage> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Park_AbnormalDeviceNotice entities; Add and AddBatch both return int, and
    /// AddBatch takes a whole list.
    /// </summary>
    public interface IPark_AbnormalDeviceNotice
    {
        int Add(Entity.Park_AbnormalDeviceNotice model);
        int AddBatch(List<Entity.Park_AbnormalDeviceNotice> modelList);
        /// <summary>
        /// Takes the ID as long while Delete and GetModel take int. So a row with ID 3,000,000,000
        /// can have its mail status written here but cannot be fetched or deleted through the int
        /// members.
        /// </summary>
        bool UpdateEmailStatus(long autoID, int status, DateTime emailTime, string statusMsg);
        bool Delete(int AutoId);
        Entity.Park_AbnormalDeviceNotice GetModel(int AutoId);
        IList<Entity.Park_AbnormalDeviceNotice> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Park_CarRegistration entities keyed by integer auto ID, with Exists by plate;
    /// Add and AddHistory take the same entity type and both return int.
    /// </summary>
    public interface IPark_CarRegistration
    {
        bool Exists(string plate);
        int Add(MELTERIA.Entity.Park_CarRegistration model);
        int AddHistory(MELTERIA.Entity.Park_CarRegistration model);
        /// <summary>
        /// Update(null) is ambiguous between this string overload and the entity overload and does
        /// not compile; cast the null to the intended type.
        /// </summary>
        bool Update(string plateNo);
        bool Update(MELTERIA.Entity.Park_CarRegistration model);
        bool Delete(int autoId);
        MELTERIA.Entity.Park_CarRegistration GetModel(int autoId);
        System.Collections.Generic.IList<MELTERIA.Entity.Park_CarRegistration> GetList();
        System.Collections.Generic.IList<MELTERIA.Entity.Park_CarRegistration> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
    }
    /// <summary>
    /// Contract for Park_PersonalizedGreetings entities; AddHistory takes the same entity as Add,
    /// and UpdateHistoryUploadStatus is addressed by plate number alone.
    /// </summary>
    public interface IPark_PersonalizedGreetings
    {
        bool Exists(string plate);
        int Add(MELTERIA.Entity.Park_PersonalizedGreetings model);
        int AddHistory(MELTERIA.Entity.Park_PersonalizedGreetings modelGreetings);
        bool UpdateHistoryUploadStatus(string plateNo);
        bool Update(MELTERIA.Entity.Park_PersonalizedGreetings model);
        bool Delete(int autoId);
        MELTERIA.Entity.Park_PersonalizedGreetings GetModel(int autoId);
        IList<MELTERIA.Entity.Park_PersonalizedGreetings> GetList();
        IList<MELTERIA.Entity.Park_PersonalizedGreetings> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
    }
    /// <summary>
    /// Contract for Pub_AudioCheck entities with a parameterless Exists, and integer auto-ID Delete
    /// and GetModel.
    /// </summary>
    public interface IPub_AudioCheck
    {
        bool Exists();
        int Add(MELTERIA.Entity.Pub_AudioCheck model);
        bool Update(MELTERIA.Entity.Pub_AudioCheck model);
        bool Delete(int AutoId);
        MELTERIA.Entity.Pub_AudioCheck GetModel(int AutoId);
        IList<MELTERIA.Entity.Pub_AudioCheck> GetList();
        IList<MELTERIA.Entity.Pub_AudioCheck> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Same members as IPub_AudioCheck, typed to Pub_AudioCheck2.
    /// </summary>
    public interface IPub_AudioCheck2
    {
        bool Exists();
        int Add(MELTERIA.Entity.Pub_AudioCheck2 model);
        bool Update(MELTERIA.Entity.Pub_AudioCheck2 model);
        bool Delete(int AutoId);
        MELTERIA.Entity.Pub_AudioCheck2 GetModel(int AutoId);
        IList<MELTERIA.Entity.Pub_AudioCheck2> GetList();
        IList<MELTERIA.Entity.Pub_AudioCheck2> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Same standard shape for Pub_AudioController entities.
    /// </summary>
    public interface IPub_AudioController
    {
        bool Exists();
        int Add(MELTERIA.Entity.Pub_AudioController model);
        bool Update(MELTERIA.Entity.Pub_AudioController model);
        bool Delete(int AutoId);
        MELTERIA.Entity.Pub_AudioController GetModel(int AutoId);
        IList<MELTERIA.Entity.Pub_AudioController> GetList();
        IList<MELTERIA.Entity.Pub_AudioController> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Same standard shape for Pub_AudioFile entities; the ID parameter is named AudoId.
    /// </summary>
    public interface IPub_AudioFile
    {
        bool Exists();
        int Add(Entity.Pub_AudioFile model);
        bool Update(Entity.Pub_AudioFile model);
        bool Delete(int AudoId);
        Entity.Pub_AudioFile GetModel(int AudoId);
        IList<Entity.Pub_AudioFile> GetList();
        IList<Entity.Pub_AudioFile> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Same standard shape for Pub_AudioOrder entities.
    /// </summary>
    public interface IPub_AudioOrder
    {
        bool Exists();
        int Add(MELTERIA.Entity.Pub_AudioOrder model);
        bool Update(MELTERIA.Entity.Pub_AudioOrder model);
        bool Delete(int AutoId);
        MELTERIA.Entity.Pub_AudioOrder GetModel(int AutoId);
        IList<MELTERIA.Entity.Pub_AudioOrder> GetList();
        IList<MELTERIA.Entity.Pub_AudioOrder> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Same members as IPub_AudioOrder, typed to Pub_AudioOrder2.
    /// </summary>
    public interface IPub_AudioOrder2
    {
        bool Exists();
        int Add(MELTERIA.Entity.Pub_AudioOrder2 model);
        bool Update(MELTERIA.Entity.Pub_AudioOrder2 model);
        bool Delete(int AutoId);
        MELTERIA.Entity.Pub_AudioOrder2 GetModel(int AutoId);
        IList<MELTERIA.Entity.Pub_AudioOrder2> GetList();
        IList<MELTERIA.Entity.Pub_AudioOrder2> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount);
    }
    /// <summary>
    /// Contract for Pub_AuditCheckPort entities keyed by a check port number string; Add returns
    /// nothing.
    /// </summary>
    public interface IPub_AuditCheckPort
    {
        bool Exists(string CheckPortNo);
        void Add(Entity.Pub_AuditCheckPort model);
        bool Update(Entity.Pub_AuditCheckPort model);
        bool Delete(string CheckPortNo);
        Entity.Pub_AuditCheckPort GetModel(string CheckPortNo);
        IList<Entity.Pub_AuditCheckPort> GetList();
        IList<Entity.Pub_AuditCheckPort> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Standard shape for Pub_AuditMemo entities with a parameterless Exists.
    /// </summary>
    public interface IPub_AuditMemo
    {
        bool Exists();
        int Add(MELTERIA.Entity.Pub_AuditMemo model);
        bool Update(MELTERIA.Entity.Pub_AuditMemo model);
        bool Delete(int AutoId);
        MELTERIA.Entity.Pub_AuditMemo GetModel(int AutoId);
        IList<MELTERIA.Entity.Pub_AuditMemo> GetList();
        IList<MELTERIA.Entity.Pub_AuditMemo> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount);
    }
    /// <summary>
    /// Standard shape for Pub_AuditProcessD entities.
    /// </summary>
    public interface IPub_AuditProcessD
    {
        bool Exists();
        int Add(Entity.Pub_AuditProcessD model);
        bool Update(Entity.Pub_AuditProcessD model);
        bool Delete(int AutoId);
        Entity.Pub_AuditProcessD GetModel(int AutoId);
        IList<Entity.Pub_AuditProcessD> GetList();
        IList<Entity.Pub_AuditProcessD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Standard shape for Pub_AuditProcessM entities, keyed by an int named CheckProcessId.
    /// </summary>
    public interface IPub_AuditProcessM
    {
        bool Exists();
        int Add(MELTERIA.Entity.Pub_AuditProcessM model);
        bool Update(MELTERIA.Entity.Pub_AuditProcessM model);
        bool Delete(int CheckProcessId);
        MELTERIA.Entity.Pub_AuditProcessM GetModel(int CheckProcessId);
        System.Collections.Generic.IList<MELTERIA.Entity.Pub_AuditProcessM> GetList();
        System.Collections.Generic.IList<MELTERIA.Entity.Pub_AuditProcessM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Pub_CardInfo entities keyed by a long auto ID that Add returns. Rows are also
    /// reachable by card ID, card number, number, user number or name, or a device ID string. Most
    /// state changes take the row ID plus an int operator ID.
    /// </summary>
    public interface IPub_CardInfo
    {
        /// <summary>
        /// Duplicate check over card number, card ID, number, card material and auto ID together.
        /// </summary>
        bool Exists(String CardNo, String CardID, String NumNo, int CardMaterial, long AutoID);
        string CaldafenGetMonthCardPlate(string cardNo);
        long Add(MELTERIA.Entity.Pub_CardInfo model);
        bool Update(MELTERIA.Entity.Pub_CardInfo model);
        bool UpdateDownloadCard(string CardNo, string CardID, int CardStatus,int DeviceID,int CardMaterial, string OPType,int OperID);
        bool ClearDownloadCard(int DeviceID);
        bool SetBlackList(string CardID, bool IsFree, int BlackType,int CardMaterial,int OperID);
        /// <summary>
        /// Deleting by ID needs an operator ID, while the string overload deletes by card ID with
        /// none. Delete(5, 1) binds to the long overload through implicit int-to-long conversion.
        /// </summary>
        bool Delete(long AutoID ,int OperID);
        bool Delete(string CardID);
        bool Lose(long AutoID,int OperID);
        bool UnLose(long AutoID, int OperID);
        bool Disable(long AutoID, int OperID);
        bool Enable(long AutoID,int OperID);
        bool LogOut(long AutoID, int OperID);
        /// <summary>
        /// This three-argument LogOut adds a reason string; the two-argument form carries none.
        /// </summary>
        bool LogOut(long autoID, int operID, string clearReason);
        bool Repair(long AutoID, string NewCardID, string NewNumNo, int OperID);
        bool Replacing(long AutoID, string NewCardID, string NewNumNo, int OperID);
        bool ReplacingCP(string oldCP, string newCP, int OperID);
        bool ReplacingToll(string oldCardNo, string newCardID, int status);
        /// <summary>
        /// GetModel(long) and GetModel(string CardID) are told apart by argument type: GetModel(12)
        /// converts the int to long, while GetModel("12") takes the card ID overload.
        /// </summary>
        MELTERIA.Entity.Pub_CardInfo GetModel(long AutoID);
        DataSet GetInitData(int module);
        DataSet GetPubCardInfoAllGetModel(string CardID);
        MELTERIA.Entity.Pub_CardInfo GetModel(string CardID);
        MELTERIA.Entity.Pub_CardInfo GetModelByCardNo(string CardNo);
        MELTERIA.Entity.Pub_CardInfo GetModelByNumNo(String numNo);
        MELTERIA.Entity.Pub_CardInfo GetModelByUserNoOrName(String userName);
        bool IsExistsMonthCard(string licensePlate);
        MELTERIA.Entity.Pub_CardInfo GetOneModelByDev(string ID);
        string GetNextCardNo();
        string GetNextNumNo();
        IList<MELTERIA.Entity.Pub_CardInfo> GetList();
        IList<MELTERIA.Entity.Pub_CardInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        int ChangeCardCodeType(List<int> idList, int codeType);
        /// <summary>
        /// Takes the ID as int, unlike the long ID used elsewhere in this contract, so IDs above
        /// 2,147,483,647 cannot be passed here.
        /// </summary>
        int UpdateMonthlyCardOnlinePay(int autoId, int status);
    }
    /// <summary>
    /// Contract for Pub_CardReader entities. Exists takes PC number, channel and an int ID, while
    /// Delete and GetModel take long IDs or a reader number string. GetModel(null) binds to the
    /// string overload because null cannot convert to long.
    /// </summary>
    public interface IPub_CardReader
    {
        bool Exists(string PCNo,string Channel,int AutoID);
        int Add(MELTERIA.Entity.Pub_CardReader model);
        bool Update(MELTERIA.Entity.Pub_CardReader model);
        bool Delete(string CardReaderNo);
        bool Delete(long AutoID);
        MELTERIA.Entity.Pub_CardReader GetModel(long AutoID);
        MELTERIA.Entity.Pub_CardReader GetModel(string CardReaderNo);
        IList<MELTERIA.Entity.Pub_CardReader> GetList();
        IList<MELTERIA.Entity.Pub_CardReader> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Only two members: DeleteByDeviceID, which returns nothing, and the paged GetList.
    /// </summary>
    public interface IPub_CardRegList
    {
        void DeleteByDeviceID(int DeviceID);
        IList<MELTERIA.Entity.Pub_CardRegList> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Pub_DayTimeSect entities; GetByDayId takes module type then an Int16 day ID,
    /// and Add returns bool.
    /// </summary>
    public interface IPub_DayTimeSect
    {
        Entity.Pub_DayTimeSect GetByDayId(string moduleType, Int16 dayId);
        bool Add(Entity.Pub_DayTimeSect model);
        bool Update(Entity.Pub_DayTimeSect model);
        bool Delete(int AutoID);
        Entity.Pub_DayTimeSect GetModel(int AutoID);
        List<Entity.Pub_DayTimeSect> GetList(string moduleType);
    }
    /// <summary>
    /// Contract for Pub_DynamicQRCode entities keyed by an int code. DeleteExpried takes no
    /// arguments, and GetModelByNumNo looks a code up by number string.
    /// </summary>
    public interface IPub_DynamicQRCode
    {
        bool Add(MELTERIA.Entity.Pub_DynamicQRCode model);
        bool IsExists(int dynamicQRCode);
        bool DeleteExpried();
        bool Delete(int dynamicCode);
        MELTERIA.Entity.Pub_DynamicQRCode GetModel(int dynamicQRCode);
        MELTERIA.Entity.Pub_DynamicQRCode GetModelByNumNo(string numNo);
    }
    /// <summary>
    /// Contract for Pub_ExamineCompany entities keyed by int auto ID; Exists pairs the ID with a
    /// full name.
    /// </summary>
    public interface IPub_ExamineCompany
    {
        bool Exists(int AutoID, string FullName);
        int Add(MELTERIA.Entity.Pub_ExamineCompany model);
        bool Update(MELTERIA.Entity.Pub_ExamineCompany model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_ExamineCompany GetModel(int AutoID);
        IList<MELTERIA.Entity.Pub_ExamineCompany> GetList();
        IList<MELTERIA.Entity.Pub_ExamineCompany> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Pub_ExamineCompanyUser entities; Exists takes ID, company ID and user name, and
    /// GetListVW pages the VW_Pub_ExamineCompanyUser type.
    /// </summary>
    public interface IPub_ExamineCompanyUser
    {
        bool Exists(int AutoID, int CompanyID, string UserName);
        int Add(MELTERIA.Entity.Pub_ExamineCompanyUser model);
        bool Update(MELTERIA.Entity.Pub_ExamineCompanyUser model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_ExamineCompanyUser GetModel(int AutoID);
        IList<MELTERIA.Entity.Pub_ExamineCompanyUser> GetList();
        /// <summary>
        /// Returns a Pub_UptownStruct, not the contract's own entity type, looked up by user name.
        /// </summary>
        MELTERIA.Entity.Pub_UptownStruct GetModelForUserName(string UserName);
        IList<MELTERIA.Entity.Pub_ExamineCompanyUser> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        IList<MELTERIA.Entity.VW_Pub_ExamineCompanyUser> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Pub_ExamineCtrl entities keyed by controller number string; Add returns bool,
    /// and GetMaxControllerNo returns a string.
    /// </summary>
    public interface IPub_ExamineCtrl
    {
        bool Add(MELTERIA.Entity.Pub_ExamineCtrl model);
        bool Update(MELTERIA.Entity.Pub_ExamineCtrl model);
        /// <summary>
        /// controllerNo defaults to null, so IsExistsIP(ip) passes null; the default is compiled
        /// into each caller.
        /// </summary>
        bool IsExistsIP(string ipAddress, string controllerNo = null);
        bool Delete(string controllerNo);
        MELTERIA.Entity.Pub_ExamineCtrl GetModel(string controllerNo);
        /// <summary>
        /// Besides the controller number, a row can be found by a second controller number string
        /// or by serial number.
        /// </summary>
        MELTERIA.Entity.Pub_ExamineCtrl GetModelByPControllerNo(string pControllerNo);
        MELTERIA.Entity.Pub_ExamineCtrl GetModelBySerialNo(string serialNo);
        List<MELTERIA.Entity.Pub_ExamineCtrl> GetListByPage(Pub_PageVM pageVM, ref int recordCount);
        List<MELTERIA.Entity.Pub_ExamineCtrl> GetList(MELTERIA.Entity.Pub_ExamineCtrl condition);
        List<MELTERIA.Entity.Pub_ExamineCtrl> Search(string keyWord);
        string GetMaxControllerNo();
    }
    /// <summary>
    /// Standard shape for Pub_ExamineFile entities keyed by int auto ID.
    /// </summary>
    public interface IPub_ExamineFile
    {
        bool Exists(int AutoID);
        int Add(MELTERIA.Entity.Pub_ExamineFile model);
        bool Update(MELTERIA.Entity.Pub_ExamineFile model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_ExamineFile GetModel(int AutoID);
        IList<MELTERIA.Entity.Pub_ExamineFile> GetList();
        IList<MELTERIA.Entity.Pub_ExamineFile> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Add returns Int64 while GetModel takes an int ID, and there is no Delete.
    /// </summary>
    public interface IPub_ExamineFloorBindCard
    {
        Int64 Add(MELTERIA.Entity.Pub_ExamineFloorBindCard model);
        bool Update(MELTERIA.Entity.Pub_ExamineFloorBindCard model);
        MELTERIA.Entity.Pub_ExamineFloorBindCard GetModel(int AutoID);
        IList<MELTERIA.Entity.Pub_ExamineFloorBindCard> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount);
    }
    /// <summary>
    /// Standard shape for Pub_ExamineGoods entities.
    /// </summary>
    public interface IPub_ExamineGoods
    {
        bool Exists(int AutoID);
        int Add(MELTERIA.Entity.Pub_ExamineGoods model);
        bool Update(MELTERIA.Entity.Pub_ExamineGoods model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_ExamineGoods GetModel(int AutoID);
        IList<MELTERIA.Entity.Pub_ExamineGoods> GetList();
        IList<MELTERIA.Entity.Pub_ExamineGoods> GetList(int PageSize, int PageIndex, string Where, string OrderBy,ref int RecordCount);
    }
    /// <summary>
    /// Standard shape for Pub_ExamineMobile entities.
    /// </summary>
    public interface IPub_ExamineMobile
    {
        bool Exists(int AutoID);
        int Add(MELTERIA.Entity.Pub_ExamineMobile model);
        bool Update(MELTERIA.Entity.Pub_ExamineMobile model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_ExamineMobile GetModel(int AutoID);
        IList<MELTERIA.Entity.Pub_ExamineMobile> GetList();
        IList<MELTERIA.Entity.Pub_ExamineMobile> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount);
    }
    /// <summary>
    /// Paged read only, for Pub_ExamineOperLog.
    /// </summary>
    public interface IPub_ExamineOperLog
    {
        IList<MELTERIA.Entity.Pub_ExamineOperLog> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Pub_ExamineOrder entities keyed by int auto ID; Exists pairs the ID with an
    /// audio number, and GetListVW pages the VW_PubExamineOrder type.
    /// </summary>
    public interface IPub_ExamineOrder
    {
        bool Exists(int AutoID, string AudioNo);
        int Add(MELTERIA.Entity.Pub_ExamineOrder model);
        bool Update(MELTERIA.Entity.Pub_ExamineOrder model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_ExamineOrder GetModel(int AutoID);
        MELTERIA.Entity.Pub_ExamineOrder GetLastModelByExamineUserID(int examineUserID);
        IList<MELTERIA.Entity.Pub_ExamineOrder> GetList();
        IList<MELTERIA.Entity.Pub_ExamineOrder> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        IList<MELTERIA.Entity.VW_PubExamineOrder> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        /// <summary>
        /// Takes a string user ID and a flag named needClearPhoto, and returns an int.
        /// </summary>
        int FaceLogout(string userId, bool needClearPhoto);
    }
    /// <summary>
    /// Standard shape for Pub_ExamineOrderDetail entities.
    /// </summary>
    public interface IPub_ExamineOrderDetail
    {
        bool Exists(int AutoID);
        int Add(MELTERIA.Entity.Pub_ExamineOrderDetail model);
        bool Update(MELTERIA.Entity.Pub_ExamineOrderDetail model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_ExamineOrderDetail GetModel(int AutoID);
        IList<MELTERIA.Entity.Pub_ExamineOrderDetail> GetList();
        IList<MELTERIA.Entity.Pub_ExamineOrderDetail> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount);
    }
    /// <summary>
    /// Standard shape for Pub_ExaminePort entities.
    /// </summary>
    public interface IPub_ExaminePort
    {
        bool Exists(int AutoID);
        int Add(MELTERIA.Entity.Pub_ExaminePort model);
        bool Update(MELTERIA.Entity.Pub_ExaminePort model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_ExaminePort GetModel(int AutoID);
        IList< MELTERIA.Entity.Pub_ExaminePort> GetList();
        IList<MELTERIA.Entity.Pub_ExaminePort> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount);
    }
    /// <summary>
    /// Standard shape for Pub_ExaminePortDeviceRelation, written with fully qualified list types.
    /// </summary>
    public interface IPub_ExaminePortDeviceRelation
    {
        bool Exists(int AutoID);
        int Add(MELTERIA.Entity.Pub_ExaminePortDeviceRelation model);
        bool Update(MELTERIA.Entity.Pub_ExaminePortDeviceRelation model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_ExaminePortDeviceRelation GetModel(int AutoID);
        System.Collections.Generic.IList<MELTERIA.Entity.Pub_ExaminePortDeviceRelation> GetList();
        System.Collections.Generic.IList<MELTERIA.Entity.Pub_ExaminePortDeviceRelation> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Standard shape for Pub_ExamineRightGroup entities.
    /// </summary>
    public interface IPub_ExamineRightGroup
    {
        bool Exists(int AutoID);
        int Add(MELTERIA.Entity.Pub_ExamineRightGroup model);
        bool Update(MELTERIA.Entity.Pub_ExamineRightGroup model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_ExamineRightGroup GetModel(int AutoID);
        IList<MELTERIA.Entity.Pub_ExamineRightGroup> GetList();
        IList<MELTERIA.Entity.Pub_ExamineRightGroup> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Pub_ExamineRole entities; Exists pairs the int ID with a full name.
    /// </summary>
    public interface IPub_ExamineRole
    {
        bool Exists(int AutoID,string FullName);
        int Add(MELTERIA.Entity.Pub_ExamineRole model);
        bool Update(MELTERIA.Entity.Pub_ExamineRole model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_ExamineRole GetModel(int AutoID);
        IList<MELTERIA.Entity.Pub_ExamineRole> GetList();
        IList<MELTERIA.Entity.Pub_ExamineRole> GetList(int PageSize, int PageIndex, string Where, string OrderBy,ref int RecordCount);
    }
    /// <summary>
    /// Standard shape for Pub_ExamineRoleDeviceRelation entities.
    /// </summary>
    public interface IPub_ExamineRoleDeviceRelation
    {
        bool Exists(int AutoID);
        int Add(MELTERIA.Entity.Pub_ExamineRoleDeviceRelation model);
        bool Update(MELTERIA.Entity.Pub_ExamineRoleDeviceRelation model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_ExamineRoleDeviceRelation GetModel(int AutoID);
        System.Collections.Generic.IList<MELTERIA.Entity.Pub_ExamineRoleDeviceRelation> GetList();
        System.Collections.Generic.IList<MELTERIA.Entity.Pub_ExamineRoleDeviceRelation> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Exists takes role ID then operator ID, both int, so a swapped pair still compiles.
    /// </summary>
    public interface IPub_ExamineRoleRelation
    {
        bool Exists(int RoleID, int OperID);
        int Add(MELTERIA.Entity.Pub_ExamineRoleRelation model);
        bool Update(MELTERIA.Entity.Pub_ExamineRoleRelation model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_ExamineRoleRelation GetModel(int AutoID);
        IList<MELTERIA.Entity.Pub_ExamineRoleRelation> GetList();
        IList<MELTERIA.Entity.Pub_ExamineRoleRelation> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Pub_ExamineUser entities keyed by int auto ID; Exists takes ID, identity type
    /// and identity number.
    /// </summary>
    public interface IPub_ExamineUser
    {
        bool Exists(int AutoID, int IdentityType, string IdentityNo);
        /// <summary>
        /// Takes a number string and a DateTime.
        /// </summary>
        bool ExistsByIDPNo(string IDPNo,DateTime dt);
        /// <summary>
        /// Takes an int identity type, then identity number and mobile, both strings, so those two
        /// can be swapped without a compile error.
        /// </summary>
        bool ValidateExamineUser(int identityType, string identityNo, string mobile);
        int Add(MELTERIA.Entity.Pub_ExamineUser model);
        bool Update(MELTERIA.Entity.Pub_ExamineUser model);
        /// <summary>
        /// This Update sets a value named IsEnable for one ID; it is typed int, not bool.
        /// </summary>
        bool Update(int AutoID,int IsEnable);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_ExamineUser GetModel(int AutoID);
        IList<MELTERIA.Entity.Pub_ExamineUser> GetList();
        IList<MELTERIA.Entity.Pub_ExamineUser> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Pub_FCtrlGroup entities; Exists checks a group name, Add returns bool, and
    /// Delete and GetModel take an int autoID.
    /// </summary>
    public interface IPub_FCtrlGroup
    {
        bool Exists(string GroupName);
        bool Add(MELTERIA.Entity.Pub_FCtrlGroup model);
        bool Update(MELTERIA.Entity.Pub_FCtrlGroup model);
        bool Delete(int autoID);
        MELTERIA.Entity.Pub_FCtrlGroup GetModel(int autoID);
        IList<MELTERIA.Entity.Pub_FCtrlGroup> GetList();
    }
    /// <summary>
    /// Contract for Pub_FIORecord entities keyed by long ID, with no single-row Add.
    /// </summary>
    public interface IPub_FIORecord
    {
        MELTERIA.Entity.Pub_FIORecord GetModel(long AutoID);
        /// <summary>
        /// Takes a controller number and a list of times, and returns a list of DateTime values.
        /// </summary>
        List<DateTime> GetExistsDateTime(string controllerNo, List<DateTime> times);
        List<MELTERIA.Entity.Pub_FIORecord> GetListByPage(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        /// <summary>
        /// Export returns a DataTable filtered by a where string. BulkCopyRecord takes a DataTable
        /// and Add takes a list, and both return int.
        /// </summary>
        DataTable GetExportData(string where);
        int BulkCopyRecord(DataTable dt);
        int Add(List<Entity.Pub_FIORecord> list);
    }
    /// <summary>
    /// Contract for Pub_FaceEnroll entities keyed by a UUID string. Rows are also reachable by card
    /// ID, user number, ID card and user name, and the contract has many grant and download
    /// queries.
    /// </summary>
    public interface IPub_FaceEnroll
    {
        bool Exists(string UUID);
        Entity.Pub_FaceEnroll GetModelByCardId(string cardId);
        bool Add(Entity.Pub_FaceEnroll model);
        /// <summary>
        /// Takes face rows as a DataTable, grant data as an entity list and user rows as another
        /// DataTable in one call, and returns bool.
        /// </summary>
        bool BulkCopyFace(DataTable faceEnrollData, List<Entity.Pub_FaceEnroll> faceGrantData, DataTable hrUserData);
        bool Update(Entity.Pub_FaceEnroll model);
        bool Delete(List<string> ids);
        bool ExamineLogout(List<string> ids);
        Entity.Pub_FaceEnroll GetModel(string uuid);
        Entity.Pub_FaceEnroll GetModelByUserNo(string userNo);
        Entity.Pub_FaceEnroll GetModelByIDCard(string idCard);
        int GetFaceCount();
        List<Entity.Pub_FaceEnroll> GetListByPage(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        /// <summary>
        /// The three-argument form adds returnFaceImgData; both overloads return
        /// Acss_FaceEnrollVCDto lists.
        /// </summary>
        List<Acss_FaceEnrollVCDto> GetListByControllerNos(List<string> controllerNos, string moduleType, bool returnFaceImgData);
        List<Acss_FaceEnrollVCDto> GetListByControllerNos(List<string> controllerNos, string moduleType);
        List<Entity.Acss_FaceEnrollVCDto> GetList();
        /// <summary>
        /// Three GetAllGrantList overloads start with moduleType: (string, string uuid), (string,
        /// bool) and (string). GetAllGrantList(type, null) binds to the uuid overload because null
        /// cannot convert to bool.
        /// </summary>
        List<Entity.Pub_FaceEnroll> GetAllGrantList(string moduleType, string uuid);
        List<Entity.Pub_FaceEnroll> GetAllGrantListByuuid(string moduleType, string uuid);
        List<Entity.Pub_FaceEnroll> GetAllGrantList(string moduleType, bool returnFaceImgData);
        List<Entity.Pub_FaceEnroll> GetAllGrantList(string moduleType);
        int GetFaceEnrollCount(string controllerNo, string moduleType);
        /// <summary>
        /// Takes controller numbers, module type, and a begin and an end row index, both int.
        /// </summary>
        List<Entity.Pub_FaceEnroll> GetFaceEnrollList(List<string> controllerNos, string moduleType, int beginRowIndex, int endRowIndex);
        List<string> GetAllFaceUUIDList();
        String GetMaxHrUserNo();
        /// <summary>
        /// This download status write returns nothing, as do DeleteStatusByUUID and UpdateFaceAdd.
        /// </summary>
        void UpdateDownLoadFStatus(string uuid, string controllerNo, int downLoadStatus);
        void DeleteStatusByUUID(string uuid);
        void UpdateFaceAdd(List<Entity.Pub_FaceEnroll> faceEnroll);
        List<string> GetUnDownloadControllerList(List<string> controllerNoList, bool existsAllGrants);
        /// <summary>
        /// Returns Pub_FaceAdd entries for one controller number.
        /// </summary>
        List<Pub_FaceAdd> GeFaceAddByCtrlNo(string ctrlNo);
        string GetFstNameByUserNo(string userNo);
        int ExistsNameCount(string userName);
        bool ExistsCardNo(string cardNo);
        bool ExistsCardID(string cardID, string uuID);
        Entity.Pub_FaceEnroll GetModelByUserName(string userName);
        bool EnableStudentAttendanceTotal(string userNo);
    }
    /// <summary>
    /// Contract for Pub_FingerCtrl entities keyed by controller number string; Add returns bool.
    /// </summary>
    public interface IPub_FingerCtrl
    {
        bool Add(MELTERIA.Entity.Pub_FingerCtrl model);
        bool Update(MELTERIA.Entity.Pub_FingerCtrl model);
        /// <summary>
        /// IsExistsIP and IsExistsSN both default controllerNo to null, so a two-argument call
        /// passes null; defaults are compiled into each caller.
        /// </summary>
        bool IsExistsIP(string ipAddress, string moduleType, string controllerNo = null);
        bool IsExistsSN(string sn, string moduleType, string controllerNo = null);
        bool UpdateLDFingerDateTime(string controllerNo);
        bool Delete(string ControllerNo);
        MELTERIA.Entity.Pub_FingerCtrl GetModel(string ControllerNo);
        List<MELTERIA.Entity.Pub_FingerCtrl> GetByGrantID(int grantID);
        List<MELTERIA.Entity.Pub_FingerCtrlGrantStatus> GetVCGrantStatus(int grantId, string moduleType);
        /// <summary>
        /// Looks a controller up by int machine number within a module type.
        /// </summary>
        MELTERIA.Entity.Pub_FingerCtrl GetModelByMachineNo(int machineNo, string moduleType);
        List<MELTERIA.Entity.Pub_FingerCtrl> GetAll();
        string GetMaxControllerNo(string moduleType);
        string GetControllerNoByIp(string ip);
        MELTERIA.Entity.Pub_FingerCtrl GetControllerByIP(string ip);
        List<string> GetEnrollNoByCtrl(string controller);
        List<MELTERIA.Entity.Pub_FingerCtrl> GetListByPage(MELTERIA.Entity.Pub_PageVM pageVM, ref int RecordCount);
        List<MELTERIA.Entity.Pub_FingerCtrl> Search(string keyWord, string moduleType);
        List<MELTERIA.Entity.Pub_FingerCtrl> GetList(List<string> controllerNos, string moduleType);
        List<MELTERIA.Entity.Pub_FingerCtrl> GetListWithGroupTime(List<string> controllerNos, string moduleType);
        /// <summary>
        /// downloadAllData is the only parameter beyond the controller list and module type.
        /// </summary>
        List<MELTERIA.Entity.Pub_FingerCtrl> GetListWithFingerEnroll(List<string> controllerNos, string moduleType, bool downloadAllData);
    }
    /// <summary>
    /// Contract for Pub_FingerEnroll entities. Exists takes a user number, Delete takes a list of
    /// IDs, and DeleteData removes one finger by user number and int finger ID.
    /// </summary>
    public interface IPub_FingerEnroll
    {
        bool Exists(string userNo);
        Entity.Pub_FingerEnroll GetModelByCardId(string cardId);
        bool Add(Entity.Pub_FingerEnroll model);
        bool SetEnrollAllCtrl(string enrollNo, string where);
        bool Update(Entity.Pub_FingerEnroll model);
        bool Delete(List<string> ids);
        bool DeleteData(string userNo, int fingerId);
        /// <summary>
        /// Takes enroll number then controller number, both strings, then an int status, and
        /// returns nothing.
        /// </summary>
        void UpdateDownLoadStatus(string enrollNo, string controllerNo, int downLoadStatus);
        Entity.Pub_FingerEnroll GetPreModel(string userNo);
        List<Entity.Pub_FingerEnroll> GetList();
        List<string> GetAcssCardsByUserNo(string userNo);
        List<string> GetUnDownloadControllerList(List<string> ctrlNos, bool existsAllGrants);
        string GetCardId(string enrollNo);
        List<Pub_FingerData> GetFingerDataList(List<string> controllerNos, string moduleType);
        List<Entity.Pub_FingerEnroll> GetListWithAllGrant(string moduleType);
        string GetMaxEnrollNo();
        List<Entity.Pub_FingerEnroll> GetListByPage(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        int GetUnDownCtrlNum(string enrollNo);
        int GetUploadStatus(string enrollNo);
    }
    /// <summary>
    /// Contract for Pub_FingerGrantM entities keyed by int auto ID; Exists takes grant name, module
    /// type and ID, with the two strings in that order.
    /// </summary>
    public interface IPub_FingerGrantM
    {
        bool Exists(string GrantName,string ModuleType,int AutoID);
        bool IsUsed(int grantId);
        int Add(MELTERIA.Entity.Pub_FingerGrantM model);
        bool Update(MELTERIA.Entity.Pub_FingerGrantM model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_FingerGrantM GetModel(int AutoID);
        MELTERIA.Entity.Pub_FingerGrantM GetModelByGrantName(string grantName,string moduleType);
        /// <summary>
        /// Paged by a Pub_PageVM with a ref count, returning List rather than IList.
        /// </summary>
        System.Collections.Generic.List<MELTERIA.Entity.Pub_FingerGrantM> GetListByPage(MELTERIA.Entity.Pub_PageVM pageVM, ref int RecordCount);
        System.Collections.Generic.List<MELTERIA.Entity.Pub_FingerGrantM> GetAll();
        System.Collections.Generic.List<MELTERIA.Entity.Pub_FingerGrantM> GetGrantList(string moduleType);
    }
    /// <summary>
    /// Contract for Pub_Foregift entities with no single-column key. Exists, Delete and GetModel
    /// each take the same ten values in the same order, card number through card ID, and Add
    /// returns nothing.
    /// </summary>
    public interface IPub_Foregift
    {
        bool Exists(string CardNo,DateTime PayDateTime,int TollOperID,decimal Foregift,DateTime RefundDateTime,int BackOperID,decimal RefundAmount,int CurrencyID,string Remark,string CardID);
        void Add(Entity.Pub_Foregift model);
        bool Update(Entity.Pub_Foregift model);
        bool Delete(string CardNo,DateTime PayDateTime,int TollOperID,decimal Foregift,DateTime RefundDateTime,int BackOperID,decimal RefundAmount,int CurrencyID,string Remark,string CardID);
        Entity.Pub_Foregift GetModel(string CardNo,DateTime PayDateTime,int TollOperID,decimal Foregift,DateTime RefundDateTime,int BackOperID,decimal RefundAmount,int CurrencyID,string Remark,string CardID);
        IList<Entity.Pub_Foregift> GetList();
        IList<Entity.Pub_Foregift> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Pub_GroupTimeSect entities. GetByDayId here takes a short group ID before the
    /// module type, the reverse of IPub_DayTimeSect.GetByDayId, though the differing types make a
    /// swap a compile error.
    /// </summary>
    public interface IPub_GroupTimeSect
    {
        Entity.Pub_GroupTimeSect GetByDayId(short groupId, string moduleType);
        bool IsExistsAcssTimeSectM(int groupId);
        bool Add(Entity.Pub_GroupTimeSect model);
        bool Update(Entity.Pub_GroupTimeSect model);
        bool Delete(int AutoID);
        Entity.Pub_GroupTimeSect GetModel(int AutoID);
        List<Entity.Pub_GroupTimeSect> GetList(string moduleType);
        /// <summary>
        /// Returns Pub_GroupTimeUserGrant entries for a list of controller numbers and a module
        /// type.
        /// </summary>
        List<Pub_GroupTimeUserGrant> GetGroupTimeUsers(List<string> controllerNos,string moduleType);
    }
    /// <summary>
    /// Contract for Pub_HR_Attendance entities keyed by user number string. Add returns bool,
    /// ClearIn takes an int operator ID, and GetStudentAttendanceTotal returns a
    /// StudentAttendanceTotalInfo.
    /// </summary>
    public interface IPub_HR_Attendance
    {
        bool Add(MELTERIA.Entity.Pub_HR_Attendance model);
        bool Update(MELTERIA.Entity.Pub_HR_Attendance model);
        bool ClearIn(int operId);
        bool Exists(string userNo);
        bool Delete(string userNo);
        MELTERIA.Entity.Pub_HR_Attendance GetModel(string userNo);
        List<MELTERIA.Entity.Pub_HR_Attendance> GetListByPage(Pub_PageVM pageVM, ref int recordCount);
        List<MELTERIA.Entity.Pub_HR_Attendance> GetList(MELTERIA.Entity.Pub_HR_Attendance condition);
        List<MELTERIA.Entity.Pub_HR_Attendance> Search(string keyWord);
        StudentAttendanceTotalInfo GetStudentAttendanceTotal();
    }
    /// <summary>
    /// Contract for Pub_HR_Leave entities. Exists and Validate take a user number, Delete takes an
    /// int ID, and GetModel has int and string overloads.
    /// </summary>
    public interface IPub_HR_Leave
    {
        bool Add(MELTERIA.Entity.Pub_HR_Leave model);
        bool Update(MELTERIA.Entity.Pub_HR_Leave model);
        bool Exists(string userNo);
        bool Delete(int autoId);
        MELTERIA.Entity.Pub_HR_Leave GetModel(int autoId);
        MELTERIA.Entity.Pub_HR_Leave GetModel(string userNo);
        List<MELTERIA.Entity.Pub_HR_Leave> GetListByPage(MELTERIA.Entity.Pub_PageVM pageVM, ref int recordCount);
        List<MELTERIA.Entity.Pub_HR_Leave> GetList(MELTERIA.Entity.Pub_HR_Leave condition);
        /// <summary>
        /// The bool? argument has three states, true, false and null, and passing null is distinct
        /// from passing false.
        /// </summary>
        List<MELTERIA.Entity.Pub_HR_Leave> Search(string keyWord,bool? enableStudentAttendanceTotal);
        bool Validate(string userNo);
    }
    /// <summary>
    /// Contract whose methods use the Pub_LampDeviceInfo type, keyed by an int lampDeviceID and
    /// also found by a device value string; Boolean is bool.
    /// </summary>
    public interface IPub_LampDevice
    {
        int Add(Pub_LampDeviceInfo model);
        Boolean Update(Pub_LampDeviceInfo model);
        Boolean Delete(int lampDeviceID);
        Pub_LampDeviceInfo GetModel(int lampDeviceID);
        Pub_LampDeviceInfo GetModelByDeviceValue(string deviceValue);
        IList<Pub_LampDeviceInfo> GetList();
        IList<Pub_LampDeviceInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Pub_MonDeviceDynamicState entities keyed by int auto ID; GetListVM pages the
    /// VW_MonDeviceDynamicState type with the same arguments.
    /// </summary>
    public interface IPub_MonDeviceDynamicState
    {
        bool Exists(int AutoID);
        int Add(MELTERIA.Entity.Pub_MonDeviceDynamicState model);
        bool Update(MELTERIA.Entity.Pub_MonDeviceDynamicState model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_MonDeviceDynamicState GetModel(int AutoID);
        IList<MELTERIA.Entity.Pub_MonDeviceDynamicState> GetList();
        IList<MELTERIA.Entity.Pub_MonDeviceDynamicState> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        IList<VW_MonDeviceDynamicState> GetListVM(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Standard shape for Pub_MonDeviceDynamicStateRecord entities with a parameterless Exists.
    /// </summary>
    public interface IPub_MonDeviceDynamicStateRecord
    {
        bool Exists();
        int Add(MELTERIA.Entity.Pub_MonDeviceDynamicStateRecord model);
        bool Update(MELTERIA.Entity.Pub_MonDeviceDynamicStateRecord model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_MonDeviceDynamicStateRecord GetModel(int AutoID);
        IList<MELTERIA.Entity.Pub_MonDeviceDynamicStateRecord> GetList();
        IList<MELTERIA.Entity.Pub_MonDeviceDynamicStateRecord> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount);
    }
    /// <summary>
    /// Contract for Pub_MonDeviceInfo entities; GetListVM pages the VW_MonDeviceInfo type.
    /// </summary>
    public interface IPub_MonDeviceInfo
    {
        bool Exists(int AutoID);
        int Add(Entity.Pub_MonDeviceInfo model);
        bool Update(Entity.Pub_MonDeviceInfo model);
        bool Delete(int AutoID);
        Entity.Pub_MonDeviceInfo GetModel(int AutoID);
        IList<Entity.Pub_MonDeviceInfo> GetList();
        IList<Entity.Pub_MonDeviceInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        IList<Entity.VW_MonDeviceInfo> GetListVM(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    public interface IPub_MonDeviceStateInfo
    {
        /// <summary>
        /// Exists takes state ID, state name, type ID and auto ID; type ID and auto ID are adjacent
        /// ints, so swapping them still compiles.
        /// </summary>
        bool Exists(int StateID, string StateName, int TypeID, int AutoID);
        int Add(MELTERIA.Entity.Pub_MonDeviceStateInfo model);
        bool Update(MELTERIA.Entity.Pub_MonDeviceStateInfo model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_MonDeviceStateInfo GetModel(int AutoID);
        IList<MELTERIA.Entity.Pub_MonDeviceStateInfo> GetList();
        IList<MELTERIA.Entity.Pub_MonDeviceStateInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    public interface IPub_MonDeviceStructInfo
    {
        /// <summary>
        /// Exists takes an alias, then four ints (CID, AutoID, SiteID and PID) whose order the
        /// compiler cannot check.
        /// </summary>
        bool Exists(string Alias,int CID,int AutoID,int SiteID,int PID);
        int Add(MELTERIA.Entity.Pub_MonDeviceStructInfo model);
        bool Update(MELTERIA.Entity.Pub_MonDeviceStructInfo model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_MonDeviceStructInfo GetModel(int AutoID);
        IList< MELTERIA.Entity.Pub_MonDeviceStructInfo> GetList();
        IList<MELTERIA.Entity.Pub_MonDeviceStructInfo> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount);
    }
    /// <summary>
    /// Contract for Pub_MonDeviceTypeInfo entities; Exists takes type name, type ID and auto ID.
    /// </summary>
    public interface IPub_MonDeviceTypeInfo
    {
        bool Exists(string TypeName, int TypeID, int AutoID);
        int Add(MELTERIA.Entity.Pub_MonDeviceTypeInfo model);
        bool Update(MELTERIA.Entity.Pub_MonDeviceTypeInfo model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_MonDeviceTypeInfo GetModel(int AutoID);
        IList<MELTERIA.Entity.Pub_MonDeviceTypeInfo> GetList();
        IList<MELTERIA.Entity.Pub_MonDeviceTypeInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Pub_MonMapInfo entities; Exists takes map name, device struct ID and auto ID,
    /// and Add returns Int32.
    /// </summary>
    public interface IPub_MonMapInfo
    {
        bool Exists(string MapName, int DeviceStructID, int AutoID);
        Int32 Add(MELTERIA.Entity.Pub_MonMapInfo model);
        bool Update(MELTERIA.Entity.Pub_MonMapInfo model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_MonMapInfo GetModel(int AutoID);
        IList<MELTERIA.Entity.Pub_MonMapInfo> GetList();
        IList<MELTERIA.Entity.Pub_MonMapInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Pub_Node entities; Exists takes node number, address, module ID and auto ID.
    /// </summary>
    public interface IPub_Node
    {
        bool Exists(string NodeNo, int Address, int ModuleID, int AutoID);
        int Add(Entity.Pub_Node model);
        bool Update(Entity.Pub_Node model);
        bool Delete(int AutoID);
        Entity.Pub_Node GetModel(int AutoID);
        IList<Entity.Pub_Node> GetList();
        IList<Entity.Pub_Node> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Pub_Operator entities keyed by int operator ID, with Exists by operator number
    /// and a GetCompanyIdStr that returns a string.
    /// </summary>
    public interface IPub_Operator
    {
        Boolean Exists(string OperNo);
        int Add(MELTERIA.Entity.Pub_Operator model);
        Boolean Update(MELTERIA.Entity.Pub_Operator model);
        Boolean Delete(int OperID);
        MELTERIA.Entity.Pub_Operator GetModel(int OperID);
        IList<MELTERIA.Entity.Pub_Operator> GetList();
        IList<MELTERIA.Entity.Pub_Operator> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        string GetCompanyIdStr();
    }
    /// <summary>
    /// Contract for Pub_PCSet entities keyed by long auto ID or PC number string; Add returns long.
    /// </summary>
    public interface IPub_PCSet
    {
        /// <summary>
        /// AutoID defaults to 0, so Exists(no, host, ip) passes 0 for it.
        /// </summary>
        bool Exists(string PCNo, string HostName, string IPAddress, int AutoID = 0);
        MELTERIA.Entity.Pub_PCSet GetModel(string PCNo);
        long Add(MELTERIA.Entity.Pub_PCSet model);
        bool Update(MELTERIA.Entity.Pub_PCSet model);
        bool Delete(long AutoID);
        /// <summary>
        /// Delete(null) and GetModel(null) bind to the string overloads because null cannot convert
        /// to long.
        /// </summary>
        bool Delete(string PCNo);
        MELTERIA.Entity.Pub_PCSet GetModel(long AutoID);
        IList<MELTERIA.Entity.Pub_PCSet> GetList();
        IList<MELTERIA.Entity.Pub_PCSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Pub_ProtocolTransferD entities in which Exists, Delete and GetModel take no
    /// arguments, so none of them names a row; Add returns nothing.
    /// </summary>
    public interface IPub_ProtocolTransferD
    {
        Boolean Exists();
        void Add(MELTERIA.Entity.Pub_ProtocolTransferD model);
        Boolean Update(MELTERIA.Entity.Pub_ProtocolTransferD model);
        Boolean Delete();
        MELTERIA.Entity.Pub_ProtocolTransferD GetModel();
        IList<MELTERIA.Entity.Pub_ProtocolTransferD> GetList();
        IList<MELTERIA.Entity.Pub_ProtocolTransferD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Standard shape for Pub_ReportFilter entities with a parameterless Exists.
    /// </summary>
    public interface IPub_ReportFilter
    {
        bool Exists();
        int Add(MELTERIA.Entity.Pub_ReportFilter model);
        bool Update(MELTERIA.Entity.Pub_ReportFilter model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_ReportFilter GetModel(int AutoID);
        System.Collections.Generic.IList<MELTERIA.Entity.Pub_ReportFilter> GetList();
        System.Collections.Generic.IList<MELTERIA.Entity.Pub_ReportFilter> GetList(int PageSize,int PageIndex,string Where, string OrderBy,ref int RecordCount);
    }
    /// <summary>
    /// Contract for Pub_ShakeCard entities keyed by long auto ID throughout; Add returns that ID.
    /// </summary>
    public interface IPub_ShakeCard
    {
        long Add(MELTERIA.Entity.Pub_ShakeCard model);
        bool Update(MELTERIA.Entity.Pub_ShakeCard model);
        bool Delete(long AutoID);
        MELTERIA.Entity.Pub_ShakeCard GetModel(long AutoID);
        IList<MELTERIA.Entity.Pub_ShakeCard> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Pub_Site entities keyed by int site ID; Exists(name) passes SiteID 0 through
    /// the optional default.
    /// </summary>
    public interface IPub_Site
    {
        bool Exists(string SiteName,int SiteID=0);
        int Add(MELTERIA.Entity.Pub_Site model);
        bool Update(MELTERIA.Entity.Pub_Site model);
        bool Delete(int SiteID);
        MELTERIA.Entity.Pub_Site GetModel(int SiteID);
        System.Collections.Generic.IList<MELTERIA.Entity.Pub_Site> GetList();
        System.Collections.Generic.IList<MELTERIA.Entity.Pub_Site> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Pub_TemperatureCtrl entities keyed by controller number string; moduleType is
    /// an int here, and Add returns bool.
    /// </summary>
    public interface IPub_TemperatureCtrl
    {
        bool Add(MELTERIA.Entity.Pub_TemperatureCtrl model);
        bool Update(MELTERIA.Entity.Pub_TemperatureCtrl model);
        bool IsExistsIP(string ipAddress, int moduleType, string controllerNo = null);
        bool Delete(string controllerNo);
        MELTERIA.Entity.Pub_TemperatureCtrl GetModel(string controllerNo);
        /// <summary>
        /// Looks up by a second controller number string and an int ioFlag.
        /// </summary>
        MELTERIA.Entity.Pub_TemperatureCtrl GetModelByPControllerNo(string pControllerNo, int ioFlag);
        MELTERIA.Entity.Pub_TemperatureCtrl GetModelBySerialNo(string serialNo);
        /// <summary>
        /// The serial-number lookup has a one-argument form and one that adds the int module type.
        /// </summary>
        MELTERIA.Entity.Pub_TemperatureCtrl GetModelBySerialNo(string serialNo, int moduleType);
        List<MELTERIA.Entity.Pub_TemperatureCtrl> GetListByPage(MELTERIA.Entity.Pub_PageVM pageVM, ref int recordCount);
        List<MELTERIA.Entity.Pub_TemperatureCtrl> GetList(MELTERIA.Entity.Pub_TemperatureCtrl condition);
        List<MELTERIA.Entity.Pub_TemperatureCtrl> Search(string keyWord, int moduleType);
        string GetMaxControllerNo(int moduleType);
    }
    /// <summary>
    /// Writes single log entries and removes entries by a DateTime cutoff through DeleteBefore,
    /// which returns an int.
    /// </summary>
    public interface IPub_TemperatureLog
    {
        int Add(MELTERIA.Entity.Pub_TemperatureLog model);
        int DeleteBefore(DateTime date);
    }
    /// <summary>
    /// Insert-only contract for Pub_Upload entities.
    /// </summary>
    public interface IPub_Upload
    {
        int Add(MELTERIA.Entity.Pub_Upload model);
    }
    /// <summary>
    /// Contract for Pub_UploadSync entities; Delete and GetModel take long IDs, while Add returns
    /// int.
    /// </summary>
    public interface IPub_UploadSync
    {
        int Add(MELTERIA.Entity.Pub_UploadSync model);
        bool Update(MELTERIA.Entity.Pub_UploadSync model);
        bool Delete(long AutoId);
        MELTERIA.Entity.Pub_UploadSync GetModel(long AutoId);
        IList<MELTERIA.Entity.Pub_UploadSync> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount);
    }
    /// <summary>
    /// Same shape as IPub_UploadSync, for Pub_UploadSync_History.
    /// </summary>
    public interface IPub_UploadSync_History
    {
        int Add(MELTERIA.Entity.Pub_UploadSync_History model);
        bool Update(MELTERIA.Entity.Pub_UploadSync_History model);
        bool Delete(long AutoId);
        MELTERIA.Entity.Pub_UploadSync_History GetModel(long AutoId);
        IList<MELTERIA.Entity.Pub_UploadSync_History> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Same shape for Pub_UploadSync_Sub, with GetModel declared before Delete.
    /// </summary>
    public interface IPub_UploadSync_Sub
    {
        int Add(MELTERIA.Entity.Pub_UploadSync_Sub model);
        bool Update(MELTERIA.Entity.Pub_UploadSync_Sub model);
        MELTERIA.Entity.Pub_UploadSync_Sub GetModel(long AutoID);
        bool Delete(long AutoID);
        IList<MELTERIA.Entity.Pub_UploadSync_Sub> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Same shape for Pub_UploadSync_Sub_History.
    /// </summary>
    public interface IPub_UploadSync_Sub_History
    {
        int Add(Entity.Pub_UploadSync_Sub_History model);
        bool Update(Entity.Pub_UploadSync_Sub_History model);
        Entity.Pub_UploadSync_Sub_History GetModel(long AutoID);
        bool Delete(long AutoID);
        IList<Entity.Pub_UploadSync_Sub_History> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Pub_UptownStructImport entities keyed by long ID; SaveImportListToUptownStruct
    /// takes no arguments and returns an int.
    /// </summary>
    public interface IPub_UptownStructImport
    {
        int Add(MELTERIA.Entity.Pub_UptownStructImport model);
        int SaveImportListToUptownStruct();
        bool Update(MELTERIA.Entity.Pub_UptownStructImport model);
        bool Delete(long AutoId);
        MELTERIA.Entity.Pub_UptownStructImport GetModel(long AutoId);
        IList<MELTERIA.Entity.Pub_UptownStructImport> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        IList<MELTERIA.Entity.Pub_UptownStructImport> GetList();
    }
    /// <summary>
    /// Same shape as IPub_FCtrlGroup, for Pub_VCtrlGroup.
    /// </summary>
    public interface IPub_VCtrlGroup
    {
        bool Exists(string GroupName);
        bool Add(MELTERIA.Entity.Pub_VCtrlGroup model);
        bool Update(MELTERIA.Entity.Pub_VCtrlGroup model);
        bool Delete(int autoID);
        MELTERIA.Entity.Pub_VCtrlGroup GetModel(int autoID);
        IList<MELTERIA.Entity.Pub_VCtrlGroup> GetList();
    }
    /// <summary>
    /// Contract for Pub_VGrantM entities keyed by int auto ID; Exists takes grant name, module type
    /// and ID, and IsUsed takes a grant ID.
    /// </summary>
    public interface IPub_VGrantM
    {
        bool Exists(string GrantName, string ModuleType, int AutoID);
        bool IsUsed(int grantId);
        int Add(MELTERIA.Entity.Pub_VGrantM model);
        bool Update(MELTERIA.Entity.Pub_VGrantM model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Pub_VGrantM GetModel(int AutoID);
        /// <summary>
        /// Takes an int grant ID and a controller number.
        /// </summary>
        MELTERIA.Entity.Pub_VGrantM GetModelByControllerNo(int grantID, string controllerNo);
        MELTERIA.Entity.Pub_VGrantM GetModelByGrantName(string grantName,string moduleType);
        List<MELTERIA.Entity.Pub_VGrantM> GetListByPage(Pub_PageVM pageVM, ref int RecordCount);
        List<MELTERIA.Entity.Pub_VGrantM> GetAll();
        List<MELTERIA.Entity.Pub_VGrantM> GetGrantList(string moduleType);
    }
    /// <summary>
    /// Contract for Pub_VIORecord entities keyed by long auto ID, which Add returns; DeleteList
    /// takes all IDs in one string.
    /// </summary>
    public interface IPub_VIORecord
    {
        bool Exists(long AutoID);
        long Add(MELTERIA.Entity.Pub_VIORecord model);
        bool Update(MELTERIA.Entity.Pub_VIORecord model);
        bool Delete(long AutoID);
        bool DeleteList(string AutoIDlist);
        MELTERIA.Entity.Pub_VIORecord GetModel(long AutoID);
        List<MELTERIA.Entity.Pub_VIORecord> GetListByPage(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        /// <summary>
        /// Export takes where text and module type and returns a DataTable; GetRecordTemporaryId
        /// returns a long.
        /// </summary>
        System.Data.DataTable GetExportData(string where, string moduleType);
        int BulkCopyRecord(DataTable dt);
        long GetRecordTemporaryId();
        /// <summary>
        /// The two ExistRecordRecently overloads differ by a controller number string placed
        /// between the UUID and the DateTime.
        /// </summary>
        bool ExistRecordRecently(string uuid, DateTime dtCompareDateTime);
        bool ExistRecordRecently(string uuid, string controllerNo, DateTime dtCompareDateTime);
    }
    /// <summary>
    /// Contract for Pub_VideoCtrl entities keyed by controller number string; Add returns bool.
    /// </summary>
    public interface IPub_VideoCtrl
    {
        bool Add(MELTERIA.Entity.Pub_VideoCtrl model);
        bool Update(MELTERIA.Entity.Pub_VideoCtrl model);
        /// <summary>
        /// controllerNo defaults to null; the default is compiled into each caller.
        /// </summary>
        bool IsExistsIP(string ipAddress, string moduleType, string controllerNo = null);
        bool UpdateLRFaceDateTime(string controllerNo);
        bool UpdateLRIORecordDateTime(string controllerNo);
        bool UpdateLDFaceDateTime(string controllerNo);
        bool UpdateAutoUserSync(string controllerNo, bool isUserSync);
        bool UpdateSetQRCodeDate(string serialNo, DateTime setQRCodeDate);
        bool ClearEnrollStatus(string moduleType);
        bool Delete(string ControllerNo);
        MELTERIA.Entity.Pub_VideoCtrl GetModel(string ControllerNo);
        /// <summary>
        /// GetModelBySerialNo has one- and two-string forms. GetEnrollCtrl and GetAll each have a
        /// module-type form and a no-argument form.
        /// </summary>
        MELTERIA.Entity.Pub_VideoCtrl GetModelBySerialNo(string serialNo);
        MELTERIA.Entity.Pub_VideoCtrl GetModelByFullName(string fullName);
        MELTERIA.Entity.Pub_VideoCtrl GetEnrollCtrl(string moduleType);
        MELTERIA.Entity.Pub_VideoCtrl GetModelBySerialNo(string serialNo, string moduleType);
        List<MELTERIA.Entity.Pub_VideoCtrl> GetAll(string moduleType);
        List<MELTERIA.Entity.Pub_VideoCtrl> GetAll();
        List<MELTERIA.Entity.Pub_VideoCtrl> GetListByCondition(ConditionPubVideoCtrl condition);
        /// <summary>
        /// Takes an int grant ID, a module type string and an int elevator grant ID.
        /// </summary>
        List<Acss_VideoCtrlGrantStatus> GetVCGrantStatus(int grantId, string moduleType, int elevGrantId);
        List<MELTERIA.Entity.Pub_VideoCtrl> GetByGrantID(int grantID);
        string GetMaxControllerNo(string moduleType);
        List<MELTERIA.Entity.Pub_VideoCtrl> GetListByPage(Pub_PageVM pageVM, ref int RecordCount);
        List<MELTERIA.Entity.Pub_VideoCtrl> Search(string keyWord, string moduleType);
        List<MELTERIA.Entity.Pub_VideoCtrl> GetList(List<string> controllerNos);
        List<MELTERIA.Entity.Pub_VideoCtrl> GetList();
        List<MELTERIA.Entity.Pub_VideoCtrl> GetListByModuleType(string moduleType);
        List<MELTERIA.Entity.Park_VideoCtrl> GetParkVCtrl();
        MELTERIA.Entity.Pub_VideoCtrl GetEnrollCtrl();
        /// <summary>
        /// Takes device number, description and a DateTime, and returns bool.
        /// </summary>
        bool AddMonNotice(string devNo, string description, DateTime cDateTime);
    }
    /// <summary>
    /// Contract for Sys_InfoSet entities keyed by long auto ID. Exists takes system type, item name
    /// and item value, three strings whose order the compiler cannot check, and AutoID defaults to
    /// 0.
    /// </summary>
    public interface ISys_InfoSet
    {
        IList<Pub_SysTableStruct> GetSysTableStruct(string TableName);
        bool Exists(string SysType, string ItemName, string ItemValue, int AutoID = 0);
        long Add(MELTERIA.Entity.Sys_InfoSet model);
        bool Update(MELTERIA.Entity.Sys_InfoSet model);
        /// <summary>
        /// The three Update overloads take Sys_InfoSet, SysInfoSetBySysType and Acss_SysParam;
        /// Update(null) is ambiguous and does not compile without a cast.
        /// </summary>
        bool Update(SysInfoSetBySysType model);
        /// <summary>
        /// UpdateToll takes two strings; UpdateChargeReport takes a single bool.
        /// </summary>
        bool UpdateToll(string CSector, string TollPsw);
        bool UpdateChargeReport(bool parkChargeSeparateDisplay);
        bool Update(Acss_SysParam model);
        bool Delete(long AutoID);
        MELTERIA.Entity.Sys_InfoSet GetModel(long AutoID);
        IList<MELTERIA.Entity.Sys_InfoSet> GetList();
        IList<MELTERIA.Entity.Sys_InfoSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Contract for Sys_TypeList entities keyed by long auto ID; Exists takes a language ID, system
    /// type, item ID and item name.
    /// </summary>
    public interface ISys_TypeList
    {
        bool Exists(int LangID, string SysType, int ItemID, string ItemName);
        long Add(MELTERIA.Entity.Sys_TypeList model);
        bool Update(MELTERIA.Entity.Sys_TypeList model);
        bool Delete(long AutoID);
        MELTERIA.Entity.Sys_TypeList GetModel(long AutoID);
        /// <summary>
        /// GetModel has (long), (string, int) and (string, string) forms. GetModel(7) converts the
        /// int to long, GetModel("t", 7) takes the item ID form, and GetModel("t", "x") takes the
        /// item name form.
        /// </summary>
        MELTERIA.Entity.Sys_TypeList GetModel(string systype,int itemId);
        MELTERIA.Entity.Sys_TypeList GetModel(string systype, string itemName);
        IList<MELTERIA.Entity.Sys_TypeList> GetList();
        IList<MELTERIA.Entity.Sys_TypeList> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount);
        /// <summary>
        /// GetListBySysType has a form with a key string and one without.
        /// </summary>
        IList<MELTERIA.Entity.Sys_TypeList> GetListBySysType(List<string> sysTypes, string key);
        IList<MELTERIA.Entity.Sys_TypeList> GetListBySysType(List<string> sysTypes);
    }
    /// <summary>
    /// Paged read-only contract over VW_CardInfoRelate; its three queries share the same argument
    /// list.
    /// </summary>
    public interface IVW_CardInfoRelate
    {
        IList<MELTERIA.Entity.VW_CardInfoRelate> GetListNoLicensePlateNo(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        IList<MELTERIA.Entity.VW_CardInfoRelate> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        IList<MELTERIA.Entity.VW_CardInfoRelate> GetCardInfoSelectionList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Paged read only.
    /// </summary>
    public interface IVW_Pub_CardOperate
    {
        IList<MELTERIA.Entity.VW_Pub_CardOperate> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Paged read only.
    /// </summary>
    public interface IVW_Pub_PCSet
    {
        IList<MELTERIA.Entity.VW_Pub_PCSet> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount);
    }
    /// <summary>
    /// Paged read only, for vw_Sys_OperLog.
    /// </summary>
    public interface Ivw_Sys_OperLog
    {
        IList< MELTERIA.Entity.vw_Sys_OperLog> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount);
    }
}
