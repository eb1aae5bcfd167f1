/*
 * Serves charge periods, the timed fee rules that belong to a tariff, as JSON: it lists them,
 * loads one for editing, saves one or a whole batch, and deletes one. All data access goes through
 * the Park_ChargePeriod and Park_TariffM BLL singletons, apart from one raw SQL delete in
 * SaveList. Save, SaveList and Delete then set the owning tariff's Generated flag to false when
 * that tariff is found. ArgsToModel turns loosely typed request arguments into an entity, and
 * ModelToArgs copies an entity back onto a dynamic object.
 */
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.WebUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using TordeNia.Common;
using TordeNia.Web;
using PELVOTO.Entity;
using TordeNia.CardSystem.Function;
using System.Web.UI;
using TordeNia.CardSystem.Server;
using System.Transactions;
using PELVOTO.Parameters;
using System.Collections;
using PELVOTO.WebUI.Base;

namespace PELVOTO.WebUI.Business.ParkChargePeriod
{
    public class Service : JsonPage
    {
        /// <summary>
        /// Projects every stored period into an anonymous object. A null or empty BLL list gives an
        /// empty sequence rather than null.
        /// </summary>
        public object Gets()
        {
            IEnumerable<Object> list = Enumerable.Empty<Object>();
            IList<Park_ChargePeriod> arr = PELVOTO.BLL.Park_ChargePeriod.Instance().GetList();
            if(arr!= null && arr.Count >0)
            {
                // StTime and EndTime stay full DateTime values here, unlike Get, which formats
                // them as "HH:mm".
                list =  arr.Select(record => new
                {
                              record.AutoID,
                              record.TariffID,
                              record.PeriodName,
                              record.StTime,
                              record.EndTime,
                              record.FreeMinutes,
                              record.FstSectTime,
                              record.FstSectCharge,
                              record.SectTime,
                              record.SectCharge,
                              record.FixCharge,
                              record.MaxCharge,
                              record.Remark,
                              record.FixMin,
                          });
            }
            return list;
        }

        /// <summary>
        /// Filters on TariffID, not AutoID, so it returns every period of one tariff. It loads all
        /// periods first and then filters them in memory, using dynamic to read TariffID from the
        /// anonymous objects.
        /// </summary>
        public object GetsByID(int id)
        {
            IEnumerable<Object> list = (dynamic)Gets();
            return list.Where(i => ((dynamic)i).TariffID == id);
        }

        /// <summary>
        /// Needs both args.ID and args.TID. A TID of 0, or one that matches no tariff, throws. If
        /// the stored record belongs to another tariff, a blank record is returned instead: ID=5
        /// with TID=3, where record 5 has TariffID 2, gives a new period for tariff 3.
        /// </summary>
        public object Get(dynamic args)
        {
            Park_ChargePeriod custom = null;

            int id = args.ID;
            int tid = args.TID;
            if(tid == 0)
            {
                throw new Exception("没有选择收费类型");
            }
            IList<Park_TariffM> tariffList = PELVOTO.BLL.Park_TariffM.Instance().GetList();
            if(tariffList == null || !tariffList.Any(i=>i.TariffID == tid))
            {
                throw new Exception("没有对应的收费类型");
            }

            if (id > 0)
            {
                custom = PELVOTO.BLL.Park_ChargePeriod.Instance().GetModel(id);
                if (custom != null && custom.TariffID != tid) custom = null;
            }

            if(custom == null)
            {
                custom = new Park_ChargePeriod();
                custom.TariffID = tid;
            }

            // Times are sent as 24-hour "HH:mm", so 14:05 becomes "14:05".
            return new
            {
                custom.AutoID,
                custom.TariffID,
                custom.PeriodName,
                StTime = custom.StTime.ToString("HH:mm"),
                EndTime = custom.EndTime.ToString("HH:mm"),
                custom.FreeMinutes,
                custom.FstSectTime,
                custom.FstSectCharge,
                custom.SectTime,
                custom.SectCharge,
                custom.FixCharge,
                custom.MaxCharge,
                custom.Remark,
                custom.FixMin
            };
        }

        /// <summary>
        /// Replaces a tariff's periods with the given list. A null argument, one that is not an
        /// IEnumerable&lt;object&gt;, or an empty list returns true and changes nothing.
        /// </summary>
        public bool SaveList(Object arr)
        {
            IEnumerable<object> list = arr as IEnumerable<object>;

            // {0} is filled with an integer TariffID through string.Format.
            string del = "DELETE Park_ChargePeriod WHERE TariffID={0}";

            if (list == null || list.Count() == 0)
            {
                return true;
            }

            int tariffid = -1;
            bool isFirst = true;
            // Every record is parsed before anything is deleted, so a record that fails to
            // parse leaves the tariff's existing periods untouched.
            var periods = new List<Park_ChargePeriod>();
            foreach(dynamic o in list)
            {
                Park_ChargePeriod c = new Park_ChargePeriod();
                ArgsToModel(o, c);
                periods.Add(c);
            }
            // The delete runs once, before the first insert, and uses only the first record's
            // TariffID. Later records are inserted with whatever TariffID they carry.
            foreach(Park_ChargePeriod c in periods)
            {
                if (isFirst)
                {
                    TordeNia.CardSystem.Function.DbHelperMSSQL.ExecuteSql(string.Format(del, c.TariffID));
                    tariffid = c.TariffID;
                    isFirst = false;
                }
                // Each inserted row gets the current operator and time as both creator and last
                // modifier.
                c.COperID = pageMember.OperID;
                c.CDateTime = DateTime.Now;
                c.LMOperID = pageMember.OperID;
                c.LMDateTime = DateTime.Now;
                PELVOTO.BLL.Park_ChargePeriod.Instance().Add(c);
            }

            // The list is known to be non-empty here, so tariffid was set by the first record.
            // That tariff is marked as not generated.
            if(tariffid != -1)
            {
                Park_TariffM tm = PELVOTO.BLL.Park_TariffM.Instance().GetModel(tariffid);
                if(tm!= null)
                {
                    tm.Generated = false;
                    PELVOTO.BLL.Park_TariffM.Instance().Update(tm);
                }
            }
            return true;
        }

