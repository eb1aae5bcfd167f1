/*
 * Copies a monthly parking preferential record's fields between dynamic request arguments and the
 * Park_MonthPreferential entity, and reports that entity type through the ModelType override.
 * ArgsToModel supplies the editable values for Save in the other part of the class, while
 * ModelToArgs also carries the audit fields outward.
 */
using System;
using System.Web;
using PELVOTO.Entity;

namespace PELVOTO.WebUI.Business.ParkMonthPreferential
{
    partial class Service
    {
        protected override Type ModelType
        {
            get { return typeof(Park_MonthPreferential); }
        }
        /// <summary>
        /// Writes only the five editable fields and leaves the creator and last-modified fields
        /// untouched, so Save can stamp those itself.
        /// </summary>
        protected virtual void ArgsToModel(dynamic args, Park_MonthPreferential model)
        {
            model.AutoID = args.AutoID;
            model.PreferentialType = args.PreferentialType;    //优惠类型
            model.Months = args.Months;    //月份数量
            model.Preferential = args.Preferential;    //优惠折扣
            model.Remark = args.Remark;    //备注
        }
        protected virtual void ModelToArgs(Park_MonthPreferential model, dynamic args)
        {
            args.AutoID = model.AutoID;
            args.PreferentialType = model.PreferentialType;
            args.Months = model.Months;
            args.Preferential = model.Preferential;
            args.Remark = model.Remark;
            args.COperID = model.COperID;
            args.CDateTime = model.CDateTime;
            args.LMOperID = model.LMOperID;
            args.LMDateTime = model.LMDateTime;

        }
    }
}
