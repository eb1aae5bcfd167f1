/*
 * Serves bank-type records for a management page, running the public handler named by "method" and
 * reporting any handler exception as JSON with error -1, the message and the stack trace. Handlers
 * search with paging, save a JSON batch of new or edited banks, delete by comma-separated ids,
 * count banks whose PBankID points at an id, and return single records or the whole list. Every
 * add, update and delete is logged through WriteLog, and adds and updates also clear DataCache.
 */
using System;

namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
	using TordeNia.CardSystem.Function;
	using TordeNia.CardSystem.Role.Entity;
	using System.Collections;
	using System.Collections.Generic;
	using System.Web;
	using System.Reflection;
	using TordeNia.CardSystem.Function.Utils;

	/// <summary>
	/// 银行类型
	/// </summary>
	public class PubBank : BasePage
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			string funName = Request["method"];

			Type thisType = this.GetType();
			MethodInfo theMethod = thisType.GetMethod(funName);

			if (theMethod == null)
			{
				throw new Exception("method is null");
			}
			try
			{
				theMethod.Invoke(this, null);
			}
			catch (Exception ex)
			{
				Hashtable ht = new Hashtable();
				ht["error"] = -1;
				ht["message"] = ex.Message;
				ht["stackTrace"] = ex.StackTrace;
				Response.Write(JSON.Encode(ht));
			}
			finally
			{ }
		}

		#region 查询
		public void SearchPubBank()
		{
			string key = UBB.SafeCode(Request["key"]);
			// The client's pageIndex is zero-based and incremented for the BLL; a missing value
			// converts to 0 and becomes page 1, and a missing pageSize becomes 0.
			int pageIndex = Convert.ToInt32(Request["pageIndex"]);
			pageIndex++;
			int pageSize = Convert.ToInt32(Request["pageSize"]);
			if (pageIndex < 1)
			{
				pageIndex = 1;
			}
			string sortField = Request["sortField"];
			string sortOrder = Request["sortOrder"];

			if (!string.IsNullOrWhiteSpace(key))
			{
				// The key becomes a where clause on BankName with single quotes doubled inside the
				// LIKE pattern; a blank key is passed through unchanged.
				key = " where (BankName like '%" + key.Replace("'", "''") + "%' ) ";
			}
			Hashtable rtJson = BLL.Pub_Bank.Instance().GetList(pageSize, pageIndex, key, sortField, sortOrder);
			string jsonString = JSON.Encode(rtJson);
			Response.Write(jsonString);
		}
		#endregion 查询

		#region 保存
		public void SavePubBank()
		{
			string baseurl = Request.Url.ToString();
			string datas = Request["data"];
			ArrayList saveArr = (ArrayList)JSON.Decode(datas);
			foreach (Hashtable info in saveArr)
			{
				int id = 0;
				try
				{
					// A missing or non-numeric BankID leaves id at 0, so the record is treated as
					// new.
					id = Convert.ToInt32(info["BankID"].ToString());
				}
				catch { }
				Pub_Bank model = new Pub_Bank(info);
				if (id < 1)
				{
					model.CDateTime = DateTime.Now;
					model.COperID = pageMember.OperID;
					model.LMOperID = model.COperID;
					model.LMDateTime = model.CDateTime;
				}
				else
				{
					// On edit, the creation stamps are copied from the stored record and only the
					// last-modified stamps change.
					Pub_Bank oldmodel = BLL.Pub_Bank.Instance().GetModel(id);
					model.CDateTime = oldmodel.CDateTime;
					model.COperID = oldmodel.COperID;
					model.LMDateTime = DateTime.Now;
					model.LMOperID = pageMember.OperID;
				}
				if (id > 0)
				{
					// Messages for each item are appended to one response; for example, a
					// duplicate followed by a valid item gives the duplicate text followed by
					// "success".
					if (BLL.Pub_Bank.Instance().Exists(model.BankName, id))
					{
						Response.Write("已存在相同名称，请重新输入!");
						continue;
					}
					try
					{
						BLL.Pub_Bank.Instance().Update(model);
						Response.Write("success");

						// The fourth WriteLog argument is 2 after an update, 1 after an add and 3
						// after a delete.
						WriteLog("", "", 13, 2, BasePage.T("银行类型"), model.BankName, 0, 0, "");

						DataCache.ClearCache();
					}
					catch (Exception ex)
					{
						Response.Write(ex.Message.ToString());
					}
				}
				else
				{
					if (BLL.Pub_Bank.Instance().Exists(model.BankName, id))
					{
						Response.Write("已存在相同名称，请重新输入!");
						continue;
					}
					try
					{
						BLL.Pub_Bank.Instance().Add(model);
						Response.Write("success");

						WriteLog("", "", 13, 1, BasePage.T("银行类型"), model.BankName, 0, 0, "");

						DataCache.ClearCache();
					}
					catch (Exception ex)
					{
						Response.Write(ex.Message.ToString());
					}
				}
			}
		}
		#endregion 保存

		#region 删除
		public void RemovePubBank()
		{
			string id = Request["id"];
			if (string.IsNullOrEmpty(id))
				return;
			// Each record is fetched before deletion so its name can be logged; a non-numeric id
			// throws at Convert, stopping the remaining ids, and Page_Load reports it. Nothing is
			// written on success.
			string[] idlist = id.Split(new char[] { ',' });
			for (int i = 0, length = idlist.Length; i < length; i++)
			{
				string _id = idlist[i];
				Pub_Bank model = BLL.Pub_Bank.Instance().GetModel(Convert.ToInt32(_id));
				BLL.Pub_Bank.Instance().Delete(Convert.ToInt32(_id));

				WriteLog("", "", 13, 3, BasePage.T("银行类型"), model.BankName, 0, 0, "");
			}
		}
		#endregion 删除

		#region 删除必检查
		public void RemovePubBankCheck()
		{
			string id = Request["id"];
			int bankId;
			// An unparseable id leaves bankId at 0; the written rowCount comes back through the
			// ref argument and counts banks whose PBankID equals the id.
			int.TryParse(id, out bankId);
			int rowCount = 0;
			IList<Pub_Bank> list = BLL.Pub_Bank.Instance().GetList(100, 1, " where PBankID=" + bankId, "", ref rowCount);
			Response.Write(rowCount.ToString());
		}
		#endregion 删除必检查

		#region 方法
		#region 获取银行实体
		public void GetPubBankInfo()
		{
			try
			{
				string id = Request["id"];
				Pub_Bank PubBankModel = BLL.Pub_Bank.Instance().GetModel(Convert.ToInt32(id));
				string jsonString = JSON.Encode(PubBankModel);
				Response.Write(jsonString);
			}
			catch (Exception ex)
			{
				Response.Write(ex.Message.ToString());
			}
		}
		/// <summary>
		/// Writes only the bank name; on any failure the response stays empty.
		/// </summary>
		public void GetPubBankInfoName()
		{
			try
			{
				string id = Request["id"];
				Pub_Bank PubBankModel = BLL.Pub_Bank.Instance().GetModel(Convert.ToInt32(id));
				Response.Write(PubBankModel.BankName);
			}
			catch (Exception)
			{ }
		}
		#endregion 获取银行实体

		#region 返回银行类型JSON文本
		public void GetAll()
		{
			IList<Pub_Bank> list = BLL.Pub_Bank.Instance().GetList();
			Response.Write(JSON.Encode(list));
		}
		#endregion 返回银行类型JSON文本

		#endregion 方法

	}
}
