/*
 * Business-layer facade for lift call records: nearly every method hands its arguments to one
 * static ElevCar_CallsDal and returns its result unchanged, so behaviour on missing rows or
 * failures is whatever that DAL does. Callers reach it through Instance, though the DAL field is
 * static and shared by any instance. GetList is the only method with logic of its own: it reads a
 * page of records, then builds display DTOs by joining village names loaded once up front with
 * building names looked up per row. UpdateSend and UpdateReply pass status, elevator and timestamp
 * values for the send and reply stages straight to the DAL.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BELRANOR.DAL;
using BELRANOR.Dto;
using BELRANOR.Entity;


namespace BELRANOR.BLL
{
    /// <summary>
    ///     数据访问类。
    /// </summary>
    public class ElevCarCalls
    {
        /// <summary>
        /// Static and created once with the type, so every call from any instance goes through this
        /// same DAL object.
        /// </summary>
        private static BELRANOR.DAL.ElevCar_CallsDal _callsDal = new BELRANOR.DAL.ElevCar_CallsDal();

        /// <summary>
        /// Holds the instance that Instance returns; the public constructor still allows other
        /// instances, and they share the static DAL above.
        /// </summary>
        private static readonly ElevCarCalls CarCallsBll = new ElevCarCalls();

        public static ElevCarCalls Instance()
        {
            return CarCallsBll;
        }

        /// <summary>
        /// 获取呼梯记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ElevCar_Calls Get(int id)
        {
            return _callsDal.Get(id);
        }

        /// <summary>
        /// 根据卡号获取呼梯记录
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public BELRANOR.Entity.ElevCar_Calls GetCallByCardNo(string cardNo)
        { 
        return _callsDal.GetCallByCardNo(cardNo);
        }

        /// <summary>
        /// 添加呼梯记录
        /// </summary>
        /// <param name="model"></param>
        public void Add(ElevCar_Calls model)
        {
            _callsDal.Add(model);
        }

        /// <summary>
        /// 插入呼梯记录，并获取成功插入后的呼梯记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ElevCar_Calls AddAndGet(ElevCar_Calls model)
        {
            // Returns whatever record the DAL gives back after the insert, not the model argument
            // itself.
            return _callsDal.AddAndGet(model);
        }

        public bool Delete(int id)
        {
            return _callsDal.Delete(id);
        }

        public bool Update(ElevCar_Calls model)
        {
            return _callsDal.Update(model);
        }

        /// <summary>
        /// 更新呼梯记录的应答数据
        /// </summary>
        /// <param name="plateNumber">机器号</param>
        /// <param name="callStatus">呼梯状态</param>
        /// <param name="elevNo">电梯编号</param>
        /// <param name="replyTime">应答时间</param>
        /// <param name="srcFloor"></param>
        /// <param name="destFloor"></param>
        /// <returns>更新状态</returns>
        public bool UpdateReply(ushort plateNumber, int callStatus, int elevNo, DateTime? replyTime, int srcFloor,
            int destFloor)
        {
            return _callsDal.UpdateReply(plateNumber, callStatus, elevNo, replyTime, srcFloor, destFloor);
        }
        /// <summary>
        /// 更新呼梯记录的发送数据
        /// </summary>
        /// <param name="plateNumber">机器号</param>
        /// <param name="callStatus">呼梯状态</param>
        /// <param name="elevNo">电梯编号</param>
        /// <param name="sendTime">发送时间</param>
        /// <returns></returns>
        public bool UpdateSend(ushort plateNumber, int callStatus, int elevNo, DateTime? sendTime)
        {
            return _callsDal.UpdateSend(plateNumber, callStatus, elevNo, sendTime);
        }

        public bool IsExist(int id)
        {
            return _callsDal.IsExist(id);
        }

        /// <summary>
        /// 查找呼梯记录是否存在
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public BELRANOR.Entity.ElevCar_Calls IsExistCall(BELRANOR.Entity.ElevCar_Calls model) {
            // Despite its name it returns a record rather than a bool; the result is whatever the
            // DAL finds matching the model.
            return _callsDal.IsExistCall(model);
        }

        public List<ElevCar_Calls> GetAll()
        {
            // ToList copies the DAL sequence into a new list, so the query runs here and callers
            // get a materialised, modifiable result.
            return _callsDal.GetAll().ToList();
        }

        /// <summary>
        /// 轿厢呼梯平台用
        /// </summary>
        /// <returns></returns>
        public List<ElevCar_Calls> GetAllForCallingList(string workstationNo)
        {
            return _callsDal.GetAllForCallingList(workstationNo);
        }

        /// <summary>
        /// recordCount is passed by reference to the DAL, so after the call it holds whatever total
        /// the DAL wrote, not the number of DTOs returned.
        /// </summary>
        public IEnumerable<BELRANOR.Entity.Dto.ElevCallsDto> GetList(int pageSize, int pageIndex, string strWhere, string orderBy,
            ref int recordCount)
        {
            //小区集合
            var vdtos = ElevCarFloor.Instance().GetVillages();
            var list = new List<BELRANOR.Entity.Dto.ElevCallsDto>();
            var calls = _callsDal.GetList(pageSize, pageIndex, strWhere, orderBy, ref recordCount);
            foreach (var call in calls)
            {
                var dto = new BELRANOR.Entity.Dto.ElevCallsDto();
                dto.LicensePlate = call.LicensePlate;
                // A null elevator number leaves dto.ElevNo at its default instead of being
                // converted.
                if (call.ElevNo != null)
                {
                    dto.ElevNo = System.Convert.ToInt32(call.ElevNo);
                }
                // Formatted with the current culture, so the text differs by machine locale.
                dto.CallsDateTime = call.CallsDateTime.ToString(CultureInfo.CurrentCulture);
                // Matched in memory against the villages loaded before the loop; with no match
                // VillageName stays unset.
                var vdto = vdtos.FirstOrDefault(p => p.ItemId == call.VillageId);
                if (vdto != null)
                {
                    dto.VillageName = vdto.ItemName;
                }
                // Building names are looked up one record at a time through ElevCarFloor, and only
                // when BuildId is not null.
                if (call.BuildId != null)
                {
                    dto.BuildName = ElevCarFloor.Instance().GetBuildName(System.Convert.ToInt32(call.BuildId));
                }
                // Floor numbers get the 层 suffix by string concatenation; for example ObjFloor 5
                // becomes "5层".
                dto.ObjFloorName = call.ObjFloor + "层";
                dto.SrcFloorName = call.SrcFloor + "层";
                dto.UpDownFlagName = call.GetUpDownName();
                dto.FinishName = call.GetFinishName();
                dto.CallStatusName = call.GetCallStatusName();
                // Unlike CallsDateTime, these use the parameterless ToString, so no culture
                // argument is given.
                dto.SendTime = call.SendTime.ToString();
                dto.ReplyTime =call.ReplyTime.ToString();
                list.Add(dto);
            }
            return list;
        }

        /// <summary>
        /// 获取工作站注册信息
        /// </summary>
        /// <returns></returns>
        public View_ElevCar_RegisterInfo GetRegisterInfo(int idType, string id, string deviceNo=null, int addr = 0, int logicAddr = 0)
        {
            return _callsDal.GetRegisterInfo(idType,id, deviceNo, addr, logicAddr);
        }

        /// <summary>
        /// 获取远程呼梯的找工作站楼栋相关信息
        /// </summary>
        /// <param name="workstationNo"></param>
        /// <param name="elevNo"></param>
        /// <param name="srcFloorNo"></param>
        /// <param name="objFloorNo"></param>
        /// <returns></returns>
        public View_ElevCar_RegisterInfo GetRemoteCallBuildInfo(string workstationNo, int elevNo, int srcFloorNo, int objFloorNo)
        {
            return _callsDal.GetRemoteCallBuildInfo(workstationNo, elevNo, srcFloorNo, objFloorNo);
        }

        /// <summary>
        /// 服务器呼梯记录本地超时处理到数据库
        /// </summary>
        /// <param name="workstationNo">工作站编号</param>
        /// <param name="expiredTime">过期时间</param>
        /// <returns></returns>
        public int CancelCallTimeout(string workstationNo, DateTime expiredTime)
        {
            // Passes the workstation and expiry time to the DAL and returns its integer result
            // unchanged.
            return _callsDal.CancelCallTimeout(workstationNo,expiredTime);
                  }
    }
}
