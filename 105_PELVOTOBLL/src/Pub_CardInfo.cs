/*
 * Forwards card-information operations to the data object from PELVOTO.Factory.DataAccess and
 * returns its results unchanged. This covers lookup by AutoID, CardID or CardNo; status changes
 * that each carry the acting OperID; blacklist setting; next-number generation; download-state
 * updates; and lists. The Hashtable GetList overload is the one place with its own logic, building
 * an order-by clause from a checked field and direction.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using PELVOTO.Common;
namespace PELVOTO.BLL
{
	/// <summary>
	/// 卡信息表接口
	/// </summary>
	public class Pub_CardInfo
	{

		public static Pub_CardInfo Instance()
		{
			return new Pub_CardInfo();
		}
		private readonly PELVOTO.Interface.IPub_CardInfo dal=PELVOTO.Factory.DataAccess.CreatePub_CardInfo();
		public Pub_CardInfo()
		{}
		#region  BasicMethod

        /// <summary>
        /// 检测适当卡号是否存在
        /// </summary>
        public bool Exists(string CardNo, string CardID, string NumNo,long AutoID = 0)
		{
            // AutoID defaults to 0 when omitted and is forwarded as given along with the three
            // number strings.
            return dal.Exists(CardNo, CardID, NumNo,AutoID);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(PELVOTO.Entity.Pub_CardInfo model)
		{
              // Returns the data layer's long result; this wrapper adds no checks before the
              // insert.
              return dal.Add(model);
		}
		
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Pub_CardInfo model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 物理删除一条数据
        /// </summary>
        public bool Delete(long AutoID)
        {
            // Delete(long) and Delete(string) are chosen by argument type. An int argument
            // converts to long and picks the AutoID overload.
            return dal.Delete(AutoID);
        }
        /// <summary>
        /// 根据卡物理ID 物理删除一条数据
        /// </summary>
        public bool Delete(string CardID)
        {
            return dal.Delete(CardID);
        }
        /// <summary>
        /// 挂失
        /// </summary>
        public bool Lose(long AutoID, int OperID)
        {
            // Lose, UnLose, Disable, Enable and LogOut share one shape: the card's AutoID plus the
            // operator's OperID, with the bool result coming from the data layer.
            return dal.Lose(AutoID, OperID);
        }
        /// <summary>
        /// 挂失取消
        /// </summary>
        public bool UnLose(long AutoID, int OperID)
        {
            return dal.UnLose(AutoID, OperID);
        }
        /// <summary>
        /// 停用
        /// </summary>
        public bool Disable(long AutoID, int OperID)
        {
            return dal.Disable(AutoID, OperID);
        }
        /// <summary>
        /// 启用
        /// </summary>
        public bool Enable(long AutoID, int OperID)
        {
            return dal.Enable(AutoID, OperID);
        }
        /// <summary>
        /// 注销
        /// </summary>
        public bool LogOut(long AutoID, int OperID)
        {
            return dal.LogOut(AutoID, OperID);
        }
        /// <summary>
        /// 换卡
        /// </summary>
        public bool Repair(long AutoID, string NewCardID, string NewNumNo, int OperID)
        {
            // Repair and Replacing take identical arguments but call different data-layer methods,
            // so swapping one for the other changes the operation performed.
            return dal.Repair(AutoID, NewCardID, NewNumNo, OperID);
        }
        /// <summary>
        /// 更换芯卡
        /// </summary>
        public bool Replacing(long AutoID, string NewCardID, string NewNumNo, int OperID)
        {
            return dal.Replacing(AutoID, NewCardID, NewNumNo, OperID);
        }

        public PELVOTO.Entity.Pub_CardInfo GetModel(long AutoID)
		{
            return dal.GetModel(AutoID);

		}
        /// <summary>
        /// 取得发行卡任务所需数据
        /// </summary>
        public DataSet GetInitData(int module)
        {
            return dal.GetInitData(module);

        }
        /// <summary>
        /// 根据卡物理ID 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Pub_CardInfo GetModel(string CardID)
        {
            // As with Delete, the string overload looks up by CardID, while GetModel(long) uses
            // AutoID.
            return dal.GetModel(CardID);

        }
        /// <summary>
        /// 根据卡物理NO 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Pub_CardInfo GetModelByCardNo(string CardNo)
        {
            return dal.GetModelByCardNo(CardNo);
        }
        /// <summary>
        /// 根据卡物理ID 返回所有固定卡信息
        /// </summary>
        public DataSet GetPubCardInfoAllGetModel(string CardID)
        {
            return dal.GetPubCardInfoAllGetModel(CardID);
        }

        /// <summary>
        /// 设置和取消黑名单(0不是黑名单,1黑名单)
        /// </summary>
        public bool SetBlackList(string CardID, bool IsFree, int BlackType, int CardMaterial, int OperID)
		{
            // IsFree, BlackType, CardMaterial and OperID are passed as given; the data layer
            // decides how IsFree maps to the stored flag.
            return dal.SetBlackList(CardID, IsFree, BlackType, CardMaterial, OperID);
		}

        /// <summary>
        /// 获取下一个实物编码
        /// </summary>
        public string GetNextNumNo()
		{
            // The next number is produced by the data layer; this call only returns its string.
            return dal.GetNextNumNo();
		}
		/// <summary>
		/// 获取下一个逻辑卡号
		/// </summary>
		public string GetNextCardNo()
		{
			return dal.GetNextCardNo();
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Pub_CardInfo> GetList()
		{
			return dal.GetList();
		} 
        /// <summary>
        /// 下发修改
        /// </summary>
        public bool UpdateDownloadCard(string CardNo, string CardID, int CardStatus, int DeviceID, int CardMaterial, string OPType, int OperID)
        {
            // The seven values are forwarded in declared order, and OPType is passed through as a
            // string.
            return dal.UpdateDownloadCard(CardNo,  CardID,  CardStatus,  DeviceID, CardMaterial, OPType, OperID);
        }
        /// <summary>
        /// 清除下发状态
        /// </summary>
        public bool ClearDownloadCard(int DeviceID)
        {
            // Clears by DeviceID alone, whereas UpdateDownloadCard also takes CardNo and CardID.
            return dal.ClearDownloadCard(DeviceID);
        }

        public IList<PELVOTO.Entity.Pub_CardInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
		/// <summary>
        /// 获得动态数据列表
		/// </summary>
		public Hashtable GetList(int PageSize,int PageIndex,string Where,string sortField,string sortOrder)
		{
            Hashtable ht = new Hashtable();
			int recordCount=0;
            // A field containing spaces, commas or any symbols other than word characters, dots
            // and square brackets leaves sortOrder empty.
            if (!string.IsNullOrWhiteSpace(sortField) && System.Text.RegularExpressions.Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                // "CardNo" with " Desc " yields " order by CardNo desc"; with "descend" it yields
                // asc.
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
			else
			{
				sortOrder="";
			}
            IList<PELVOTO.Entity.Pub_CardInfo> ilt = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            // "total" is written only for a non-null list, and it stays 0 if the data layer leaves
            // recordCount alone.
            ht.Add("data", ilt); if (ilt != null) ht.Add("total", recordCount);
            return ht;
        }
		#endregion
	}
}
