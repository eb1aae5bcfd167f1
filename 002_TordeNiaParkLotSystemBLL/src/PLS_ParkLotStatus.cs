/*
 * Business-layer access to parking space status records, plus UpdateStatus, which combines several
 * data-layer calls into one status change. Most methods hand their arguments straight to a
 * factory-supplied data-access object, including the raw where strings of DeleteForWhere, GetList,
 * GetListAll and UpdateOvertime. UpdateStatus chooses between an image-only update and a full
 * status change, writes in and out report rows, logs the change, and inserts a status row when
 * nothing was updated. Its ref argument carries the last in-report id between calls, so the caller
 * should keep it and pass it back next time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Interface;

namespace TordeNia.ParkLotSystem.BLL
{
    /// <summary>
    /// PLS_ParkLotStatus
    /// </summary>
    public class PLS_ParkLotStatus
    {
        private readonly IPLS_ParkLotStatus dal = DataAccess.CreatePLS_ParkLotStatus();
        public PLS_ParkLotStatus()
        { }

        public static PLS_ParkLotStatus Instance()
        {
            return new PLS_ParkLotStatus();
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string ParkLotNo)
        {
            return dal.Exists(ParkLotNo);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Entity.PLS_ParkLotStatus model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.PLS_ParkLotStatus model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据(预留车位)
        /// </summary>
        public bool UpdateFixOut(Entity.PLS_ParkLotStatus model)
        {
            return dal.UpdateFixOut(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string ParkLotNo)
        {

            return dal.Delete(ParkLotNo);
        }


        /// <summary>
        /// 条件删除车位状态，慎用
        /// </summary>
        /// <param name="Where"></param>
        /// <returns></returns>
        public bool DeleteForWhere(string Where)
        {
            // The where string is handed on without any check here, so its content alone decides
            // which status rows are removed.
            return dal.DeleteForWhere(Where);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.PLS_ParkLotStatus GetModel(string ParkLotNo)
        {
            return dal.GetModel(ParkLotNo);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.PLS_ParkLotStatus> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获取占位数据
        /// </summary>
        /// <returns></returns>
        public IList<Entity.PLS_ParkLotStatus> GetListFix()
        {
            return dal.GetListFix();
        }

        /// <summary>
        /// 获得满足条件的数据列表
        /// </summary>
        /// <param name="Where">查询条件</param>
        /// <returns>数据列表</returns>
        public IList<Entity.PLS_ParkLotStatus> GetList(string Where)
        {
            return dal.GetList(Where);
        }

        /// <summary>
        /// 获得满足条件的数据列表
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>数据列表</returns>
        public IList<Entity.PLS_ParkLotStatus> GetListAll(string where)
        {
            return dal.GetListAll(where);
        }
        #endregion  BasicMethod

        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public IList<Entity.PLS_ParkLotStatus> GetList(int PageSize, int PageIndex, string Where, string OrderBy,
            ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        public int Count()
        {
            return dal.Count();
        }
        public int CountForLedNo(string LedNo)
        {
            return dal.CountForLedNo(LedNo);
        }

        /// <summary>
        /// 更新得排队车辆的出入图片显示
        /// </summary>
        /// <returns></returns>
        public bool UpdateOvertime(string where)
        {
            // The where string is passed to the data layer unchanged.
            return dal.UpdateOvertime(where);
        }

        /// <summary>
        /// 统计相同节点地址的出入口
        /// </summary>
        public int CountForNodeIPAndPort(string NodeIP, int NodePlace, int Status)
        {
            return dal.CountForNodeIPAndPort(NodeIP, NodePlace, Status);
        }

        /// <summary>
        /// 更新当前车辆记录的图片信息（入口车辆更新图片时，更新原车位状态的图片显示）
        /// </summary>
        /// <param name="model">出入口数据模型</param>
        /// <returns></returns>
        public int UpdateImageFix(Entity.PLS_ParkLotStatus model)
        {
            return dal.UpdateImageFix(model);
        }

        /// <summary>
        /// 更新车位状态（预留车位）
        /// </summary>
        /// <param name="model">出入口数据模型</param>
        /// <returns></returns>
        public long UpdateStatusFix(Entity.PLS_ParkLotStatus model)
        {
            return dal.UpdateStatusFix(model);
        }

        /// <summary>
        /// 清除指定出入口的数据（预留车位）
        /// </summary>
        /// <param name="model">车位状态数据模型</param>
        /// <param name="inTime">入场时间</param>
        /// <param name="autoId">记录编号</param>
        /// <returns></returns>
        public int UpdateStatusAndClearLogFix(Entity.PLS_ParkLotStatus model, DateTime inTime, long autoId)
        {
            return dal.UpdateStatusAndClearLogFix(model, inTime, autoId);
        }

        /// <summary>
        /// 新增车位状态（预留车位）
        /// </summary>
        /// <param name="model">车位状态数据模型</param>
        /// <returns></returns>
        public long AddStatusFix(Entity.PLS_ParkLotStatus model)
        {
            return dal.AddStatusFix(model);
        }

        /// <summary>
        /// 清除指定车牌号（预留车位）
        /// </summary>
        /// <param name="parkLotNo">车位编号</param>
        /// <param name="licensePlateNo">车牌号</param>
        /// <returns></returns>
        public int ClearLicensePlateFix(string parkLotNo, string licensePlateNo)
        {
            return dal.ClearLicensePlateFix(parkLotNo, licensePlateNo);
        }

        /// <summary>
        /// 清除指定车牌号（排除车位编号）
        /// </summary>
        /// <param name="parkLotNo">车位编号</param>
        /// <param name="licensePlateNo">车牌号</param>
        /// <returns></returns>
        public int ClearOtherLicensePlateFix(string parkLotNo, string licensePlateNo)
        {
            return dal.ClearOtherLicensePlateFix(parkLotNo, licensePlateNo);
        }

        /// <summary>
        /// 更新当前车位状态（包含：更新图片/新增日志/更新状态）
        /// </summary>
        /// <param name="oldModel">原试车位状态信息（设置为空，则直接新增）</param>
        /// <param name="newModel">车位状态信息</param>
        /// <returns></returns>
        public int UpdateStatus(Entity.PLS_ParkLotStatus oldModel, Entity.PLS_ParkLotStatus newModel, ref long lastInAutoID4Report)
        {
            int result = -1;
            // When a previous state is given and neither the status nor the licence plate changed,
            // only the image is updated and no report or log entries are written; a null oldModel
            // always takes the full path below.
            if (oldModel != null && oldModel.Status == newModel.Status && oldModel.LicensePlateNo == newModel.LicensePlateNo)
            {
                result = dal.UpdateImage(newModel);
            }
            else
            {
                // result keeps the data layer's return from this update; a 0 here, like a 0 from
                // UpdateImage, leads to the insert at the end.
                result = dal.UpdateStatus(newModel);
                if (newModel.Status == 0)
                {
                    // A 0 id means the caller holds none, so the last in-report id for this
                    // ParkLotNo is fetched; the fetched value is also written back through the
                    // ref.
                    if (lastInAutoID4Report == 0)
                    {
                        lastInAutoID4Report = dal.GetLastInAutoID4Report(newModel.ParkLotNo);
                    }

                    // The out report is updated only when an in-report id greater than 0 is known;
                    // otherwise a status 0 change writes no out report.
                    if (lastInAutoID4Report > 0)
                    {
                        dal.UpdateOutReport(lastInAutoID4Report, newModel);
                    }
                }
                if (newModel.Status == 1)
                {
                    // Status 1 opens a new in-report, and the id returned replaces the ref value,
                    // so a later status 0 call passing it back can update that row without a
                    // lookup.
                    lastInAutoID4Report = dal.AddInReport(newModel);

                }
                // Every full status change is logged unless the image path is exactly "system"; a
                // change with ImgDataPath "system" still updates status and reports but adds no
                // log row.
                if (newModel.ImgDataPath != "system")
                {
                    dal.AddReportLog(newModel);
                }
            }
            // A 0 result from either update path leads to AddStatus, whose return becomes the
            // method's result; the initial -1 is always overwritten before this check.
            if (result == 0)
            {
                result = dal.AddStatus(newModel);
            }
            return result;
        }
    }
}
