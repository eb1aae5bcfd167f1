/*
 * Manages per-day time-section settings within a module type, each identified by a DayID. New
 * DayIDs are allocated from the lowest free slot. Saving keeps DayIDs unique per module type, and
 * on update it rebuilds the converted time data of every time group that references the day.
 * Deletion is refused while any weekday of any group in the same module type still uses the DayID.
 */
using MELTERIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MELTERIA.BLL
{
    public class Pub_DayTimeSect
    {
        /// <summary>
        /// Reads and writes the day time sections themselves.
        /// </summary>
        private readonly MELTERIA.Interface.IPub_DayTimeSect dal = MELTERIA.Factory.DataAccess.CreatePub_DayTimeSect();
        /// <summary>
        /// Reads and updates the time groups whose weekday fields refer to DayIDs.
        /// </summary>
        private readonly MELTERIA.Interface.IPub_GroupTimeSect timeGroupDal = MELTERIA.Factory.DataAccess.CreatePub_GroupTimeSect();


        /// <summary>
        /// 获取新单天序号，如果已经超过最大数量返回0
        /// </summary>
        public short GetNewDayID(string moduleType)
        {
            // Candidates run from 1 to this maximum. With existing IDs {1, 2, 4} and a maximum of
            // 5, the free set is {3, 5} and 3 is returned; with all IDs in use the result is 0.
            short maxCount = MELTERIA.Entity.Pub_DayTimeSect.MaxAllowDayTimeCount;
            var dayTimeList = this.GetList(moduleType);

            // With no sections stored, 1 is returned without building the candidate list.
            if (dayTimeList.Count == 0) return 1;

            var dayIds = dayTimeList.Select(d => d.DayID).ToList();

            var newDayIds = new List<short>();
            for (short i = 1; i <= maxCount; i++)
            {
                newDayIds.Add(i);
            }
            var newDayList = newDayIds.Except(dayIds).ToList();
            if (newDayList.Count == 0)
            {
                return 0;
            }

            return newDayList.Min();
        }

        public bool Save(MELTERIA.Entity.Pub_DayTimeSect model, int operId, ref string error)
        {
            var oldModel = dal.GetByDayId(model.ModuleType, model.DayID);
            bool isSaved = false;
            //新增
            if (model.AutoID == 0)
            {
                if (oldModel != null)
                {
                    error = string.Format("天序号[{0}]已经存在", model.DayID);
                    return false;
                }
                isSaved = dal.Add(model);
            }
            else
            {
                //修改
                if (oldModel != null && oldModel.AutoID != model.AutoID)
                {
                    error = string.Format("天序号[{0}]已经存在", model.DayID);
                    return false;
                }
                isSaved = dal.Update(model);

                //同时更新关联的时间段参数
                var groupList = timeGroupDal.GetList(model.ModuleType);

                //根据天序号获取时间组对象
                var timeGroups = groupList.FindAll(g => g.Monday == model.DayID || g.Tuesday == model.DayID || g.Wednesday == model.DayID || g.Thursday == model.DayID || g.Friday == model.DayID || g.Saturday == model.DayID || g.Sunday == model.DayID);

                if (timeGroups.Count > 0)
                {
                    //必须重新加载数据
                    var dayTimeList = dal.GetList(model.ModuleType);

                    timeGroups.ForEach(group =>
                    {

                        group.LMOperID = operId;
                        group.LMDateTime = DateTime.Now;

                        // The converted data is rebuilt from the group and the full day list, then
                        // stored back on each affected group together with the operator and time
                        // of the change.
                        group.AcssGroupTimeConvertorDto = Pub_GroupTimeConvertorDto.ConvertToAcssTimeSectD(group, dayTimeList);

                        timeGroupDal.Update(group);

                    });
                }
            }

            return isSaved;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_DayTimeSect GetModel(int AutoID)
        {
            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public bool Delete(int AutoID, ref string error)
        {
            var model = dal.GetModel(AutoID);
            if (model == null)
            {
                error = "可能数据已经被删除，请刷新后重试！";
                return false;
            }
            var groupList = timeGroupDal.GetList(model.ModuleType);

            //根据天序号获取时间组对象
            var isUsed = groupList.Exists(g => g.Monday == model.DayID || g.Tuesday == model.DayID || g.Wednesday == model.DayID || g.Thursday == model.DayID || g.Friday == model.DayID || g.Saturday == model.DayID || g.Sunday == model.DayID);
            if (isUsed)
            {
                error = "该时间段设置已被时间组使用！";
                return false;
            }
            return dal.Delete(AutoID);
        }

        public List<MELTERIA.Entity.Pub_DayTimeSect> GetList(string moduleType)
        {
            return dal.GetList(moduleType);
        }

    }
}
