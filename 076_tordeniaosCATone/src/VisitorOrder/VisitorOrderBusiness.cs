/*
 * Registers visitor appointments for an area and carries each one through approval, messaging and
 * SMS. AddVisitorOrderModel reads the area parameters, checks the visited user and the visitor,
 * picks the approvers with SetApproval and saves the order. After the save it either forwards the
 * request through GuestBusiness or notifies the approvers. ConfirmVisitorOrder runs one approval
 * step inside a transaction on both the order DAO and the message DAO. It commits both before it
 * sends the next round of messages. The DAOs are created lazily and then shared by every method of
 * the instance.
 */
#region Directives
using System;
 using System.Collections.Generic; 
using System.Threading;
using tordenia.os.CATone.Area; 
using AreaDao = tordenia.os.CATone.Area.AreaDao;
using tordenia.os.CATone.Guest;
using tordenia.os.CATone.Msg;
using tordenia.os.CATone.User;
using tordenia.os.Common;
using tordenia.os.Pub.Dept;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using NPOI.SS.Formula.Functions;
using CatClientWebService = tordenia.os.WSProxy.CatClientWebService;
using tordenia.os.Park;
using tordenia.os.Park.Area;
#endregion

namespace tordenia.os.CATone.VisitorOrder
{
	/// <summary>
	/// 访客预约登记业务类。
	/// <br>Version: 1.0.0.0</br>
	/// <br>Create Date: 2015-4-24</br>
	/// </summary>
	public class VisitorOrderBusiness : VisitorOrderService
	{
		/// <summary>
		/// These fields start as null and are filled on first use by the matching private
		/// properties, so an instance only creates the DAOs it actually touches.
		/// </summary>
		private VisitorOrderDao _vOrderMapDao;
		private MsgDao _msgDao;
		private UserDao _userDao;
		private AreaDao _areaDao;
 

		/// <summary>
		/// 获取访客预约登记数据访问对象。
		/// </summary>
		private VisitorOrderDao VOrderMapDao
		{
			get
			{
				// The DAO is created once and then reused, so ConfirmVisitorOrder begins, commits
				// and rolls back its transaction on the same object that does the reads and writes
				// in between.
				if ((this._vOrderMapDao == null)) 
				{
					this._vOrderMapDao = (VisitorOrderDao) ObjectFactory.GetDao<VisitorOrderDao>();
				}

				return this._vOrderMapDao;
			}
		}

		/// <summary>
		/// 获取消息数据访问对象。
		/// </summary>
		private MsgDao MsgDao
		{
			get
			{
				// Cached in the same way as the order DAO; the message inserts made during an
				// approval only join the transaction because the same MsgDao instance is returned
				// every time.
				if ((this._msgDao == null)) 
				{
					this._msgDao = (MsgDao) ObjectFactory.GetDao<MsgDao>();
				}

				return this._msgDao;
			}
		}

		/// <summary>
		/// 获取用户数据访问对象。
		/// </summary>
		private UserDao UserDao
		{
			get
			{
				if ((this._userDao == null)) 
				{
					this._userDao = (UserDao) ObjectFactory.GetDao<UserDao>();
				}

				return this._userDao;
			}
		}

		/// <summary>
		/// 获取场区数据访问对象。
		/// </summary>
		private AreaDao AreaDao
		{
			get
			{
				if ((this._areaDao == null))
				{
					this._areaDao = (AreaDao)ObjectFactory.GetDao<AreaDao>();
				}

				return this._areaDao;
			}
		}
 
				
		/// <summary>
		/// 获取受访者部门编号。
		/// </summary>
		/// <param name="areaParams">场区参数。</param>
		/// <param name="visitedPhone">受访者手机号码。</param>
		/// <returns></returns>
		private DeptModel GetVisitedDeptNo(AreaParamsModel areaParams, string visitedPhone)
		{
			// The department comes from the central user service for this area, not from the local
			// user table; the visited user is identified only by phone number.
			string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
			ResJsonPacket json = CaCenterUtil.GetUserInfo(url, areaParams.AppSecret, 4, visitedPhone,areaParams.Protocol,areaParams.AreaID);
			// A lookup counts as a match only when the call succeeded, returned data and that data
			// has a UserNo; anything else falls through to the error branch.
			if (json.Status && json.Data != null && json.Data["UserNo"] != null)
			{
				// A missing, empty or "0" DeptID all mean the user has no department, and approval
				// types that route to department commissioners cannot work without one.
				if (json.Data["DeptID"] == null || json.Data["DeptID"].ToString() == "" || json.Data["DeptID"].ToString() == "0")
				{
					throw new Exception("受访者未在车场注册部门");
				}

				return DeptModel.From(json.Data);
			}
			else
			{
				// A successful call with no user means the phone is not registered; a failed call
				// passes the service's own message up to the caller.
				if (json.Status)
				{
					throw new Exception("受访者未在车场注册");
				}
				else
				{
					throw new Exception(json.Message);
				}
			}
		}
		 
