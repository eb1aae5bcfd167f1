/*
 * Serves listing, fetching, deleting and saving of blacklist remark records. Each action calls the
 * Park_BlackRemark business singleton and wraps what it returns in a JSON result. Save reads a
 * JSON body and branches on BlackRemID: zero inserts a new record, and any other value edits the
 * stored one. Both branches reject a remark name that already exists before writing.
 */
using TordeNia.Web.Handlers;
using System;
using System.Collections;
using System.Linq;

namespace PELVOTO.WebUI.Business.ParkBlackRemark
{
	public class Service : DefaultHandler
	{
		public TordeNia.Web.Result.JsonResult Gets()
		{
			var resultData = new Hashtable();
			var Park_BlackRemark_list = PELVOTO.BLL.Park_BlackRemark.Instance().GetList();
			// A null or empty list returns an empty Hashtable, so the client gets neither a data
			// nor a count key.
			if (Park_BlackRemark_list != null && Park_BlackRemark_list.Count > 0)
			{
				resultData.Add("data", Park_BlackRemark_list.ToList());
				resultData.Add("count", Park_BlackRemark_list.Count());
			}
			return new TordeNia.Web.Result.JsonResult { Data = resultData };
		}


		/// <param name="id">记录号</param>
		public TordeNia.Web.Result.ActionResult Get(int id)
		{
			var result = new object();
			if (id > 0)
			{
				result = PELVOTO.BLL.Park_BlackRemark.Instance().GetModel(id);
			}
			else
			{
				// An id of zero or below skips the lookup and returns a placeholder for a
				// new-record form.
				result = new
				{
					Id = 0,
					Name = "新建",
				};
			}
			return new TordeNia.Web.Result.JsonResult { Data = result };
		}

		/// <param name="id">记录号</param>
		public TordeNia.Web.Result.ActionResult Delete(int id)
		{
			try
			{
				var ok = PELVOTO.BLL.Park_BlackRemark.Instance().Delete(id);
			}
			catch (Exception ex)
			{
				// Any exception from the delete is turned into false instead of propagating.
				return new TordeNia.Web.Result.JsonResult { Data = false };
			}
			return new TordeNia.Web.Result.JsonResult { Data = true };
		}



		public TordeNia.Web.Result.ActionResult Save([Bind(Format = Format.Json)] dynamic json)
		{
			var entity = new PELVOTO.Entity.Park_BlackRemark();
			bool ExistsResult;
			int result;
			#region -- 新增 Add
			// An empty or missing remark ends the save with false before any duplicate check or
			// write.
			if (string.IsNullOrEmpty(json.BlackRemark)) return new TordeNia.Web.Result.JsonResult() { Data = false };
			entity.BlackRemark = json.BlackRemark;
			if (json.BlackRemID == 0)
			{
				ExistsResult = PELVOTO.BLL.Park_BlackRemark.Instance().Exists(false, 0, entity.BlackRemark);
				if (ExistsResult)
				{
					throw new Exception(entity.BlackRemark + " -- 黑名单种类名称已存在！");
				}
				entity.COperID = (int)base.OperID;
				entity.CDateTime = DateTime.Now;
				entity.LMOperID = (int)base.OperID;
				entity.LMDateTime = DateTime.Now;
				try
				{
					result = PELVOTO.BLL.Park_BlackRemark.Instance().Add(entity);
					if (result < 1)
					{
						throw new Exception("新增失败！");
					}
				}
				catch (Exception ex)
				{
					// This also catches the exception thrown for a result below 1, so both cases
					// surface with the same message.
					throw new Exception("新增失败！");
				}
			}
			#endregion
			#region --  修改 Edit
			else
			{
				ExistsResult = PELVOTO.BLL.Park_BlackRemark.Instance().Exists(true, json.BlackRemID, entity.BlackRemark);
				if (ExistsResult)
				{
					throw new Exception(entity.BlackRemark + " -- 黑名单种类名称已存在！");
				}
				// Reloading the stored record keeps its creator fields; only the remark and
				// last-modified fields are overwritten.
				entity = PELVOTO.BLL.Park_BlackRemark.Instance().GetModel(json.BlackRemID);
				entity.BlackRemark = json.BlackRemark;
				entity.LMOperID = (int)base.OperID;
				entity.LMDateTime = DateTime.Now;
				try
				{
					PELVOTO.BLL.Park_BlackRemark.Instance().Update(entity);
				}
				catch (Exception ex)
				{
					throw new Exception("修改失败！");
				}
			}
			return new TordeNia.Web.Result.JsonResult { Data = true };
			#endregion
		}

		public Service()
		{
		}
	}
}
