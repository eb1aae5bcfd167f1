using System;
using System.Collections.Generic;
using MELTERIA.Entity;
using ALROREN.AC.Monitor.Models;
using ALROREN.AC.Services.Packages;
using ALROREN.AM.Monitor.Services;

namespace ALROREN.AC.Monitor.Interface
{
	public interface IDataService
	{
		/// <summary>
		/// 根据数据库中配置的内容，创建电梯设备。
		/// </summary>
		/// <returns>设备以及下属单元的集合。</returns>
		IEnumerable<ElevDevice> CreateDevices();

		/// <summary>
		/// 写入0x2282报文数据库日志
		/// </summary>
		/// <param name="device"></param>
		/// <param name="package"></param>
		void Log(ElevDevice device, X2282ResPackage package);

		/// <summary>
		/// 写入0x24F2报文数据库日志
		/// </summary>
		/// <param name="device"></param>
		/// <param name="package"></param>
		void Log(ElevDevice device, X24F2ResPackage package);

		/// <summary>
		/// This overload has no guest flag.
		/// </summary>
		void WriteRecord(string controllerNo, short relayNo, string cardId, int cardMaterial, DateTime ioDateTime, int openMode);
		/// <summary>
		/// 写入通行或刷卡纪录
		/// </summary>
		/// <param name="controllerNo">控制器编号</param>
		/// <param name="relayNo">楼层编号</param>
		/// <param name="cardId">卡号</param>
		/// <param name="cardMaterial">卡物理ID</param>
		/// <param name="ioDateTime">刷卡时间</param>
		/// <param name="openMode">开门方式</param>
		/// <param name="isGuest">临时卡标识</param>
		void WriteRecord(string controllerNo, short relayNo, string cardId, int cardMaterial, DateTime ioDateTime, int openMode, bool isGuest);
		/// <summary>
		/// 写入通行或刷卡纪录
		/// </summary>
		/// <param name="controllerNo">控制器编号</param>
		/// <param name="relayNo">楼层编号</param>
		/// <param name="cardId">卡号</param>
		/// <param name="cardMaterial">卡物理ID</param>
		/// <param name="ioDateTime">刷卡时间</param>
		/// <param name="openMode">开门方式</param>
		/// <param name="isGuest">临时卡标识</param>
		/// <param name="floorSelectorAddr">楼层控制器地址</param>
		void WriteRecord(string controllerNo, short relayNo, string cardId, int cardMaterial, DateTime ioDateTime, int openMode, bool isGuest, int deviceType, int floorSelectorAddr);

		/// <summary>
		/// 电梯0x2273报文显示处理
		/// </summary>
		/// <param name="cardId"></param>
		/// <param name="cardMaterial"></param>
		/// <param name="openMode"></param>
		/// <param name="isGuest"></param>
		/// <returns></returns>
		bool ShowLight(ref string cardId, int cardMaterial, ref int openMode, out bool isGuest);

		/// <summary>
		/// This overload takes an audio number and an examine order instead of a card ID.
		/// </summary>
		bool ShowLight(string audioNo, Pub_ExamineOrder examineOrder, int cardMaterial, ref int openMode);

		/// <summary>
		/// 电梯0x2286报文授权处理（新数据库逻辑）
		/// </summary>
		/// <param name="controllerNo"></param>
		/// <param name="cardId"></param>
		/// <param name="cardMaterial"></param>
		/// <param name="openMode"></param>
		/// <param name="isGuest"></param>
		/// <param name="grantId"></param>
		/// <param name="floorNo"></param>
		/// <returns></returns>
		bool OpenFloorRight(string controllerNo, string cardId, int cardMaterial, int openMode, bool isGuest, int grantId, ref string floorNo, int deviceType, int floorSelectorAddr);

		/// <summary>
		/// cardId and openMode may be rewritten by the implementation; isGuest is always set on
		/// return.
		/// </summary>
		bool OpenFloorRight(ref string cardId, int cardMaterial, ref int openMode, out bool isGuest, string controllerNo, int deviceType, int floorSelectorAddr);

		/// <summary>
		/// 电梯0x2286报文授权处理(无盖楼层二维码版)
		/// </summary>
		/// <param name="qrcode"></param>
		/// <param name="cardMaterial"></param>
		/// <param name="openMode"></param>
		/// <param name="controllerNo"></param>
		/// <returns>0：无权限  非0：目标楼层号</returns>
		int OpenFloorRight4DalretorQrcode(string controllerNo, string qrcode, int cardMaterial, ref int openMode);

		void WriteNotice(string deviceNo, string message, NoticeType type);

		/// <summary>
		/// 海康电梯授权处理
		/// </summary>
		/// <param name="floorNo"></param>
		/// <param name="controllerNo"></param>
		/// <param name="openType"></param>
		/// <returns></returns>
		bool HkShowLightAndEnable(string floorNo, string controllerNo,int openType);

        /// <summary>
        /// Maps an open-mode code to its description; ElevDevice caches the result per device.
        /// </summary>
        IDictionary<int, string> GetOpenModes();
	}
}
