/*
 * Uploads pending parking-space maps and navigation maps from the local database to the CATone
 * park web service, each on its own background thread. StartProcess calls StartCatoneProcess,
 * which starts both threads only when the cat.enable setting allows it. Each thread polls the
 * inherited Status and repeats a cycle until it becomes CLOSED. In each cycle it asks
 * UploadService for unuploaded records, loads each map by its PKV, and sends it through
 * UpdateBerthMap with the configured cat.areaID. A record is marked uploaded only when that call
 * returns ErrCode 0, and every failure is logged to both Logger and LogListView.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Util;
using tordenia.os.Pub.Upload;
using System.Threading;
using tordenia.os.Park.Berth;
using tordenia.os.CATone;
using System;
using tordenia.os.Park.NetMapObject;
using System.Collections.Generic;

namespace tordenia.WSConsole
{


	/// <summary>
	/// 客户通讯器,定期上传车位地图到车安通平台
	/// </summary>
	public class ClientCommunicatorDefault : ClientCommunicator
	{
		public ClientCommunicatorDefault(string ip, int port)
			: base(ip, port)
		{
		}



		/// <summary>
		/// The only work added on start is the CATone upload threads.
		/// </summary>
		protected override void StartProcess()
		{
			StartCatoneProcess();
		}

		/// <summary>
		/// 准备cat线程
		/// </summary>
		protected void StartCatoneProcess()
		{
			Thread catThread = null;
			string enable = Config.Get("cat.enable");
			// The match is exact and case-sensitive, so values such as "True" or "yes" leave both
			// threads unstarted.
			if ("true".Equals(enable) || "1".Equals(enable))
			{
				catThread = new Thread(new ThreadStart(UpdatePlsMapToCat));
				// Being background threads, they do not keep the process alive on exit; no
				// reference to either thread is kept.
				catThread.IsBackground = true;
				catThread.Start();

				catThread = new Thread(new ThreadStart(UpdatePlsNavMapToCat));
				catThread.IsBackground = true;
				catThread.Start();
			}
		}
		/// <summary>
		/// 上传停车场标注图片
		/// </summary>
		protected void UpdatePlsMapToCat()
		{
			// firstPass starts true so the first pass runs at once; after that each pass waits up to
			// waitCount ms (300000 ms, five minutes) before querying again.
			bool firstPass = true;
			int waitCount = 300000;
			int currCount = 0;
			while (Status != CommunicatorStatus.CLOSED)
			{
				// Sleeping in 200 ms steps means a CLOSED status is noticed within about 200 ms.
				// For example, 300000 / 200 gives 1500 sleeps for a full interval.
				while (!firstPass && Status != CommunicatorStatus.CLOSED && currCount < waitCount)
				{
					Thread.Sleep(200);
					currCount += 200;
				}

				if (Status == CommunicatorStatus.CLOSED)
				{
					break;
				}

				// Resetting here restarts the interval. A pass that finds nothing goes back to the
				// wait loop, so it also waits the full five minutes.
				currCount = 0;
				firstPass = false;
				List<UploadModel> uploadList = null;
				UploadService service = ObjectFactory.GetService<UploadService>();
				// The same service instance later marks records as uploaded, so the local database
				// setting applies to both the query and the update.
				service.DBType = DBType.Local;
				try
				{
					uploadList = service.GetUnuploadPlsMapList();
				}
				catch (Exception ex)
				{
					Logger.GetRoot().Error("获取所有未上传的车位地图列表时出现错误。", ex);
					LogListView.Error(LogType.LOCAL, "获取所有未上传的车位地图列表时出现错误：" + ex.Message);
				}

				// A failed query leaves uploadList null and is treated like an empty list.
				if (uploadList == null || uploadList.Count == 0)
				{
					continue;
				}
				Logger.GetRoot().Info(string.Format("正在更新车位地图到车安通[{0}]......", uploadList.Count));
				LogListView.Info(LogType.LOCAL, string.Format("正在更新车位地图到车安通[{0}]......", uploadList.Count));
				ResResult result = new ResResult();
				// Records that share a PKV are sent once per pass. Only the first is marked
				// uploaded; later duplicates stay unmarked in this pass.
				HashSet<String> mapSet = new HashSet<String>();
				BerthService service2 = ObjectFactory.GetService<BerthService>();
				foreach (UploadModel p in uploadList)
				{
					if (Status == CommunicatorStatus.CLOSED)
					{
						break;
					}
					if (mapSet.Contains(p.PKV))
					{
						Logger.GetRoot().Debug("已上传的地图："+p.PKV);
						continue;
					}
					mapSet.Add(p.PKV);
					BerthMapInfo bean = null;
					try
					{
						// A non-numeric PKV makes int.Parse throw. The catch below logs it and the
						// record is skipped.
						bean = service2.GetBerthMapInfo(int.Parse(p.PKV));
						if (bean == null)
						{
							Logger.GetRoot().Error(string.Format("车位地图【{0}】不存在", p.PKV));
							LogListView.Error(LogType.LOCAL, string.Format("车位地图【{0}】不存在", p.PKV));
						}
					}
					catch (Exception ex)
					{
						Logger.GetRoot().Error(string.Format("获取车位地图【{0}】时出现错误: {1}", p.PKV, ex.Message));
						LogListView.Error(LogType.LOCAL, string.Format("获取车位地图【{0}】时出现错误: {1}", p.PKV, ex.Message));
					}
					if(bean == null)
					{
						continue;
					}
					try
					{
						ParkService catWS = ObjectFactory.GetCatWebService<ParkService>("BasicHttpBinding_CAToneParkService");
						// A missing or non-numeric cat.areaID throws inside this try and is
						// handled as a failed upload.
						result = catWS.UpdateBerthMap(int.Parse(Config.Get("cat.areaID")), bean.MapNo, bean.MapName, bean.ImgData);
						if (result.ErrCode != 0)
						{
							Logger.GetRoot().Error(string.Format("更新车位地图【{0}】到车安通失败: {1}", bean.MapNo, result.ErrMsg));
							LogListView.Error(LogType.LOCAL, string.Format("更新车位地图【{0}】到车安通失败: {1}", bean.MapNo, result.ErrMsg));
						}
					}
					catch (Exception ex)
					{
						// result may still hold the previous record's successful reply. Setting
						// ErrCode here keeps the success step below from marking this record.
						result.ErrCode = 1;
						Logger.GetRoot().Error(string.Format("更新车位地图【{0}】到车安通失败: {1}", bean.MapNo, ex.Message));
						LogListView.Error(LogType.LOCAL, string.Format("更新车位地图【{0}】到车安通失败: {1}", bean.MapNo, ex.Message));
					}
					if (result.ErrCode == 0)
					{
						try
						{
							int i = service.UpdateUploadSuccess(p);
							// A return of 0 is only logged as a warning, and the loop moves on to
							// the next record.
							if (i == 0)
							{
								Logger.GetRoot().Warn(string.Format("更新上传记录【{0}】状态失败。", p.AutoId));
								LogListView.Warn(LogType.LOCAL, string.Format("更新上传记录【{0}】状态失败。", p.AutoId));
							}
						}
						catch (Exception ex)
						{
							Logger.GetRoot().Error(string.Format("更新上传记录【{0}】状态失败：{1}", p.AutoId, ex.Message));
							LogListView.Error(LogType.LOCAL, string.Format("更新上传记录【{0}】状态失败：{1}", p.AutoId, ex.Message));
						}
					}
				}

				// Failed records are not marked; this message is logged once the loop has run
				// through all records or stopped early on CLOSED.
				Logger.GetRoot().Info(string.Format("更新车位地图到车安通完成。"));
				LogListView.Info(LogType.LOCAL, string.Format("更新车位地图到车安通完成。"));
			}
			Logger.GetRoot().Debug("退出线程UpdatePlsMapToCat。");
		}

		/// <summary>
		/// 上传导航地图
		/// </summary>
		protected void UpdatePlsNavMapToCat()
		{
			// The timing, stop checks and dedup work as in UpdatePlsMapToCat; only the query, the
			// lookup service and the fields sent differ.
			bool firstPass = true;
			int waitCount = 300000;
			int currCount = 0;
			while (Status != CommunicatorStatus.CLOSED)
			{
				while (!firstPass && Status != CommunicatorStatus.CLOSED && currCount < waitCount)
				{
					Thread.Sleep(200);
					currCount += 200;
				}

				if (Status == CommunicatorStatus.CLOSED)
				{
					break;
				}

				currCount = 0;
				firstPass = false;
				List<UploadModel> uploadList = null;
				UploadService service = ObjectFactory.GetService<UploadService>();
				service.DBType = DBType.Local;
				try
				{
					uploadList = service.GetUnuploadPlsNavMapList();
				}
				catch (Exception ex)
				{
					Logger.GetRoot().Error("获取所有未上传的导航地图列表时出现错误。", ex);
					LogListView.Error(LogType.LOCAL, "获取所有未上传的导航地图列表时出现错误：" + ex.Message);
				}

				if (uploadList == null || uploadList.Count == 0)
				{
					continue;
				}
				Logger.GetRoot().Info(string.Format("正在更新导航地图到车安通[{0}]......", uploadList.Count));
				LogListView.Info(LogType.LOCAL, string.Format("正在更新导航地图到车安通[{0}]......", uploadList.Count));
				ResResult result = new ResResult();
				HashSet<String> mapSet = new HashSet<String>();
				NetMapObjectService service2 = ObjectFactory.GetService<NetMapObjectService>();
				foreach (UploadModel p in uploadList)
				{
					if (Status == CommunicatorStatus.CLOSED)
					{
						break;
					}
					if (mapSet.Contains(p.PKV))
					{
						Logger.GetRoot().Debug("已上传的地图：" + p.PKV);
						continue;
					}
					mapSet.Add(p.PKV);
					NetMapObjectModel bean = null;
					try
					{
						ResResult res = service2.GetNetMapObject(p.PKV);
						// A null reply or empty Data2 counts as a missing map.
						if (res == null||res.Data2 ==null)
						{
							Logger.GetRoot().Error(string.Format("导航地图【{0}】不存在", p.PKV));
							LogListView.Error(LogType.LOCAL, string.Format("导航地图【{0}】不存在", p.PKV));
						}
						else
						{
							// If Data2 is some other type, the as-cast yields null and the record
							// is skipped below.
							bean = res.Data2 as NetMapObjectModel;
						}
					}
					catch (Exception ex)
					{
						Logger.GetRoot().Error(string.Format("获取导航地图【{0}】时出现错误: {1}", p.PKV, ex.Message));
						LogListView.Error(LogType.LOCAL, string.Format("获取导航地图【{0}】时出现错误: {1}", p.PKV, ex.Message));
					}
					if (bean == null)
					{
						continue;
					}
					try
					{
						ParkService catWS = ObjectFactory.GetCatWebService<ParkService>("BasicHttpBinding_CAToneParkService");
						// The navigation object's No is sent as the map number.
						result = catWS.UpdateBerthMap(int.Parse(Config.Get("cat.areaID")), bean.No, ((BerthMapInfo)bean).MapName, ((BerthMapInfo)bean).ImgData);
						if (result.ErrCode != 0)
						{
							Logger.GetRoot().Error(string.Format("更新导航地图【{0}】到车安通失败: {1}", ((BerthMapInfo)bean).MapNo, result.ErrMsg));
							LogListView.Error(LogType.LOCAL, string.Format("更新导航地图【{0}】到车安通失败: {1}", ((BerthMapInfo)bean).MapNo, result.ErrMsg));
						}
					}
					catch (Exception ex)
					{
						// As in the parking-map thread, this prevents a stale success reply from
						// marking the record.
						result.ErrCode = 1;
						Logger.GetRoot().Error(string.Format("更新导航地图【{0}】到车安通失败: {1}", ((BerthMapInfo)bean).MapNo, ex.Message));
						LogListView.Error(LogType.LOCAL, string.Format("更新导航地图【{0}】到车安通失败: {1}", ((BerthMapInfo)bean).MapNo, ex.Message));
					}
					if (result.ErrCode == 0)
					{
						try
						{
							// Success is recorded through the same UploadService that produced the
							// pending list.
							int i = service.UpdateUploadSuccess(p);
							if (i == 0)
							{
								Logger.GetRoot().Warn(string.Format("更新上传记录【{0}】状态失败。", p.AutoId));
								LogListView.Warn(LogType.LOCAL, string.Format("更新上传记录【{0}】状态失败。", p.AutoId));
							}
						}
						catch (Exception ex)
						{
							Logger.GetRoot().Error(string.Format("更新上传记录【{0}】状态失败：{1}", p.AutoId, ex.Message));
							LogListView.Error(LogType.LOCAL, string.Format("更新上传记录【{0}】状态失败：{1}", p.AutoId, ex.Message));
						}
					}
				}

				Logger.GetRoot().Info(string.Format("更新导航地图到车安通完成。"));
				LogListView.Info(LogType.LOCAL, string.Format("更新导航地图到车安通完成。"));
			}
			// This is reached only after Status becomes CLOSED.
			Logger.GetRoot().Debug("退出线程UpdatePlsNavMapToCat。");
		}
	}
}