		/// <summary>
		/// 设置审批。
		/// </summary>
		/// <param name="model">模型对象。</param>
		/// <param name="orderStatus">预约单据是否通过。</param>
        private void SetApproval(VisitorOrderModel model, int orderStatus)
        {
            // Status 0 means a new order and sets the number of steps left: types 5 and 6 need two
            // approvals, all others one. For example, a type 5 order starts at step 2 with
            // department commissioners, drops to step 1 with security commissioners after the
            // first confirm, and reaches 0 after the second.
            if (orderStatus == 0)
            {
                if (model.VisitorApprovalType == 5 || model.VisitorApprovalType == 6)
                {
                    model.VisitorApprovalStep = 2;
                }
                else
                {
                    model.VisitorApprovalStep = 1;
                }
            }
            else if (orderStatus == 1)
            {
                // Each confirmation removes one remaining step; the caller has already rejected
                // orders whose step is 0, so a positive type does not go below zero here.
                model.VisitorApprovalStep = model.VisitorApprovalStep - 1;
            }
            else if (orderStatus == 2)
            {
                // A refusal ends the approval at once, whatever steps were left.
                model.VisitorApprovalStep = 0;
            }

            // With a positive type, step 0 means the order is finished, so no approvers are looked
            // up. Type 0 skips this return and reaches the default branch even at step 0.
            if (model.VisitorApprovalType > 0 && model.VisitorApprovalStep == 0)
            {
                return;
            }

            switch (model.VisitorApprovalType)
            {
                // Types 7 and 8 never get approvers here; AddVisitorOrderModel creates the guest
                // order directly for 7 and hands type 8 to SendRequestToOther.
                case 7:
                case 8:
                    return;
                // Type 6 sends security commissioners first (step 2) and department commissioners
                // second (step 1); type 5 below uses the reverse order.
                case 6:
                    if (model.VisitorApprovalStep == 2)
                    {
                        model.ApprovalUsers = UserDao.GetSecurityCommissioners(model.AreaID);
                    }
                    else if (model.VisitorApprovalStep == 1)
                    {
                        model.ApprovalUsers = UserDao.GetDeptCommissioners(model.AreaID, model.DeptNo);
                    }

                    break;
                case 5:
                    if (model.VisitorApprovalStep == 2)
                    {
                        model.ApprovalUsers = UserDao.GetDeptCommissioners(model.AreaID, model.DeptNo);
                    }
                    else if (model.VisitorApprovalStep == 1)
                    {
                        model.ApprovalUsers = UserDao.GetSecurityCommissioners(model.AreaID);
                    }

                    break;
                // Type 4 is a single step with both groups together: department commissioners
                // first, then security commissioners appended. If the department list is null or
                // empty, only security commissioners are used.
                case 4:
                    List<UserModel> users = UserDao.GetDeptCommissioners(model.AreaID, model.DeptNo);
                    if (users == null || users.Count == 0)
                    {
                        model.ApprovalUsers = UserDao.GetSecurityCommissioners(model.AreaID);
                    }
                    else
                    {
                        model.ApprovalUsers = users;
                        users = UserDao.GetSecurityCommissioners(model.AreaID);
                        if (users != null && users.Count > 0)
                        {
                            model.ApprovalUsers.AddRange(users);
                        }
                    }
                    break;
                case 3:
                    model.ApprovalUsers = UserDao.GetSecurityCommissioners(model.AreaID);
                    break;
                case 2:
                    model.ApprovalUsers = UserDao.GetDeptCommissioners(model.AreaID, model.DeptNo);
                    break;
                // Types 0, 1 and any other value not listed make the visited user the only
                // approver, so VisitedUser must already be set on the model.
                default:
                    model.ApprovalUsers = new List<UserModel>();
                    model.ApprovalUsers.Add(model.VisitedUser);
                    break;
            }
        }

		/// <summary>
		/// 添加访客预约登记信息。
		/// </summary>
		/// <param name="model">访客预约登记模型对象。</param>
		/// <returns></returns>
		public ResResult AddVisitorOrderModel(VisitorOrderModel model)
		{
			// Passing false means the notifications are sent on the caller's thread before the
			// method returns.
			return AddVisitorOrderModel(model, false);
		}
				
