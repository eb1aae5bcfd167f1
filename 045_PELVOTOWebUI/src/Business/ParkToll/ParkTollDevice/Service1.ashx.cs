/*
 * Serves toll-device records as a JSON page: listing devices with business and site names
 * attached, loading one by id, saving, and deleting, all through the BLL singletons. Gets combines
 * the device list with the lookup pairs from GetBusinesses and GetSites. Save uses ArgsToModel to
 * copy posted fields onto an entity and then stamps audit fields before writing. ModelToArgs
 * copies the other way, including the audit fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using PELVOTO.Entity;
using PELVOTO.WebUI.Base;
using PELVOTO.Business;

namespace PELVOTO.WebUI.Business.ParkToll.ParkTollDevice
{
    public class Service1 : JsonPage
    {
        protected override Type ModelType
        {
            get { return typeof(Park_TollDevice); }
        }

        public object Gets()
        {
            // Starts as an empty sequence, so callers get an empty result rather than null when no
            // devices exist.
            var ret = Enumerable.Empty<object>();
            var model = BLL.Park_TollDevice.Instance().GetList();
            if (model != null && model.Count > 0)
            {
                var businesses = GetBusinesses();
                var sites = GetSites();
                // Each join into a group followed by DefaultIfEmpty is a left outer join. A device
                // with no matching business or site still appears, with an empty name. Duplicate
                // keys in a lookup would repeat that device's row.
                ret = from record in model.OrderBy(record => record.BusinessID)
                      join b in businesses on record.BusinessID equals b.Key into g
                      join site in sites on record.SiteID equals site.Key into g1
                      from a in g.DefaultIfEmpty()
                      from site in g1.DefaultIfEmpty()
                      select new
                      {
                          record.TollDevID,
                          record.DeviceName,
                          record.BusinessID,
                          BusinessName = a == null ? string.Empty : a.Value,
                          record.SiteID,
                          SiteName = site == null ? string.Empty : site.Value,
                          record.Remark,
                          record.COperID,
                          record.CDateTime,
                          record.LMOperID,
                          record.LMDateTime
                      };
            }
            return ret;
        }

        public object Get(int id)
        {
            Park_TollDevice model = null;

            // An id of zero or less skips the lookup and returns a fresh, unsaved entity.
            if (id > 0)
            {

                model = BLL.Park_TollDevice.Instance().GetModel(id);
            }
            else
            {
                model = new Park_TollDevice();
            }
            return model;
        }

        public bool Save(dynamic args)
        {
            var ret = false;

            Park_TollDevice model = null;

            // A TollDevID of 0 means a new record; any other value, for example 15, loads and
            // updates record 15.
            var isAdd = args.TollDevID == 0;

            if (isAdd)
            {
                model = new Park_TollDevice();
                ArgsToModel(args, model);
                // On insert, the creator and the last modifier are both the current operator,
                // narrowed to short.
                model.COperID = (short)pageMember.OperID;
                model.CDateTime = DateTime.Now;

                model.LMOperID = (short)pageMember.OperID;
                model.LMDateTime = DateTime.Now;

                // Add reports success only when it returns a value above zero.
                ret = BLL.Park_TollDevice.Instance().Add(model) > 0;
            }
            else
            {
                model = BLL.Park_TollDevice.Instance().GetModel(args.TollDevID);
                // If the id to update no longer exists, nothing is written and false is returned.
                if (model != null)
                {
                    ArgsToModel(args, model);
                    model.LMOperID = (short)pageMember.OperID;
                    model.LMDateTime = DateTime.Now;

                    ret = BLL.Park_TollDevice.Instance().Update(model);
                }
            }

            return ret;
        }

        public bool Delete(int id)
        {
            // Delete first checks that the record exists, so an unknown id returns false without
            // calling Delete.
            var model = BLL.Park_TollDevice.Instance().GetModel(id);
            if (model != null)
                return BLL.Park_TollDevice.Instance().Delete(id);
            return false;
        }
        public IEnumerable<KeyValue<int, string>> GetBusinesses()
        {
            var ret = Enumerable.Empty<KeyValue<int, string>>();
            var list = BLL.Park_BusinessSet.Instance().GetList();
            // A null list from the BLL leaves the result empty. The projection is lazy and runs
            // when Gets enumerates it in the join.
            if (list != null) ret = list.Select(b => new KeyValue<int, string>(b.BusinessID, b.BusinessName));
            return ret;
        }
        public IEnumerable<KeyValue<int, string>> GetSites()
        {
            var ret = Enumerable.Empty<KeyValue<int, string>>();
            var list = BLL.Pub_Site.Instance().GetList();
            if (list != null) ret = list.Select(site => new KeyValue<int, string>(site.SiteID, site.SiteName));
            return ret;
        }

        protected virtual void ArgsToModel(dynamic args, Park_TollDevice model)
        {
            model.TollDevID = args.TollDevID;
            model.DeviceID = args.DeviceID;
            model.DeviceName = args.DeviceName;
            // WorkStationNo is always cleared, whatever the posted arguments contain.
            model.WorkStationNo = String.Empty;
            model.CommType = args.CommType;
            model.Channel = args.Channel;
            model.Address = args.Address;
            model.BusinessID = args.BusinessID;

            int temp;
            // SiteID is parsed from its string form, so "12" becomes 12 while "" or "abc" fall
            // back to 0.
            model.SiteID = Int32.TryParse(args.SiteID.ToString(), out temp) ? temp : 0;
            model.Remark = args.Remark;
        }

        /// <summary>
        /// Unlike ArgsToModel, this copies WorkStationNo and the creator and modifier audit fields
        /// back as well.
        /// </summary>
        protected virtual void ModelToArgs(Park_TollDevice model, dynamic args)
        {
            args.TollDevID = model.TollDevID;
            args.DeviceID = model.DeviceID;
            args.DeviceName = model.DeviceName;
            args.WorkStationNo = model.WorkStationNo;
            args.CommType = model.CommType;
            args.Channel = model.Channel;
            args.Address = model.Address;
            args.BusinessID = model.BusinessID;
            args.SiteID = model.SiteID;
            args.Remark = model.Remark;
            args.COperID = model.COperID;
            args.CDateTime = model.CDateTime;
            args.LMOperID = model.LMOperID;
            args.LMDateTime = model.LMDateTime;
        }
    }
}
