/*
 * Serves free-period records of a tariff (name, start and end time, remark) as a JSON page over
 * the Park_FreePeriod business layer. Gets projects every record with times formatted as HH:mm,
 * and GetsByID filters that projection by tariff. Get loads one record for editing or prepares a
 * blank one. Save inserts or updates from dynamic arguments and stamps the current operator and
 * time. Delete removes an existing record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using PELVOTO.Entity;
using Park_FreePeriodBLL = PELVOTO.BLL.Park_FreePeriod;
using PELVOTO.WebUI.Base;

namespace PELVOTO.WebUI.Business.ParkFreePeriod
{
	public class Service : JsonPage
	{
		public dynamic Gets()
		{
			// Starts as an empty sequence, so callers get no rows rather than null when the list
			// is null or empty.
			var rtnData = Enumerable.Empty<object>();
			var list = Park_FreePeriodBLL.Instance().GetList();
			if (list != null && list.Count > 0)
			{
				rtnData = list.Select(record => new
				{
                    AutoID =record.AutoID,
                    TariffID =record.TariffID,
                    FreePeriodName =record.FreePeriodName,
                    StTime =record.StTime.ToString("HH:mm"),
                    EndTime =record.EndTime.ToString("HH:mm"),
                    Remark =record.Remark,
                    COperID =record.COperID,
                    CDateTime =record.CDateTime,
                    LMOperID =record.LMOperID,
                    LMDateTime =record.LMDateTime,								
				});
			}
			return rtnData;
		}

		public object GetsByID(int id)
		{
			IEnumerable<dynamic> list = Gets();
			// Compares the dynamic TariffID of each projected row, so an id of 3 keeps only rows
			// whose TariffID is 3.
			return list.Where(i => i.TariffID == id);
		}


		public object Get(dynamic args)
		{
			Park_FreePeriod model = null;
			int id = args.ID;
            int i_tariffid = args.TID;
			if (id > 0)
			{
				model = Park_FreePeriodBLL.Instance().GetModel(id);
                // A record that belongs to a different tariff is treated as not found, so Get
                // returns null.
                if (model != null && model.TariffID != i_tariffid)
                {
                    model = null;
                }
			}
			else
			{
				// An ID of zero or less yields a blank record already set to the requested tariff.
				model = new Park_FreePeriod();
                model.TariffID = i_tariffid;
			}
			if (model != null)
			{
				return new
				{
					AutoID = model.AutoID,
					TariffID = model.TariffID,
					FreePeriodName = model.FreePeriodName,
					StTime = model.StTime.ToString("HH:mm"),
					EndTime = model.EndTime.ToString("HH:mm"),
					Remark = model.Remark    
				
				};
			}
			return model;
		}


		public bool Save(dynamic args)
		{
			var rtn = false;
			Park_FreePeriod model = null;
			// AutoID 0 means insert. Any other value is loaded and updated, and the method returns
			// false if no record has that id.
			if (args.AutoID == 0)
			{
				model = new Park_FreePeriod();
				ArgsToModel(args, model);
				model.COperID = (short)pageMember.OperID;
				model.CDateTime = DateTime.Now;
				model.LMOperID = (short)pageMember.OperID;
				model.LMDateTime = DateTime.Now;
				// Only an Add result greater than 0 counts as success.
				rtn = Park_FreePeriodBLL.Instance().Add(model)>0 ;
			}
			else
			{
				model = Park_FreePeriodBLL.Instance().GetModel(args.AutoID);
				if (model != null)
				{
					ArgsToModel(args, model);
					model.LMOperID = (short)pageMember.OperID;
					model.LMDateTime = DateTime.Now;
					rtn = Park_FreePeriodBLL.Instance().Update(model);
				}
			}
			return rtn;
		}

		public bool Delete(int id)
		{
			var model = Park_FreePeriodBLL.Instance().GetModel(id);
			// Checks that the record exists first, so a missing id returns false without calling
			// the business-layer Delete.
			if (model != null) return Park_FreePeriodBLL.Instance().Delete(id);
			return false;
		}

		protected override Type ModelType
		{
			get { return typeof(Park_FreePeriod); }
		}

		protected virtual void ArgsToModel(dynamic args, Park_FreePeriod model)
		{
			model.AutoID = args.AutoID;
			model.TariffID = args.TariffID;
			model.FreePeriodName = args.FreePeriodName;
			model.StTime = args.StTime;
			model.EndTime = args.EndTime;
			model.Remark = args.Remark;
		}

		/// <summary>
		/// Also copies the audit fields, which ArgsToModel leaves for Save to set.
		/// </summary>
		protected virtual void ModelToArgs(Park_FreePeriod model, dynamic args)
		{
			args.AutoID = model.AutoID;
			args.TariffID = model.TariffID;
			args.FreePeriodName = model.FreePeriodName;
			args.StTime = model.StTime;
			args.EndTime = model.EndTime;
			args.Remark = model.Remark;
			args.COperID = model.COperID;
			args.CDateTime = model.CDateTime;
			args.LMOperID = model.LMOperID;
			args.LMDateTime = model.LMDateTime;
		}
	}
}