		/// <summary>
		/// 添加访客预约登记信息。
		/// </summary>
		/// <param name="model">访客预约登记模型对象。</param>
		/// <param name="fromPark">表示是否从车场APP进行预约。</param>
		/// <returns></returns>
		public ResResult AddVisitorOrderModel(VisitorOrderModel model, bool fromPark)
		{			
			ResResult result = new ResResult();
			AreaParamsModel areaParams = null;
            try
            {
                // Approval type and fixed-visited-user setting are copied from the area onto the
                // model, so later steps and ConfirmVisitorOrder read them from the stored order
                // and not from the area.
                areaParams = WSProxyFactory.GetAreaParams(model.AreaID);
                model.VisitorApprovalType = areaParams.VisitorApprovalType;
                model.EnableFixedVisitedUser = areaParams.EnableFixedVisitedUser;

                // When input mode is on, the unit is checked as a free-text name; otherwise it is
                // checked as a selected id, where 0 means none was chosen.
                if (areaParams.EnableVisitedCell && ((areaParams.InputVisitedCompany && string.IsNullOrEmpty(model.VisitedCellName)) || (!areaParams.InputVisitedCompany && model.VisitedCellID == 0)))
                {
                    return new ResResult(1, "受访单元不能为空");
				}

				if (areaParams.EnableVisitedCompany && ((areaParams.InputVisitedCompany && string.IsNullOrEmpty(model.VisitedCompanyName)) || (!areaParams.InputVisitedCompany && model.VisitedCompanyID == 0)))
				{
					return new ResResult(1, "受访公司不能为空");
						}
				
				// Free-text company and unit names are written into Aim. With both enabled,
				// company "A" and unit "B" give the company label with A, then ";", then the unit
				// label with B. When neither applies, the caller's Aim is kept.
				string visitedUnit = null;
				if (areaParams.EnableVisitedCompany && areaParams.InputVisitedCompany)
				{
					visitedUnit = string.Format("受访公司:{0}", model.VisitedCompanyName);
				}

				if (areaParams.EnableVisitedCell && areaParams.InputVisitedCompany)
				{
					if (visitedUnit != null)
					{
						visitedUnit += ";";
					}
					visitedUnit = string.Format("{0}受访单元:{1}", visitedUnit, model.VisitedCellName);
				}

				if (visitedUnit != null)
				{
					model.Aim = visitedUnit;
				}
				// The visit window becomes today only: from now until 23:59:59 of the same day,
				// replacing whatever dates the caller sent.
				if (areaParams.VisitOnCurrentDay)
                {
                    var d=DateTime.Now;
                    model.UsefulDate = d;
                    model.ExpireDate = new DateTime(d.Year, d.Month, d.Day, 23, 59, 59);
                }
            }
			catch (Exception ex)
			{
				result.ErrCode = 1;
				result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("添加预约登记信息时出现错误"), ex); 
				return result;
			}


            try
            {
                // The visited user must match both name and mobile in the local user table. If
                // several match, the first one returned is used.
                if (!areaParams.EnableQtbpmVisitor)
                {
                    UserConditionModel condition = new UserConditionModel();
                    condition.UserName2 = model.VisitedName;
                    condition.Mobile = model.VisitedPhone;
                    List<UserModel> users = UserDao.GetUserList(condition);

                    if (users.Count > 0)
                    {
                        model.VisitedUserID = users[0].UserID;
                        model.VisitedUser = users[0];
                    }
                    else
                    {
                        throw new Exception("输入的受访者不存在");
                    }

                    // An empty name can still match through the mobile condition, and the stored
                    // user name is then filled in.
                    if (string.IsNullOrEmpty(model.VisitedName))
                    {
                        model.VisitedName = users[0].UserName;
                    }
                }
            }
   			catch (Exception ex)
			    {
				result.ErrCode = 1;
				result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("添加预约登记信息时出现错误"), ex); 
				return result;
			}

            

