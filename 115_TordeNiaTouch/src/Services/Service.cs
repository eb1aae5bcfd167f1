/*
 * Declares the data-access contract the touch terminal codes against, plus an enum naming two
 * database client kinds. Members cover parking-lot lookups, self-service records and events,
 * terminals, maps, elevators and routes, raw SQL execution, invoice settings, and app settings and
 * versions. Results come back as model sequences, single models, DataTable rows, or plain strings
 * and booleans. The interface fixes no call order, and each member stands on its own.
 */
using System.Collections.Generic;
using TordeNia.Touch.Models;
using System.Data;

namespace TordeNia.Touch.Services
{
    /// <summary>
    /// Names two database access kinds; no member of this interface takes or returns it, so any
    /// choice between them sits outside this contract.
    /// </summary>
    public enum DbType
    {
        SqlClient,
        SqlServerCe
    }

    public interface IDataService
    {
        /// <summary>
        /// The plate, hour and name lookups return sequences, so callers must expect zero, one or
        /// several matching lots rather than assume a single result.
        /// </summary>
        IEnumerable<ParkLot> FindByPlate(string plate);
        IEnumerable<ParkLot> FindByFullPlate(string plate);
        IEnumerable<ParkLot> FindPlateFX(string plate);
        IEnumerable<Model_Park_SelfServiceLog> FindParkLog(string vaNs);
        /// <summary>
        /// These hand back untyped DataTable rows, so callers read columns by name, and the column
        /// set is defined only by the implementation.
        /// </summary>
        DataTable FindParkInDate(string plate);
        DataTable FindParkInDateBuild(string plate);
        /// <summary>
        /// Writes here and below report their outcome as a bool; the contract does not say whether
        /// a failure throws or returns false.
        /// </summary>
        bool InsertPrakInDate(string plate);
        IEnumerable<ParkLot> FindByHour(string hour);
        IEnumerable<ParkLot> FindByLotName(string name);
        IEnumerable<ParkLot> FindByGroupName(string name);
        /// <summary>
        /// 根据车牌号查找所属组
        /// </summary>
        /// <param name="licensePlate">车牌号</param>
        /// <returns>ParkLot.Name是组名称，SelfAgvRegion是停车方向</returns>
        ParkLot FindGroupByLicensePlate(string licensePlate);
        /// <summary>
        /// 终端到车位的路径数
        /// </summary>
        int GetTermialToParklotPathCount();

        /// <summary>
        /// 返回车位信息
        /// </summary>
        /// <param name="no">车位编号，（取编号的后面3-4位数)</param>
        ParkLot FindByLotNo(string no);
        /// <summary>
        /// 根据车位号查找车位记录
        /// </summary>
        /// <param name="no">车位号</param>
        /// <returns>返回查询到的车位信息</returns>
        ParkLot FindLotByNo(string no);
        /// <summary>
        /// 根据车位号查找车位记录
        /// </summary>
        /// <param name="no">车位号</param>
        /// <returns>返回查询到的车位信息</returns>
        ParkLot FindByParkLotNo(string no);
        /// <summary>
        /// 返回车位信息
        /// </summary>
        /// <param name="no">车位编号，（取编号的后面3-4位数)</param>
        ParkLot FindByLotNoIndate(string no);
        IEnumerable<ParkLot> FindEmptyPlate();
        Localizer FindLocalizerByID(string id);
        /// <summary>
        /// 根据地图编号获取信息
        /// </summary>
        /// <param name="no">地图结号</param>
        Map FindMapByNo(string no);
        /// <summary>
        /// 根据终端编号获取终端信息(Terminal表)
        /// </summary>
        /// <param name="id">终端编号，（取编号的后面3-4位数)</param>
        /// <returns>终端信息</returns>
        Terminal FindTerminalByID(string id);
        /// <summary>
        /// 根据终端编号获取信息
        /// </summary>
        /// <param name="terminalNo">终端编号，（取编号的后面3-4位数)</param>
        /// <returns>终端信息</returns>
        Terminal FindTerminalExById(string terminalNo, string mapNo);
        /// <summary>
        /// 获取加密狗信息
        /// </summary>
        string GetDogInfo();
        IEnumerable<ParkLot> FindByScan(string Scan);
        bool insertPark_Record(Park_SelfchargeRecord SelfRecord);
        bool UpdateDevice(Model_SelfServiceDevice model);
        DataTable FinWorkStation();
        Model_SelfServiceDevice FindSelfDevice(string waNs);
        /// <summary>
        /// Takes SQL text from the caller and reduces the result to a bool, so the meaning of true
        /// depends on the query passed in.
        /// </summary>
        bool FindUser(string sql);
        bool insertPark_Log(Model_Park_SelfServiceLog SelfRecord);
        bool insertPark_Refund(Park_SelfRefund SelfRecord);
        bool insertPark_Event(Model_Park_SelfServiceEvent SelfRecord);
        bool insertDoor(string SelfRecord);
        DataTable findDoorCount();
        /// <summary>
        /// These three accept SQL text directly: the first reports a statement's outcome as a bool,
        /// the second yields a single value as a string, and the third returns the whole result as
        /// a table.
        /// </summary>
        bool ExcuteSqlTxt(string sql);
        string ExcuteSqlOneValue(string sql);
        DataTable getDT(string sql);
        IEnumerable<Vertex> FindRoadPoints(string mapNo);
        IEnumerable<ParkLot> FindNullPlate(string plate);
        List<Elevator> GetElevators();
        Elevator GetByElevatorNo(string mapNo, string elevatorNo);
        /// <summary>
        /// 查找除去本组停车后的剩余成员
        /// </summary>
        /// <param name="mapNo">地图编号</param>
        /// <param name="groupNo">组编号</param>
        CarGroup GetByGroupNo(string mapNo, string groupNo);
        /// <summary>
        /// The route queries come in two forms: DataTable rows for a terminal-to-lot path, and
        /// strings for single legs such as terminal to elevator, elevator to elevator on a map, or
        /// elevator to a lot or group.
        /// </summary>
        DataTable GetOneElevatorPath(string terminalId, string lotNoId);
        DataTable GetOneElevatorPathByGroup(string terminalId, string lotNoId);
        List<Terminal> GetTerminals();
        List<Elevator> GetMapElevators();
        string GetTerminalToElevatorPath(string terminalNo, string elevatorNo);
        string GetElevatorToElevatorPath(string srcElevatorNo, string tagElevatorNo, string mapNo);
        string GetElevatorToParkLot(string elevatorNo, string lotNo);
        string GetElevatorToParkLotGroup(string elevatorNo, string groupNo);
        /// <summary>
        /// Lets a caller check the data source before issuing queries; no other member requires it
        /// to be called first.
        /// </summary>
        bool IsConnect();
        string GetMapCategoryNameByMapNo(string mapNo);
        List<Barcode> GetBarcodes();
        IEnumerable<ParkLot> FindPlateInGroup(string plate);
        
        #region 发票打印设置
        
        /// <summary>
        /// 设置发票打印类型
        /// </summary>
        /// <param name="wsNo">工作站号</param>
        /// <param name="isInvoice">是否需要打印发票</param>
        /// <returns>设置成功返回true,否则返回false</returns>
        bool SetInvoiceType(string wsNo, bool isInvoice);

        #endregion
        /// <summary>
        /// Settings are read by key and returned as strings, so callers parse any typed value
        /// themselves.
        /// </summary>
        string GetTouchAppSetting(string key);
        bool UpdateTouchVersion(string verNumber);
        bool UpdateTouchPreviousVersion(string verNumber);
    }
}
