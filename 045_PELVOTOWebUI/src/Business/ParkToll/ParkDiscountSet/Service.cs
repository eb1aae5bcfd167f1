/*
 * Serves parking discount settings to a JSON page through the Park_DiscountSet business layer: it
 * lists, filters, loads, saves and deletes them. Gets joins the stored records with business names
 * from GetBusinesses and present-type names from GetPresentTypes. GetsByBID filters that list to
 * one business and adds a packed device command built by GenPackage for each record. Save and
 * Delete look records up by AutoID. Save copies posted fields with ArgsToModel and stamps the
 * operator and time from pageMember.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using PELVOTO.Entity;
using PELVOTO.Common;
using TordeNia.Web;
using System.Collections;
using PELVOTO.WebUI.Base;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.Common;
using TordeNia.Web.Providers;
using ALROREN.Report;
using PELVOTO.WebUI.Business.ParkToll.ParkBusinessSet;

namespace PELVOTO.WebUI.Business.ParkToll.ParkDiscountSet
{
    public class Service : Base.JsonPage
    {
        public IEnumerable<object> Gets()
        {
            // An empty sequence is returned when the business layer gives back a null or empty
            // list.
            IEnumerable<object> resArgs = Enumerable.Empty<object>();
            IList<Park_DiscountSet> models = PELVOTO.BLL.Park_DiscountSet.Instance().GetList();
            if (models != null && models.Count > 0)
            {
                // Each group join followed by DefaultIfEmpty acts as a left outer join, so a
                // discount with no matching business or present type is still listed; a record
                // whose key matches several entries appears once per combination.
                IEnumerable<KeyValue<int, string>> businesses = GetBusinesses();
                IEnumerable<KeyValuePair<int, string>> presentTypes = GetPresentTypes();
                resArgs = from record in models.OrderBy(record => record.BusinessID)
                          join b in businesses on record.BusinessID equals b.Key into g
                          select new { record, g } into a
                          join g1 in presentTypes on a.record.PresentType equals g1.Key into g2
                          select new { a, g2 } into a2
                          from business in a2.a.g.DefaultIfEmpty()
                          from present in a2.g2.DefaultIfEmpty()
                          select new
                          {
                              // Because KeyValuePair is a struct, an unmatched present type yields
                              // a default pair whose Value is null, so PresentTypeDisplay is null
                              // there, while an unmatched business gives an empty BusinessDisplay.
                              AutoID = a2.a.record.AutoID,
                              BusinessID = a2.a.record.BusinessID,
                              BusinessDisplay = business == null ? string.Empty : business.Value,
                              DiscountID = a2.a.record.DiscountID,
                              DiscountName = a2.a.record.DiscountName,
                              PresentType = a2.a.record.PresentType,
                              PresentTypeDisplay = present.Value,
                              DiscountRate = a2.a.record.DiscountRate,
                              MaxValue = a2.a.record.MaxValue,
                              DefaultType = a2.a.record.DefaultType,
                              Licensed = a2.a.record.Licensed,
                              LicenseCardNo = a2.a.record.LicenseCardNo,
                              IssueCoupon = a2.a.record.IssueCoupon,
                              CouponName = a2.a.record.CouponName,
                              Remark = a2.a.record.Remark,
                              COperID = a2.a.record.COperID,
                              CDateTime = a2.a.record.CDateTime,
                              LMOperID = a2.a.record.LMOperID,
                              LMDateTime = a2.a.record.LMDateTime,
                              DeviceID = a2.a.record.DeviceID
                          };
            }
            return resArgs;
        }

        /// <summary>
        /// Builds an X3110 request from a record produced by Gets and returns it packed as a
        /// string.
        /// </summary>
        private string GenPackage(dynamic data)
        {
            X3110ReqPackage x3110Order = new X3110ReqPackage();
            // The discount ID is carried in a single byte and the rate below in an unsigned 16-bit
            // field.
            x3110Order.DiscountNo = (byte)data.DiscountID;
            // Present types map onto device discount types as 1 to 2, 2 to 0 and 3 to 1; type 4
            // instead marks the package as a special discount, and any other value sets neither.
            int type = data.PresentType;
            if (type == 1)
                x3110Order.DiscountType = (byte)2;
            if (type == 2)
                x3110Order.DiscountType = (byte)0;
            if (type == 3)
                x3110Order.DiscountType = (byte)1;
            x3110Order.Description = data.DiscountName;
            x3110Order.Discount = (ushort)data.DiscountRate;
            if (type == 4)
                x3110Order.SetSpecialDiscount(true);
            // SetSerial is called only after every field has been filled and before packing.
            x3110Order.SetSerial();

            IStringPack ipack = new TordeNia.CardSystem.Server.Packages.ParkStringPack();
            return ipack.Pack(x3110Order);
        }
        public IEnumerable<object> GetsByBID(int bid)
        {
            IEnumerable<object> resArgs = Enumerable.Empty<object>();
            // Reuses the joined list from Gets and matches BusinessID dynamically; Count
            // enumerates the whole filtered list.
            var result = ((IEnumerable<dynamic>)Gets()).Where(i => i.BusinessID == bid);
            if (result != null && result.Count() > 0)
                resArgs = result.Select(record =>
                    new
                    {
                        AutoID = record.AutoID,
                        BusinessID = record.BusinessID,
                        BusinessDisplay = record.BusinessDisplay,
                        DiscountID = record.DiscountID,
                        DiscountName = record.DiscountName,
                        PresentType = record.PresentType,
                        PresentTypeDisplay = record.PresentTypeDisplay,
                        DiscountRate = record.DiscountRate,
                        MaxValue = record.MaxValue,
                        DefaultType = record.DefaultType,
                        Licensed = record.Licensed,
                        LicenseCardNo = record.LicenseCardNo,
                        IssueCoupon = record.IssueCoupon,
                        CouponName = record.CouponName,
                        Remark = record.Remark,
                        GenPackage = this.GenPackage(record)
                    });
            return resArgs;
        }
        public object Get(int id)
        {
            Park_DiscountSet model = null;
            // A positive id loads the stored record; zero or a negative id returns a blank model
            // for a new entry.
            if (id > 0)
            {
                model = PELVOTO.BLL.Park_DiscountSet.Instance().GetModel(id);
            }
            else
            {
                model = new Park_DiscountSet();
            }
            return model;
        }

        public bool Save(dynamic args)
        {
            bool result = false;
            Park_DiscountSet model = null;
            // AutoID 0 means a new record, for which creation and last-modified fields both get
            // the current operator and time; Add counts as success when it returns a positive
            // value.
            if (args.AutoID == 0)
            {
                model = new Park_DiscountSet();
                ArgsToModel(args, model);
                model.COperID = pageMember.OperID;
                model.CDateTime = DateTime.Now;
                model.LMOperID = pageMember.OperID;
                model.LMDateTime = DateTime.Now;
                result = PELVOTO.BLL.Park_DiscountSet.Instance().Add(model) > 0;
            }
            else
            {
                // On update, an AutoID that no longer exists leaves result false. The stored
                // creation fields survive because ArgsToModel does not touch them.
                model = PELVOTO.BLL.Park_DiscountSet.Instance().GetModel(args.AutoID);
                if (model != null)
                {
                    ArgsToModel(args, model);
                    model.LMOperID = pageMember.OperID;
                    model.LMDateTime = DateTime.Now;
                    result = PELVOTO.BLL.Park_DiscountSet.Instance().Update(model);
                }
            }
            return result;
        }

        public bool Delete(int id)
        {
            // The existence check makes a missing id return false without calling Delete.
            Park_DiscountSet model = PELVOTO.BLL.Park_DiscountSet.Instance().GetModel(id);
            if (model != null)
                return PELVOTO.BLL.Park_DiscountSet.Instance().Delete(id);
            return false;
        }

        protected override Type ModelType
        {
            // Reports Park_DiscountSet as the entity type to the JsonPage base.
            get { return typeof(Park_DiscountSet); }
        }

        public IEnumerable<KeyValue<int, string>> GetBusinesses()
        {
            IEnumerable<KeyValue<int, string>> resArgs = Enumerable.Empty<KeyValue<int, string>>();
            IList<Park_BusinessSet> models = PELVOTO.BLL.Park_BusinessSet.Instance().GetList();
            // Each business becomes a pair keyed by BusinessID with its name as the value; a null
            // list gives an empty sequence.
            if (models != null)
                resArgs = models.Select(b=>new KeyValue<int,string>(b.BusinessID, b.BusinessName));
            return resArgs;
        }

        public IEnumerable<KeyValuePair<int, string>> GetPresentTypes()
        {
            IEnumerable<KeyValuePair<int, string>> resArgs = Enumerable.Empty<KeyValuePair<int, string>>();
            SysTypeProvider sysTypeProvider = new SysTypeProvider();
            // Present-type names come from the system type list under the PresentType category,
            // keyed by the same numbers stored in each record's PresentType.
            return sysTypeProvider.GetSysTypes("PresentType");
        }

        /// <summary>
        /// Copies only the editable fields, including AutoID, from posted data; audit fields are
        /// left for Save to set.
        /// </summary>
        protected virtual void ArgsToModel(dynamic args, Park_DiscountSet model)
        {
            model.AutoID = args.AutoID;
            model.BusinessID = args.BusinessID;
            model.DiscountID = args.DiscountID;
            model.DiscountName = args.DiscountName;
            model.PresentType = args.PresentType;
            model.DiscountRate = args.DiscountRate;
            model.MaxValue = args.MaxValue;
            model.DefaultType = args.DefaultType;
            model.Licensed = args.Licensed;
            model.LicenseCardNo = args.LicenseCardNo;
            model.IssueCoupon = args.IssueCoupon;
            model.CouponName = args.CouponName;
            model.Remark = args.Remark;
            model.DeviceID = args.DeviceID;
        }

        /// <summary>
        /// Copies every field, audit fields included, from a model onto a dynamic object.
        /// </summary>
        protected virtual void ModelToArgs(Park_DiscountSet model, dynamic args)
        {
            args.AutoID = model.AutoID;
            args.BusinessID = model.BusinessID;
            args.DiscountID = model.DiscountID;
            args.DiscountName = model.DiscountName;
            args.PresentType = model.PresentType;
            args.DiscountRate = model.DiscountRate;
            args.MaxValue = model.MaxValue;
            args.DefaultType = model.DefaultType;
            args.Licensed = model.Licensed;
            args.LicenseCardNo = model.LicenseCardNo;
            args.IssueCoupon = model.IssueCoupon;
            args.CouponName = model.CouponName;
            args.Remark = model.Remark;
            args.COperID = model.COperID;
            args.CDateTime = model.CDateTime;
            args.LMOperID = model.LMOperID;
            args.LMDateTime = model.LMDateTime;
            args.DeviceID = model.DeviceID;
        }
    }
}