        /// <summary>
        /// An AutoID of 0 means insert, which counts as saved when Add returns a positive value.
        /// Any other AutoID loads and updates the record. If that record is missing, the method
        /// returns false.
        /// </summary>
        public bool Save(dynamic args)
        {
            bool saved = false;
            Park_ChargePeriod custom = null;

            if (args.AutoID == 0)
            {
                custom = new Park_ChargePeriod();
                ArgsToModel(args, custom);
              
                custom.COperID = pageMember.OperID;
                custom.CDateTime = DateTime.Now;
                custom.LMOperID = pageMember.OperID;
                custom.LMDateTime = DateTime.Now;
                saved = PELVOTO.BLL.Park_ChargePeriod.Instance().Add(custom) > 0;
            }
            else {

                custom = PELVOTO.BLL.Park_ChargePeriod.Instance().GetModel(args.AutoID);
                if (custom != null)
                {
                    ArgsToModel(args, custom);
    
                    custom.LMOperID = pageMember.OperID;
                    custom.LMDateTime = DateTime.Now;
                    saved = PELVOTO.BLL.Park_ChargePeriod.Instance().Update(custom);
                }
            }

            // An update that found no record returns false without touching the tariff.
            if (custom == null) return false;
            // The Generated flag is reset even when Add or Update reports failure, as long as a
            // record object exists.
            Park_TariffM tm = PELVOTO.BLL.Park_TariffM.Instance().GetModel(custom.TariffID);
            if (tm != null)
            {
                tm.Generated = false;
                PELVOTO.BLL.Park_TariffM.Instance().Update(tm);
            }
            
            return saved;
        }

        /// <summary>
        /// Returns false when the id matches no record. The tariff is looked up by the TariffID of
        /// the record loaded before deletion and is reset only when the delete succeeded.
        /// </summary>
        public bool Delete(int id)
        {
            Park_ChargePeriod custom = PELVOTO.BLL.Park_ChargePeriod.Instance().GetModel(id);
            // Deleting also clears the tariff's Generated flag, like Save and SaveList.
            if (custom != null)
            {
                bool ok = PELVOTO.BLL.Park_ChargePeriod.Instance().Delete(id);
                Park_TariffM tm = PELVOTO.BLL.Park_TariffM.Instance().GetModel(custom.TariffID);
                if (ok && tm != null)
                {
                    tm.Generated = false;
                    PELVOTO.BLL.Park_TariffM.Instance().Update(tm);
                }
                return ok;
            }

            return false;
        }

        /// <summary>
        /// Reports Park_ChargePeriod as the model type to the JsonPage base.
        /// </summary>
        protected override Type ModelType
        {
            get
            {
                return typeof(Park_ChargePeriod);
            }
        }

        /// <summary>
        /// Copies every editable field, AutoID included, and leaves the audit fields to the
        /// callers. Fields other than the times and SectTime are assigned straight from dynamic
        /// values, so a type mismatch fails at runtime.
        /// </summary>
        protected virtual void ArgsToModel(dynamic args, Park_ChargePeriod model)
        {
            model.AutoID = args.AutoID;
            model.TariffID = args.TariffID;
            model.PeriodName = args.PeriodName;
            // DateTime.Parse on a time-only string such as "08:30" gives 08:30 on the current
            // date. Invalid text throws FormatException.
            model.StTime = DateTime.Parse(args.StTime);
            model.EndTime = DateTime.Parse(args.EndTime);
            model.FreeMinutes = args.FreeMinutes;
            model.FstSectTime = args.FstSectTime;
            model.FstSectCharge = args.FstSectCharge;
            // Going through ToString lets SectTime arrive as either a number or a numeric string,
            // so both 15 and "15" give 15. Non-numeric text throws.
            model.SectTime = int.Parse(args.SectTime.ToString());
            model.SectCharge = args.SectCharge;
            model.FixCharge = args.FixCharge;
            model.MaxCharge = args.MaxCharge;
            model.Remark = args.Remark;
            model.FixMin = args.FixMin;
        }

        /// <summary>
        /// Reverse of ArgsToModel, and it also copies the audit fields. Times are assigned as
        /// DateTime values, not formatted strings.
        /// </summary>
        protected virtual void ModelToArgs(Park_ChargePeriod model, dynamic args)
        {
            args.AutoID = model.AutoID;
            args.TariffID = model.TariffID;
            args.PeriodName = model.PeriodName;
            args.StTime = model.StTime;
            args.EndTime = model.EndTime;
            args.FreeMinutes = model.FreeMinutes;
            args.FstSectTime = model.FstSectTime;
            args.FstSectCharge = model.FstSectCharge;
            args.SectTime = model.SectTime;
            args.SectCharge = model.SectCharge;
            args.FixCharge = model.FixCharge;
            args.MaxCharge = model.MaxCharge;
            args.Remark = model.Remark;
            args.COperID = model.COperID;
            args.CDateTime = model.CDateTime;
            args.LMOperID = model.LMOperID;
            args.LMDateTime = model.LMDateTime;
            args.FixMin = model.FixMin;
        }
    }
}
