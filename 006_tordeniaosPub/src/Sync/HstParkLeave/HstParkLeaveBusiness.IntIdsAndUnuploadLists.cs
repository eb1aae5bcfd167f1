/*
 * Part of the park-leave business class: updates upload status and parking-spot data for single
 * leave records, deletes them, and lists records not yet uploaded. The three list methods share
 * one step: after the data access object returns records, any record lacking a total remaining
 * count is filled with the remaining counts from the first parking-spot entry given by the
 * parking-spot service.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstParkLeave
{
    /// <summary>
    /// 场库出场记录业务类。
    /// </summary>
    public partial class HstParkLeaveBusiness : HstParkLeaveService
    {


        /// <summary>
        /// Returns the data access object's result unchanged; no error handling is added here.
        /// </summary>
        public int UpdateUploadStatus(int autoId, int uploadStatus)
        {
            return HstParkLeaveDao.UpdateUploadStatus(autoId, uploadStatus);
        }

        /// <summary>
        /// 根据指定场库出场记录编号更新场库出场记录的停车点信息。
        /// </summary>
        /// <param name="autoId">场库出场记录编号</param>
        /// <param name="parkingSpot">停车点信息</param>
        /// <returns>更新成功返回1，否则返回0。</returns>
        public int UpdateHstParkingSpot(int autoId, HstParkingSpot.HstParkingSpotModel parkingSpot)
        {
            // Starts at 0 so that a caught exception returns 0; otherwise the value is whatever
            // count the data access call returns.
            int result = 0;
            try
            {
                result += HstParkLeaveDao.UpdateHstParkingSpot(autoId, parkingSpot);
            }
            catch (Exception ex)
            {
                // Errors are logged with the record id and swallowed, unlike UpdateUploadStatus,
                // so callers learn of failure only through the 0 result.
                Logger.GetRoot().Error(string.Format("更新指定场库出场记录[{0}]的停车点信息时出现错误。", autoId), ex);
            }
            return result;
        }

        public virtual List<HstParkLeaveModel> GetUnuploadList(int dataType = 0)
        {
            List<HstParkLeaveModel> list = HstParkLeaveDao.GetUnuploadList(dataType);
            // Null and empty results return as they are, without calling the parking-spot service.
            if (list == null || list.Count == 0)
            {
                return list;
            }

            HstParkingSpot.HstParkingSpotService hspService = ObjectFactory.GetService<HstParkingSpot.HstParkingSpotService>();
            List<HstParkingSpot.HstParkingSpotModel> empList = hspService.GetList();
            if (empList != null && empList.Count > 0)
            {
                foreach (HstParkLeaveModel model in list)
                {
                    // A record that already has a total count keeps all three counts, even if its
                    // monthly or guest count is empty.
                    if (!string.IsNullOrEmpty(model.TotRemainNum))
                    {
                        continue;
                    }

                    // Only the first spot entry is used; for example with three records where one
                    // already has TotRemainNum "12", the other two take all three counts from
                    // empList[0] and the record with "12" keeps its own values.
                    model.TotRemainNum = empList[0].TotRemainNum;
                    model.MonthlyRemainNum = empList[0].MonthlyRemainNum;
                    model.GuestRemainNum = empList[0].GuesRemainNum;
                }
            }
            return list;
        }
        /// <summary>
        /// Same fill step as GetUnuploadList, applied to records the data access object selects by
        /// start and end time.
        /// </summary>
        public virtual List<HstParkLeaveModel> GetUnuploadListByTime(DateTime start, DateTime end, int dataType = 0)
        {
            List<HstParkLeaveModel> list = HstParkLeaveDao.GetUnuploadListByTime(start, end, dataType);
            if (list == null || list.Count == 0)
            {
                return list;
            }

            HstParkingSpot.HstParkingSpotService hspService = ObjectFactory.GetService<HstParkingSpot.HstParkingSpotService>();
            List<HstParkingSpot.HstParkingSpotModel> empList = hspService.GetList();
            if (empList != null && empList.Count > 0)
            {
                foreach (HstParkLeaveModel model in list)
                {
                    if (!string.IsNullOrEmpty(model.TotRemainNum))
                    {
                        continue;
                    }

                    model.TotRemainNum = empList[0].TotRemainNum;
                    model.MonthlyRemainNum = empList[0].MonthlyRemainNum;
                    model.GuestRemainNum = empList[0].GuesRemainNum;
                }
            }
            return list;
        }

        /// <summary>
        /// 取得未上传所有出场记录历史数据
        /// </summary>
        /// <returns></returns>
        public List<HstParkLeaveModel> GetUnuploadHisList()
        {
            List<HstParkLeaveModel> list = HstParkLeaveDao.GetUnuploadHisList();
            if (list == null || list.Count == 0)
            {
                return list;
            }

            // Same fill step for the historical list; if the spot service returns null or nothing,
            // records come back unfilled.
            HstParkingSpot.HstParkingSpotService hspService = ObjectFactory.GetService<HstParkingSpot.HstParkingSpotService>();
            List<HstParkingSpot.HstParkingSpotModel> empList = hspService.GetList();
            if (empList != null && empList.Count > 0)
            {
                foreach (HstParkLeaveModel model in list)
                {
                    if (!string.IsNullOrEmpty(model.TotRemainNum))
                    {
                        continue;
                    }

                    model.TotRemainNum = empList[0].TotRemainNum;
                    model.MonthlyRemainNum = empList[0].MonthlyRemainNum;
                    model.GuestRemainNum = empList[0].GuesRemainNum;
                }
            }
            return list;
        }

        /// <summary>
        /// 根据自增长Id删除出场记录
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public int Delete(int autoId)
        {
            return HstParkLeaveDao.Delete(autoId);
        }
    }
}