            // Only the types that route to department commissioners (2, 4, 5, 6) need DeptNo, so
            // other types skip the remote lookup.
            if (model.VisitorApprovalType == 2 || model.VisitorApprovalType == 4 || model.VisitorApprovalType == 5 || model.VisitorApprovalType == 6)
            {
                try
                {
                    var dept = GetVisitedDeptNo(areaParams, model.VisitedPhone);
                    model.DeptNo = dept.DeptID.ToString();
                    model.DeptName = dept.DeptName;
                }
                catch (Exception ex)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = ex.Message;
                    Logger.GetRoot().Error(string.Format("获取受访者部门编号时出现错误"), ex);
                    return result;
                }
            }

			try
			{
                // The submitting user is loaded by CUserID unless the caller already supplied it;
                // it is used later by the messages.
                if(model.VisitorUser==null)
                {
                    model.VisitorUser = UserDao.GetUser(model.CUserID);
                }

				// Type 7 needs no approval. The guest order is created immediately, so the order
				// is stored already approved (status 1) and carries the guest order's number, QR
				// code and booking number.
				if (model.VisitorApprovalType == 7)
                {
                    GuestOrderModel guestOrder = new GuestOrderModel();
                    if (!areaParams.EnableQtbpmVisitor)
                    {
                        ConvertTo(model, guestOrder);
                        GuestBusiness guestBll = new GuestBusiness();
                        guestBll.AddGuestOrder(1, model.VisitedPhone, guestOrder, areaParams, false);

                        model.OrderStatus = 1;
                        model.OrderNo = guestOrder.OrderNo;
                    }
                    else
                    {
                        // With that area flag on, no guest order is created here; a 25-character
                        // random number is assigned and the order stays pending.
                        model.OrderNo = QtGet30OrderNo();
                        model.OrderStatus = 0;
                    }
                    model.Qrcode = guestOrder.Qrcode;
                    model.ParkBookingOrderNo = guestOrder.ParkBookingOrderNo;
                }
				else
                {
                    string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                    ResJsonPacket json = CaCenterUtil.ValidateGuestInfo(url, areaParams.AppSecret, model.VisitorIdentityType, model.VisitorIdentityNo, model.VisitorPhone, areaParams.Protocol, areaParams.AreaID);
                    // Code 532 is reported as a blacklisted visitor. Any other failed validation
                    // gets a generic message, and both stop the save through the CAException
                    // handler.
                    if (!json.Status && json.Code == 532)
                    {
                        Logger.GetRoot().Error(string.Format("访客校验失败：{0}", json.Message));
                        throw new CAException(json.Code, "黑名单访客，禁止预约。");
                    }
                    if (!json.Status)
                    {
                        Logger.GetRoot().Error(string.Format("访客校验失败：{0}", json.Message));
                        throw new CAException(json.Code, "访客校验失败");
                    }

                    // Starts the approval chain for the new order. Type 8 is exempt from the
                    // empty-approver check because SetApproval returns for it without assigning
                    // anyone.
                    SetApproval(model, 0);
                    if (model.VisitorApprovalType != 8
                        && model.VisitorApprovalStep > 0 && (model.ApprovalUsers == null || model.ApprovalUsers.Count == 0))
                    {
                        return new ResResult(1, "未设置审核人员，请联系系统管理员");
                    }
                    // Approval types other than 7 store the order with an empty order number and
                    // QR code; ConfirmVisitorOrder fills the number in after the last approval.
                    model.OrderNo = "";
                    model.Qrcode = "";
                }


				// A missing or empty creation time is set to now, and the last-modified time
				// defaults to the creation time, so a fresh order has equal stamps.
				if (!model.CDateTime.HasValue || DateUtil.IsEmpty(model.CDateTime.Value))
				{
					model.CDateTime = DateTime.Now; 
				}

				if (!model.LMDateTime.HasValue || DateUtil.IsEmpty(model.LMDateTime.Value))
				{
					model.LMDateTime = model.CDateTime;
				}

				// An id below 1 is treated as a failed insert and reported through the general
				// exception handler.
				long autoID = this.VOrderMapDao.AddVisitorOrderModel(model);
				if (autoID < 1)
				{
					throw new Exception("添加访客预约登记失败");
				}

				model.AutoID = autoID;
				result.Data2 = model;
				result.ErrCode = 0;
			}
			catch(CAException pe)
			{
                // CAException carries its own code and message into the result, so the caller
                // sees, for example, the blacklist code instead of the generic 1.
                result = pe.ToResResult();
			}
			catch (Exception ex)
			{
				result.ErrCode = 1;
				result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("添加访客预约登记信息时出现错误"), ex); 
			}

			// For type 8 the forwarding result replaces the save result, but the saved model is
			// put back into Data2 so the caller still gets it.
			if (result.ErrCode == 0 && model.VisitorApprovalType == 8)
            {
                ResultData rd = result.Data2;
                result = SendRequestToOther(areaParams, model);
                result.Data2 = rd;
            }
            else if (result.ErrCode == 0 && !areaParams.EnableQtbpmVisitor)
            {
                // Approvers or the visited user are notified only after the order is saved
                // successfully, and only when the area flag checked above is off.
                SendVisitorMessage(areaParams, model, fromPark);
            }

            // Remembering the area for the submitting user is a side effect: if it fails, a
            // warning is logged and the successful result is still returned.
            if (result.ErrCode == 0 && model.CUserID > 0)
            {
                try
                {
                    AreaDao.InsertHistoryArea(model.CUserID, model.AreaID, false);
                }
                catch (System.Exception ex)
                {
                    Logger.GetRoot().Warn(string.Format("无法为用户保存历史场区【用户={0}，场区={1}】", model.CUserID, model.AreaID), ex);
                }
            }
			return result;
		}

        /// <summary>
        /// 向访客服务平台发送出访需求信息。
        /// </summary>
        /// <param name="areaParams">场区参数对象。</param>
		/// <param name="model">访客模型对象。</param>
        /// <returns></returns>
        private ResResult SendRequestToOther(AreaParamsModel areaParams, VisitorOrderModel model)
        {
            // AutoID is carried over so the outgoing guest order refers to the stored visitor
            // order.
            GuestOrderModel guestOrder = new GuestOrderModel();
            guestOrder.AutoID = model.AutoID;
            ConvertTo(model, guestOrder);
            GuestBusiness bll = new GuestBusiness();
            return bll.SendRequestToOther(1, model.VisitedPhone, "V", guestOrder, areaParams);
        }

        /// <summary>
        /// 生成30位单号。
        /// </summary>
        /// <returns></returns>
        private string QtGet30OrderNo()
        {
            // Format "N" gives 32 hex digits with no dashes. That is more than 30 − 5 = 25, so the
            // first 25 characters are kept and the number is always 25 characters long.
            Guid guid = System.Guid.NewGuid();
            string sguid = guid.ToString("N");
            int dayDigitsCount = 5;
            if (sguid.Length > 30 - dayDigitsCount)
            {
                //随机字符串截取
                sguid = sguid.Substring(0, 30 - dayDigitsCount);
            }

            return sguid;
        }
                
				
		/// <summary>
		/// 获取访客预约登记信息。
		/// </summary>
		/// <param name="autoID">访客预约登记信息编号。</param>
		/// <returns></returns>
		public ResResult GetVisitorOrder(long autoID)
		{
			ResResult result = new ResResult();

			try
			{
				result.Data2 = this.VOrderMapDao.GetVisitorOrder(autoID);
			}
			catch (Exception ex)
			{
				result.ErrCode = 1;
				result.ErrMsg = ex.Message;
				Logger.GetRoot().Error(string.Format("获取编号【{0}】的预约登记信息时出现错误", autoID), ex); 
			}

			return result;
		}
				
		/// <summary>
		/// 获取被访者的所有预约登记信息。
		/// </summary>
		/// <param name="cUserID">被访者编号。</param>
		/// <returns></returns>
		public ResResult GetVisitorOrderList(int cUserID)
		{
			ResResult result = new ResResult();

			try
			{
				// A null list from the DAO leaves result.List unset rather than empty, and ErrCode
				// stays at its default.
				List<VisitorOrderModel> list = this.VOrderMapDao.GetVisitorOrderList(cUserID);
				if (list != null)
				{
					result.List = new List<ResultData>(list);
				}
			}
			catch (Exception ex)
			{
				result.ErrCode = 1;
				result.ErrMsg = ex.Message;
				Logger.GetRoot().Error(string.Format("获取被访用户【{0}】的所有预约登记信息时出现错误", cUserID), ex); 
			}

			return result;
		}
				
		/// <summary>
		/// 根据用户条件查询访客订单信息。
		/// </summary>
		/// <param name="model">来访模型对象。</param>
		/// <param name="queryFormat">数据库查询设置。</param>
		/// <returns></returns>
		public ResResult GetVisitorOrderListByConditions(VisitorOrderModel model, DBQueryFormat queryFormat = null)
		{
			ResResult result = new ResResult();

			try
			{
				// Paging values are copied even when no rows came back; an empty page leaves List
				// unset but still reports RowIndex and Total.
				DBQueryResult<VisitorOrderModel> queryResult = VOrderMapDao.GetVisitorOrderList(model, queryFormat);
				if (queryResult != null)
				{
					if (queryResult.List != null && queryResult.List.Count > 0)
					{
						result.List = new List<ResultData>(queryResult.List);
					}
					result.RowIndex = queryResult.RowIndex;
					result.Total = queryResult.Total;
				}
			}
			catch (System.Exception ex)
			{
				result.ErrCode = 1;
				result.ErrMsg = ex.Message;
				Logger.GetRoot().Error("根据用户条件查询访客订单信息时出现错误", ex);
			}

			return result;
        }

        /// <summary>
        /// Builds a guest order for a single visitor from a visitor order. The visited user is
        /// recorded as the host, creator and last updater, and all three timestamps share one
        /// "now".
        /// </summary>
        private static void ConvertTo(VisitorOrderModel vom, GuestOrderModel guestOrder)
        {
            guestOrder.AreaID = vom.AreaID;
            guestOrder.ApplyDate = DateTime.Now;
            guestOrder.ApplyCausation = vom.Aim;
            guestOrder.CreateOperID = vom.VisitedUserID;
            guestOrder.CreateDate = guestOrder.ApplyDate;
            guestOrder.GuestedUserID = vom.VisitedUserID;
            guestOrder.UpdateOperID = vom.VisitedUserID;
            guestOrder.UpdateDate = guestOrder.CreateDate;
            guestOrder.UsefulDate = vom.UsefulDate;
            guestOrder.InvaliDate = vom.ExpireDate;
            guestOrder.VisitByCar = vom.VisitByCar;
            guestOrder.LicensePlate = vom.LicensePlate;
            guestOrder.ParkBookingOrderNo = vom.ParkBookingOrderNo;
            // The visited company name slot on the guest order is filled from
            // AccompanyNameAndPhone, while the company id comes from VisitedCompanyID.
            guestOrder.GuestedCompanyName = vom.AccompanyNameAndPhone;
            guestOrder.GuestedCompanyID = vom.VisitedCompanyID;
            guestOrder.GuestCompany = vom.VisitorWorkUnit;
            // The guest list always holds exactly one guest, built from the Visitor* fields of the
            // order.
            guestOrder.GuestList = new GuestModel[1];
            guestOrder.GuestList[0] = new GuestModel();
            guestOrder.GuestList[0].Gender = vom.VisitorSex;
            guestOrder.GuestList[0].IdentityType = vom.VisitorIdentityType;
            guestOrder.GuestList[0].IdentityNo = vom.VisitorIdentityNo;
            guestOrder.GuestList[0].UserName = vom.VisitorName;
            guestOrder.GuestList[0].FacePhotoUrl = vom.VisitorFacePhotoUrl;
            guestOrder.GuestList[0].FacePhoto = vom.VisitorFacePhoto;
            guestOrder.GuestList[0].IdentityPhoto = vom.VisitorIdentityPhoto;
            guestOrder.GuestList[0].Mobile = vom.VisitorPhone;
        }
				
		/// <summary>
		/// 受访人确认来访预约单据。
		/// </summary>
		/// <param name="msgId">消息编号。</param>
		/// <param name="autoID">来访信息编号。</param>
		/// <param name="orderStatus">预约单据是否通过。</param>
		/// <returns></returns>
        public ResResult ConfirmVisitorOrder(int msgId, long autoID, int orderStatus)
        {
            ResResult result = new ResResult();
            MsgModel msg = null;
            VisitorOrderModel vom = null;
            AreaParamsModel areaParams = null;

            // Both DAOs join the work of this call; they are committed or rolled back together
            // after the try block, depending only on result.ErrCode.
            this.VOrderMapDao.BeginTransaction();
            this.MsgDao.BeginTransaction();

            try
            {
                if (msgId > 0)
                {
                    msg = this.MsgDao.GetMsg(msgId);
                }

                vom = VOrderMapDao.GetVisitorOrder(autoID);
                // A positive type at step 0, or type 0 with a decided status, means the order is
                // already finished, so repeating an approval or refusal is rejected.
                if ((vom.VisitorApprovalType > 0 && vom.VisitorApprovalStep == 0) || (vom.VisitorApprovalType == 0 && vom.OrderStatus != 0))
                {
                    throw new Exception("已审批完成，不能再次处理");
                }
                // Area parameters are read again from the order's area so that guest order
                // creation and messaging use the current settings.
                areaParams = WSProxyFactory.GetAreaParams( vom.AreaID);
                vom.VisitorUser = UserDao.GetUser(vom.CUserID);
                vom.OrderStatus = orderStatus;
                // A message id was given but the message is gone; the result becomes an error, and
                // both transactions are rolled back below.
                if (msgId > 0 && msg == null)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = "消息已不存在";
                }
                else
                {
                    // The status is mapped onto the message's source status; values other than 1
                    // and 2 leave it as None.
                    CatMsgSourceStatus msgStatus = CatMsgSourceStatus.None;
                    if (orderStatus == 1)
                    {
                        msgStatus = CatMsgSourceStatus.Confirm;
                    }
                    else if (orderStatus == 2)
                    {
                        msgStatus = CatMsgSourceStatus.Refuse;
                    }

                    // SetApproval lowers the step and loads the approvers for the next step. A
                    // non-zero remaining step with nobody to approve aborts the whole
                    // confirmation.
                    SetApproval(vom, orderStatus);
                    if (vom.VisitorApprovalStep > 0 && (vom.ApprovalUsers == null || vom.ApprovalUsers.Count == 0))
                    {
                        throw new Exception("未设置审核人员，请联系系统管理员");
                    }

                    GuestOrderModel guestOrder = new GuestOrderModel();
                    string orderNo = "";
                    // Only the final confirmation creates the real guest order. A refusal, or an
                    // approval with steps still left, stores an empty order number.
                    if (orderStatus == 1 && vom.VisitorApprovalStep == 0)
                    {
                        ConvertTo(vom, guestOrder);
                        var guestBusiness = new GuestBusiness();
                        guestBusiness.AddGuestOrder(1, vom.VisitedPhone, guestOrder, areaParams, false);
                        orderNo = guestOrder.OrderNo;
                        vom.ParkBookingOrderNo = guestOrder.ParkBookingOrderNo;
                    }

                    MsgDao.UpdateMsgStatus(msgId, CatMsgStatus.HaveInBand, msgStatus);
                    // While steps remain, status 0 is stored so the order still reads as pending;
                    // the requested status is stored only once the step reaches 0.
                    VOrderMapDao.ConfirmVisitorOrder(autoID, orderNo, vom.VisitorApprovalStep > 0 ? 0 : orderStatus, vom.VisitorApprovalStep, vom.ParkBookingOrderNo);
                    

                    // The returned model carries the guest order's number and QR code; these are
                    // null or empty when no guest order was created in this call.
                    vom.OrderNo = guestOrder.OrderNo;
                    vom.Qrcode = guestOrder.Qrcode;
                    result.Data2 = vom;
                    result.ErrCode = 0;
                }
            }
            catch (CAException pe)
            {
                result = pe.ToResResult();
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("受访人确认来访预约单据【{0}】为【{1}】时出现错误", autoID, orderStatus), ex);
            }

            if (result.ErrCode == 0)
            {

                // Messages for the next step are sent only after both commits, so a rollback never
                // leaves notifications for a change that was not saved.
                this.VOrderMapDao.CommitTransaction();
                this.MsgDao.CommitTransaction();
                SendVisitorApprovalMessage(areaParams, vom);
            }
            else
            {
                this.VOrderMapDao.RollbackTransaction();
                this.MsgDao.RollbackTransaction();
            }
            return result;
        }
        
        /// <summary>
        /// 通过 OrderNo更新预约状态
        /// </summary>
        /// <param name="orderNo">orderNo</param>
        /// <param name="orderStatus">orderStatus</param>
        /// <returns></returns>
        public ResResult UpdataVisitorOrderByOrderNo(string orderNo,int orderStatus)
        {
            ResResult result = new ResResult();
            VisitorOrderModel vom = new VisitorOrderModel();
            AreaParamsModel areaParams = new AreaParamsModel();
            try
            {
                vom = VOrderMapDao.GetVisitorOrderByOrderNo(orderNo);
                if (vom == null) throw new Exception("该访客订单不存在！");
                // Only the stored status 1 blocks the update; pending and refused orders can both
                // be overwritten by the given status.
                if (vom.OrderStatus != 1)//如果访客订单未审批
                {
                    areaParams = WSProxyFactory.GetAreaParams(vom.AreaID);
                    // Zero updated rows, or missing area parameters, are reported as a missing
                    // order through the exception path.
                    int updaterow = VOrderMapDao.UpdataVisitorOrderByOrderNo(orderNo, orderStatus);
                    if (updaterow > 0 && areaParams != null)
                    {
                        // Only the returned copy is marked as having no steps left; this method
                        // sends no messages itself.
                        vom.VisitorApprovalStep = 0;
                        vom.OrderStatus = orderStatus;
                        vom.VisitorUser = UserDao.GetUser(vom.CUserID);
                        result.ErrCode = 0;
                        result.Data2 = vom;
                    }
                    else
                    {
                        throw new Exception("该访客订单不存在！");
                    }
                }
                else
                {
                    result.ErrCode = 1;
                    result.ErrMsg = "访客订单已审批！";
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("更新访客预约状态时出现错误！订单号：{0}，OrderStatus：{1}", orderNo, orderStatus), ex);
            }
            return result;
        }
				
		/// <summary>
		/// 发送访客预约申请提醒。
		/// </summary>
		/// <param name="areaParams">场区参数对象。</param>
		/// <param name="model">访客模型对象。</param>
		private void SendVisitorApplyMessage(AreaParamsModel areaParams, VisitorOrderModel model)
		{
            // One message object is reused for every approver: each loop pass points it at a new
            // recipient and saves it again.
            MsgModel msg = MsgModel.GetFrom(areaParams, model);
            foreach (UserModel u in model.ApprovalUsers)
			{
				try
				{
					msg.To = u.UserID;
					msg.ToUserType = (int)u.UserType;
					msg.ToUserName = u.UserName;
					MsgDao.AddMsg(msg);
				}
				catch(Exception ex)
				{
                    // A failed save for one approver is logged and that approver is skipped,
                    // including their SMS, while the loop continues with the others.
                    Logger.GetRoot().Error(string.Format("在生成访客预约申请提醒消息时出现错误[{0}->{1}]：", model.VisitorName, u.UserName), ex);
					continue;
				}
                // Keeps the message id as it stands after AddMsg on the approver object, before
                // the shared message is changed for the next recipient.
                u.TempMsgID = msg.MsgID;

                if (areaParams.EnableVisitorSms)
                {
                    SendSms(u, model, msg);
                }
			}
		}
		
		/// <summary>
		/// 发送访客预约审批结果提醒。
		/// </summary>
		/// <param name="areaParams">场区参数对象。</param>
		/// <param name="vom">访客模型对象。</param>
        private void SendVisitorApprovalMessage(AreaParamsModel areaParams, VisitorOrderModel vom)
        {
            MsgModel msg = null;
            // Step 0 means the decision is final, so a single result message is built from the
            // order; otherwise the approvers of the next step are notified, as for a new request.
            if (vom.VisitorApprovalStep == 0)
            {
                try
                {
                    msg = MsgModel.GetFrom2(areaParams, vom);
                    msg.ToUserName = vom.VisitedName;
                    this.MsgDao.AddMsg(msg);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Warn(string.Format("在保存访客预约审批状态提醒消息时出现错误[{0}->{1}]：", vom.VisitorName, vom.VisitedName), ex);
                    // If the result message cannot be saved, no SMS is sent either, and the
                    // confirmation itself stays committed.
                    return;
                }

                if (vom.VisitorUser != null)
                {
                    vom.VisitorUser.TempMsgID = msg.MsgID;
                }

                if (areaParams.EnableVisitorSms)
                {
                    // No approver is passed because the step-0 branch of SendSms texts the
                    // visitor's phone.
                    SendSms(null, vom, msg);
                }
            }
            else
            {
                msg = MsgModel.GetFrom(areaParams, vom);
                foreach (UserModel u in vom.ApprovalUsers)
                {
                    try
                    {
                        msg.To = u.UserID;
                        msg.ToUserType = (int)u.UserType;
                        msg.ToUserName = u.UserName;
                        MsgDao.AddMsg(msg);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Warn(string.Format("在保存访客预约申请提醒消息时出现错误[{0}->{1}]：", vom.VisitorName, u.UserName), ex);
                        continue;
                    }
                    u.TempMsgID = msg.MsgID;

                    if (areaParams.EnableVisitorSms)
                    {
                        SendSms(u, vom, msg);
                    }
                }
            }
        

            
        }
		
		/// <summary>
		/// 发送访客预约登记通知。
		/// </summary>
		/// <param name="areaParams">场区参数对象。</param>
		/// <param name="vom">访客模型对象。</param>
		/// <param name="fromPark">表示是否从车场APP进行预约。</param>
		private void SendVisitorMessage(AreaParamsModel areaParams, VisitorOrderModel vom, bool fromPark)
		{
			if (fromPark)//如果从车场APP进行预约则不需要等待平台返回结果就直接返回，在保存信息后运行到这里，在另起一个线程后台保存
			{
                // The captured area parameters and model are used after this method returns, so
                // callers must not change them while the thread runs.
                ThreadStart action =delegate {
                    SendVisitorMessage(areaParams, vom);
                };
				Thread t = new Thread(action);
                t.Start();
			}
			else
			{
                SendVisitorMessage(areaParams, vom);
			}
		}

        private void SendVisitorMessage(AreaParamsModel areaParams, VisitorOrderModel vom)
        {
            if (vom.OrderStatus == 1)//如果是审批完成的状态则直接发送审批消息
            {
                SendVisitorApprovalMessage(areaParams, vom);
            }
            else
            {
                SendVisitorApplyMessage(areaParams, vom);
            }


            try
            {
                // The external client service is called with the application key and secret of
                // area 0, not with the order's own area.
                AreaParamsModel areaParams2 = WSProxyFactory.GetAreaParams(0);
                // The model is copied into the web service's own type through a JSON serialize and
                // deserialize round trip; only properties that appear in both shapes carry over.
                CatClientWebService.VisitorOrderModel vom2 = ObjectFactory.JsonDeserializeWithFormat<CatClientWebService.VisitorOrderModel>(ObjectFactory.JsonSerializeWithFormat<VisitorOrderModel>(vom));
                CatClientWebService.CatClientWebServiceSoapClient cs = new tordenia.os.WSProxy.CatClientWebService.CatClientWebServiceSoapClient();
                CatClientWebService.ResResult sendVistorMsgResult = cs.SendVisitorMsg(areaParams2.AppKey, areaParams2.AppSecret, vom2);//访客消息发送给支付宝生活号
                // A null reply is not treated as an error; only a non-zero ErrCode is logged, and
                // failures never reach the caller.
                if (sendVistorMsgResult != null && sendVistorMsgResult.ErrCode != 0)
                {
                    Logger.GetRoot().Warn(string.Format("发送访客预约登记通知到其它平台（支付宝生活号、微信公众号、微信小程序）等时出现错误：AreaID={0},RecordID={1}：{2}", areaParams.AreaID, vom.AutoID, sendVistorMsgResult.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Warn(string.Format("发送访客预约登记通知到其它平台（支付宝生活号、微信公众号、微信小程序）等时出现错误：AreaID={0},RecordID={1}：", areaParams.AreaID, vom.AutoID), ex);
            }
        }

        /// <summary>
        /// 发送访客预约短信。
        /// </summary>
        /// <param name="approvalUser">审核人员。</param>
        /// <param name="vom">访客模型对象。</param>
        /// <param name="msg">消息对象。</param>
        private void SendSms(UserModel approvalUser, VisitorOrderModel vom, MsgModel msg)
        {
            // Text, type and id are read before the thread starts, because callers reuse the same
            // message object and retarget it for the next approver right after this call.
            var msgText = msg.ToString();
            var msgTypeText = msg.MsgType.ToString("D");
            var msgId = msg.MsgID;
            Thread thread = new Thread(new ThreadStart(delegate
            {
                // At step 0 the SMS goes to the visitor, with one template when the order was
                // approved (status 1) and another for any other status.
                if (vom.VisitorApprovalStep == 0)
                {
                    try
                    {
                        if (vom.OrderStatus == 1)
                        {
                            SmsManager.GetSmsManager().SendSms(vom.VisitorPhone, SmsType.VisitorMessageConfirm_1, msgText, msgTypeText, msgId);
                        }
                        else
                        {
                            SmsManager.GetSmsManager().SendSms(vom.VisitorPhone, SmsType.VisitorMessageConfirm_2, msgText, msgTypeText, msgId);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Warn(string.Format("在发送访客预约审批状态提醒短信时出现错误[{0}->{1}]：", vom.VisitorName, vom.VisitedName), ex);
                    }
                }
                else
                {
                    try
                    {
                        // At later steps the approver's mobile is used; errors on this thread are
                        // only logged as warnings and do not affect the order.
                        SmsManager.GetSmsManager().SendSms(approvalUser.Mobile, SmsType.VisitorMessage, msgText, msgTypeText, msgId);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Warn(string.Format("在发送访客预约申请提醒短信时出现错误[{0}->{1}]：", vom.VisitorName, approvalUser.UserName), ex);
                    }
                }
            }));
            thread.Start();
        }
	}
}
