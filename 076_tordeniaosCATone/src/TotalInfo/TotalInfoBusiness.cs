/*
 * Exposes statistics counts and updates as ResResult values by delegating to a TotalInfoDao that
 * is created through ObjectFactory on first use and reused after that. Every method catches any
 * exception, sets ErrCode to 1 and ErrMsg to the exception message, logs the error through the
 * root logger, and still returns the result, so callers check ErrCode instead of catching
 * exceptions.
 */
using System;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.TotalInfo
{
	/// <summary>
	/// 统计信息业务类。
	/// </summary>
	public class TotalInfoBusiness:TotalInfoService
	{
		/// <summary>
		/// Stays null until the property below first runs, and holds that DAO from then on.
		/// </summary>
		private TotalInfoDao _totalInfoDao;
		/// <summary>
		/// 统计信息数据访问对象。
		/// </summary>
		private TotalInfoDao TotalInfoDao
		{
			get
			{
				if(_totalInfoDao==null)
				{
				    _totalInfoDao=ObjectFactory.GetDao<TotalInfoDao>();
				}
				return _totalInfoDao;
			}
		}

		#region TotalInfoService成员

		public ResResult GetNewAppUserCount( int[] areaIds)
		{
			ResResult result=new ResResult();
			try
			{
				// Null or empty areaIds means no area filter, so the overload without areas is
				// called; otherwise only the given areas are counted.
				if(areaIds==null||areaIds.Length==0)
				{
				    result.Total=TotalInfoDao.GetNewTotalCount(TotalInfoType.AppUserReg);
					return result;				
				}
			
				
				result.Total=TotalInfoDao.GetNewTotalCount(areaIds,TotalInfoType.AppUserReg);
				return result;
			}
			catch(Exception ex)
			{
			    result.ErrCode=1;
                result.ErrMsg=ex.Message;
				Logger.GetRoot().Error("获取新增APP用户数量时出现错误。",ex);
			    return result;
			}
		}

		/// <summary>
		/// Same pattern as GetNewAppUserCount, for ParkPayOrder records.
		/// </summary>
		public ResResult GetNewParkPayCount(int[] areaIds)
		{
			ResResult result=new ResResult();
			try
			{
				if(areaIds==null||areaIds.Length==0)
				{
				    result.Total=TotalInfoDao.GetNewTotalCount(TotalInfoType.ParkPayOrder);
					return result;				
				}
			
				
				result.Total=TotalInfoDao.GetNewTotalCount(areaIds,TotalInfoType.ParkPayOrder);
				return result;
			}
			catch(Exception ex)
			{
			    result.ErrCode=1;
                result.ErrMsg=ex.Message;
				Logger.GetRoot().Error("获取新增停车缴费订单数量时出现错误。",ex);
			    return result;
			}
		}

		public ResResult GetYestodayLoginCount()
		{
			ResResult result=new ResResult();
			try
			{
				// The DAO receives the moment 24 hours before the call, not the start of the
				// previous day.
				result.Total=TotalInfoDao.GetNewTotalCount(TotalInfoType.SysLogin,DateTime.Now.AddDays(-1));
				return result;
			}
			catch(Exception ex)
			{
				result.ErrCode=1;
				result.ErrMsg=ex.Message;
				Logger.GetRoot().Error("获取昨日登录系统数量时出现错误。",ex);
				return result;			
			}
		}
		/// <summary>
		/// 增加统计信息。
		/// </summary>
		/// <returns>响应结果。</returns>
		public ResResult AddTotalInfo(int areaId, TotalInfoType infoType, DateTime occurDate)
		{
			// On success ErrCode keeps the value ResResult starts with; only a failure sets it to
			// 1.
			ResResult result=new ResResult();
			try
			{
				TotalInfoDao.AddTotalInfo(areaId, infoType, occurDate);
			}
			catch(Exception ex)
			{
			    result.ErrCode=1;
			    result.ErrMsg=ex.Message;
				Logger.GetRoot().Error("增加统计信息时出现错误。",ex);
			}
			return result;
		}
		public ResResult MarkViewedTotalInfo(int[] areaIds,TotalInfoType infoType)
		{
			ResResult result=new ResResult();
			try
			{
				// areaIds goes to the DAO as given, without the null-or-empty branch that the
				// count methods use.
				TotalInfoDao.MarkViewedTotalInfo(areaIds,infoType);
			}
			catch(Exception ex)
			{
			    result.ErrCode=1;
			    result.ErrMsg=ex.Message;
				Logger.GetRoot().Error("为查看过的指定统计信息做标记时出现错误。",ex);
			}
			return result;
		}
		
		#endregion
	}
}
