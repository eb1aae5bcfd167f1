/*
 * Fetches a car park's gate controllers from the central server and opens gates there. Each remote
 * call looks up the area's parameters, builds the central service URL and passes the app secret,
 * protocol and area id to CaCenterUtil. A failed packet is turned into a ResResult with a nonzero
 * code. GetControllerListAndSave replaces the park's locally stored controllers with the fetched
 * list inside a DAO transaction. OpenGateByNo resolves a controller number through that local
 * table and then calls OpenGate with the device id.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using log4net;
using Newtonsoft.Json.Linq;
namespace tordenia.os.CATone.Controller
{
	/// <summary>
	/// 控制机数据服务。
	/// </summary>
	public class ControllerBusiness : ControllerService
	{
		/// <summary>
		/// The DAO is created on first use and reused for the life of this instance.
		/// </summary>
		private ControllerDao _controllerDao = null;
		private ControllerDao ControllerDao
		{
			get
			{
				if (_controllerDao == null)
				{
					_controllerDao = ObjectFactory.GetDao<ControllerDao>();
				}
				return _controllerDao;
			}
		}

		/// <summary>
		/// 从中央服务器获取指定车场的控制机列表并保存到车安通。
		/// <param name="areaId">车场编号。</param>
		/// <param name="userId">更新操作者ID。</param>
		/// <param name="opFrom">操作来源类型。</param>
		/// </summary>
		public ResResult GetControllerListAndSave(int areaId, int userId, int opFrom)
		{
			// A failed fetch returns before the transaction begins, so the locally stored
			// controllers are kept when the central server fails.
			ResResult result = GetControllerList(areaId);
			if (result.ErrCode != 0) return result;

			ControllerDao.BeginTransaction();
			try
			{
				// Because of the early return this condition always holds. All controllers of the
				// area are deleted before the fetched ones are inserted.
				if (result.ErrCode == 0)
				{
					// The delete and the inserts share one transaction. A successful fetch of an
					// empty list leaves the area with no controllers, and a failing insert rolls
					// the delete back.
					ControllerDao.DeleteController(areaId);
				}
				if (result.List != null && result.List.Count > 0)
				{
					foreach (ControllerModel controllerInfo in result.List)
					{
						controllerInfo.CreateOperID = userId; controllerInfo.UpdateOperID = userId;
						ControllerDao.AddController(controllerInfo);
					}
				}
				ControllerDao.CommitTransaction();
			}
			catch (Exception e)
			{
				ControllerDao.RollbackTransaction();
				// The fetched List stays in the result, but ErrCode 1 marks the save as failed.
				result.ErrCode = 1; result.ErrMsg = "保存控制机信息时出现错误";
				Logger.GetRoot().Error(string.Format("保存指定车场【{0}】的控制机信息列表到车安通时出现错误：", areaId), e);
			}
			return result;
		}

		/// <summary>
		/// 从中央服务器获取指定车场的控制机列表。
		/// </summary>
		public ResResult GetControllerList(int areaId)
		{
			ResResult result = new ResResult();
			try
			{
				AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);
				string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
				ResJsonPacket packet = CaCenterUtil.GetControllerList(url, areaParams.AppSecret, areaParams.Protocol, areaParams.AreaID);
				if (packet.Status)
				{
					result.List = ConvertToControllers(areaId, packet.Data);
				}
				else
				{
					// A failed packet whose Code is 0 is reported as 1, so failure always gives a
					// nonzero ErrCode. For example, Code 0 becomes 1 and Code 5 stays 5.
					result.ErrCode = packet.Code == 0 ? 1 : packet.Code; result.ErrMsg = packet.Message;
				}
			}
			catch (Exception e)
			{
				result.ErrCode = 1; result.ErrMsg = e.Message;
				Logger.GetRoot().Error(string.Format("获取指定车场【{0}】的控制机信息列表", areaId), e);
			}
			return result;
		}

		/// <summary>
		/// 从中央服务器获取指定车场的入场控制机列表。
		/// </summary>
		public ResResult GetInControllerList(int areaId)
		{
			ResResult result = new ResResult();
			try
			{
				AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);
				string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
				ResJsonPacket packet = CaCenterUtil.GetInControllerList(url, areaParams.AppSecret, areaParams.Protocol, areaParams.AreaID);
				if (packet.Status)
				{
					result.List = ConvertToControllers(areaId, packet.Data);
				}
				else
				{
					result.ErrCode = packet.Code == 0 ? 1 : packet.Code; result.ErrMsg = packet.Message;
				}
			}
			catch (Exception e)
			{
				result.ErrCode = 1; result.ErrMsg = e.Message;
				Logger.GetRoot().Error(string.Format("获取指定车场【{0}】的入场控制机信息列表", areaId), e);
			}
			return result;
		}

		/// <summary>
		/// 从中央服务器获取指定车场的出场控制机列表。
		/// </summary>
		public ResResult GetOutControllerList(int areaId)
		{
			ResResult result = new ResResult();
			try
			{
				AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);
				string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
				ResJsonPacket packet = CaCenterUtil.GetOutControllerList(url, areaParams.AppSecret, areaParams.Protocol, areaParams.AreaID);
				if (packet.Status)
				{
					result.List = ConvertToControllers(areaId, packet.Data);
				}
				else
				{
					result.ErrCode = packet.Code == 0 ? 1 : packet.Code; result.ErrMsg = packet.Message;
				}
			}
			catch (Exception e)
			{
				result.ErrCode = 1; result.ErrMsg = e.Message;
				Logger.GetRoot().Error(string.Format("获取指定车场【{0}】的出场控制机信息列表", areaId), e);
			}
			return result;
		}

		private List<ResultData> ConvertToControllers(int areaId, JToken datas)
		{
			// Null data gives a null List. Data that is not an array, a missing key or a
			// non-integer deviceID throws, and the caller catches it and returns ErrCode 1.
			if (datas == null) return null;
			JArray jArray = datas as JArray;
			List<ResultData> list = new List<ResultData>();
			foreach (JToken jToken in jArray)
			{
				ControllerModel item = new ControllerModel();
				item.ControllerNo = jToken["controllerNo"].ToString();
				item.FullName = jToken["fullName"].ToString(); 
				// AreaID comes from the request argument, not from the JSON.
				item.DeviceID = int.Parse(jToken["deviceID"].ToString()); item.AreaID = areaId;
				list.Add(item);
			}
			return list;
		}

		/// <summary>
		/// 控制开闸。
		/// </summary>
		public ResResult OpenGate(int areaId, int deviceId, int opUserId)
		{
			ResResult result = new ResResult();
			try
			{
				AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);
				string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
				ResJsonPacket packet = CaCenterUtil.OpenGate(url, areaParams.AppSecret, deviceId, areaParams.Protocol, areaParams.AreaID);
				// Only a failure sets fields. On success the result is returned as constructed.
				if (!packet.Status)
				{
					result.ErrCode = packet.Code == 0 ? 1 : packet.Code; result.ErrMsg = packet.Message;
				}
			}
			catch (Exception e)
			{
				result.ErrCode = 1; result.ErrMsg = e.Message; Logger.GetRoot().Error(string.Format("【车场={0}，设备={1}，操作者={2}】开闸时出现错误：", areaId, deviceId, opUserId), e);
			}
			return result;
		}

		/// <summary>
		/// 通过设备简号控制开闸。
		/// </summary>
		public ResResult OpenGateByNo(int areaId, string deviceNo, int opUserId)
		{
			ResResult result = null;
			try
			{
				// The controller number is resolved through the local table that
				// GetControllerListAndSave fills, so a controller that has not been saved there
				// cannot be opened by number.
				ControllerModel controllerInfo = ControllerDao.GetControllerByNo(areaId, deviceNo);
				// An unknown number returns code 1 without contacting the central server.
				if (controllerInfo == null) return new ResResult(1, "控制机不存在");
				result = OpenGate(areaId, controllerInfo.DeviceID, opUserId);
			}
			catch (Exception e)
			{
				result = new ResResult(1, e.Message); Logger.GetRoot().Error(string.Format("【车场={0}，设备={1}，操作者={2}】开闸时出现错误：", areaId, deviceNo, opUserId), e);
			}
			return result;
		}
	}
}
