/*
 * Serves monthly tariff records as JSON page methods, guarded by an authorization code. Gets loads
 * every tariff and attaches a car type name from a lazily cached car-type list. Get returns a
 * stored record or a blank one. Save inserts when TariffID is 0 and otherwise updates an existing
 * record, stamping the operator and time. Delete refuses while any card record refers to the
 * tariff.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELVOTO.Entity;
using System.Collections;
using TordeNia.Web.Handlers;
using PELVOTO.WebUI.Base;

namespace PELVOTO.WebUI.Business.ParkMonthTariff
{
    [Authorize("11020400")]
    public class Service : JsonPage
    {

        /// <summary>
        /// Cache filled by the first GetCarTypes call that finds car types. If none are found it
        /// stays null, so the next call queries again.
        /// </summary>
        private IEnumerable<KeyValuePair<int, string>> _carTypes = null;

        public object Gets()
        {
            // Callers get an empty sequence rather than null when there are no tariffs.
            IEnumerable<object> rr = Enumerable.Empty<object>();
            IList<Park_MonthTariff> objlist = PELVOTO.BLL.Park_MonthTariff.Instance().GetList();
            Dictionary<Int32, String> carTypestr = new Dictionary<int, string>();

            if (objlist != null && objlist.Count > 0)
            {//包车类型
                // A null car-type list becomes empty so the join below still runs, and every row
                // then has a null CarTypeName.
                IEnumerable<KeyValuePair<Int32, String>> carTypes = GetCarTypes() ?? Enumerable.Empty<KeyValuePair<Int32, String>>();
                // Left outer join: a tariff whose CarTypeID matches no pair keeps its row, with a
                // default pair whose Value is null. The query is deferred and runs when the result
                // is enumerated.
                rr = from record in objlist
                     join carType in carTypes on record.CarTypeID equals carType.Key into temp
                     from carType in temp.DefaultIfEmpty()
                     select new
                     {
                         record.TariffID,
                         record.TariffName,
                         record.Charge,
                         record.Remark,
                         record.COperID,
                         record.CDateTime,
                         record.LMOperID,
                         record.LMDateTime,
                         record.CarTypeID,
                         CarTypeName= carType.Value
                     };
            }
            return rr;

        }

        /// <summary>
        /// 获取相关的月租信息
        /// </summary>
        /// <returns></returns>
        public object Get(int id)
        {

            Park_MonthTariff model = null;
            // An id of zero or less yields a new unsaved entity instead of a lookup.
            if (id > 0)
            {
                model = PELVOTO.BLL.Park_MonthTariff.Instance().GetModel(id);
            }
            else
            {
                model = new Park_MonthTariff();

            }


            return model;
        }

        public bool Save(dynamic args)
        {
            bool result = false;
            Park_MonthTariff tariff = null;

           

            // On insert, creator and last modifier are both the current operator at the current
            // time. Add succeeds when it returns a value above zero.
            if (args.TariffID == 0)
            {
                tariff = new Park_MonthTariff();
                ArgsToModel(args, tariff);
                tariff.COperID = pageMember.OperID;
                tariff.CDateTime = DateTime.Now;
                tariff.LMOperID = (Int32)pageMember.OperID;
                tariff.LMDateTime = DateTime.Now;
                result = PELVOTO.BLL.Park_MonthTariff.Instance().Add(tariff) > 0 ? true : false;
            }
            else
            {
                // If no record has this ID, nothing is saved and false is returned.
                tariff = PELVOTO.BLL.Park_MonthTariff.Instance().GetModel(args.TariffID);
                if (tariff != null)
                {
                    ArgsToModel(args, tariff);
                    tariff.LMOperID = (Int32)pageMember.OperID;
                    tariff.LMDateTime = DateTime.Now;
                    result = PELVOTO.BLL.Park_MonthTariff.Instance().Update(tariff);
                }
            }

            return result;
        }

        /// <summary>
        /// 删除月租信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Delete(Int32 id)
        {
            //保证该月租类型没有被使用
            int totalCount = 0;
            //是否有制卡使用这种类型
            List<Park_CardInfo> list = PELVOTO.BLL.Park_CardInfo.Instance().GetList(10, 1, "MonthTariff=" + id, "AutoID", ref totalCount).ToList();
            // One matching card is enough to refuse, so only the first page of up to ten matches
            // is read.
            if (list.Count > 0)
                return false;
            var model = PELVOTO.BLL.Park_MonthTariff.Instance().GetModel(id);
            // A missing tariff returns false without calling Delete.
            if (model != null)
                return PELVOTO.BLL.Park_MonthTariff.Instance().Delete(id);
            return false;
        }


        /// <summary>
        /// 获取汽车类型
        /// </summary>
        public IEnumerable<KeyValuePair<Int32, String>> GetCarTypes()
        {

            if (_carTypes == null)
            {
                IList<Park_CarType> carTypes = PELVOTO.BLL.Park_CarType.Instance().GetList();
                if (carTypes != null && carTypes.Count() > 0)
                {
                    // A (0, empty) pair is put first. For example, types {1:"Car", 2:"Van"} give
                    // (0,""), (1,"Car"), (2,"Van"), so a tariff with CarTypeID 0 gets an empty
                    // name. Union drops repeated identical pairs.
                    _carTypes = Enumerable.Repeat(new KeyValuePair<Int32, String>(0, string.Empty), 1).Union(
                        carTypes.Select(i => new KeyValuePair<Int32, String>(i.CarTypeID, i.CarTypeName)));
                }
            }

            return _carTypes;
        }

        protected override Type ModelType
        {
            get { return typeof(Park_MonthTariff); }
        }

        /// <summary>
        /// Copies only the editable fields; Save sets the audit fields itself.
        /// </summary>
        protected virtual void ArgsToModel(dynamic args, Park_MonthTariff model)
        {
            model.TariffID = args.TariffID;
            model.TariffName = args.TariffName;
            model.Charge = args.Charge;
            model.Remark = args.Remark;
            model.CarTypeID = args.CarTypeID;
        }

        /// <summary>
        /// Copies the audit fields as well, so args carries the full record.
        /// </summary>
        protected virtual void ModelToArgs(Park_MonthTariff model, dynamic args)
        {
            args.TariffID = model.TariffID;
            args.TariffName = model.TariffName;
            args.Charge = model.Charge;
            args.Remark = model.Remark;
            args.COperID = model.COperID;
            args.CDateTime = model.CDateTime;
            args.LMOperID = model.LMOperID;
            args.LMDateTime = model.LMDateTime;
            args.CarTypeID = model.CarTypeID;
        }
    }
}
