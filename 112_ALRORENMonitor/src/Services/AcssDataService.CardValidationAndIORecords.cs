/*
 * Decides whether a swiped card or visitor QR code may open a door, and writes the resulting
 * access records. ValidateCard checks a card against cached grant data: all-door flags, weekly
 * time sections or elevator grant windows. When access is granted, it asks
 * AllowOpenByReapeatIOConfig whether entry and exit limits and repeat rules still allow it. The QR
 * overloads validate the code through Pub_CardInfo and enforce single use for visitor orders, then
 * either delegate to ValidateCard or open the door remotely and update the visitor order.
 * AllowOpenByReapeatIOConfig reads past passages through getIORecordCount and logs denials through
 * AddIODataRecord or AddRepeatCardIODataRecord, which both insert into Acss_IORecord.
 */
using TordeNia.CardSystem.Server.Packages.Acss;
using TordeNia.CardSystem.Function;
using ALROREN.AM.Entity;
using ALROREN.AM.Unity.Extension;
using ALROREN.Monitor.CaCenter;
using System.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace ALROREN.Monitor.Services
{
    /// <summary>
    /// 数据服务类
    /// </summary>
    public partial class AcssDataService: DataServiceBase
    {
        /// <summary>
        /// 卡有效性验证.
        /// </summary>
        public int ValidateCard(string controllerNo, byte cardMaterial, int doorno, string cardId, DateTime ioDateTime,int controllerType)
        {
            // Default result. It is returned unchanged when a grant is found and the repeat check
            // passes, and also when no branch below applies, for example controllerType 2 without
            // AllCounsGrant.
            int retValue = 1;
            // Matches rows in the cached card view for this controller and card, where DoorNo -1
            // stands for every door. Only the first matching row is used below, so its grant flags
            // and IDs decide the result.
            var list = DefaultBootstrapper.CacheAllData.ListVW_AcssCardInfo
                .Where(t => t.ControllerNo == controllerNo && (t.DoorNo == -1 || t.DoorNo == doorno) && t.CardID == cardId).ToList();
            if (list == null || list.Count == 0)
            {
                return 87;//没有检索到卡信息。
            }
            // EnterCount, OutCount, Start and End keep null and today's midnight unless a time
            // section matches. So for all-door grants, elevator grants and card type 10, the
            // repeat check runs with no count limits.
            int? EnterCount = null;
            int? OutCount = null;
            int doorNo = 0;

            DateTime currentTime = DateTime.Today;
            DateTime compareDate = Convert.ToDateTime("1970-01-01");
            DateTime Start = currentTime;
            DateTime End = currentTime;

            // Set when access is granted; it gates both the grant search below and the repeat and
            // count check at the end.
            bool isBreak = false;

            // The all-door grant covers controller types 0 and 1 only, AllCounsGrant below covers
            // types 2 and 3, and card type 10 passes for any type.
            if (list[0].AllGrant) //检查是否具有开所有门点的授权.
            { 
                switch (controllerType)
                {
                    case 0:
                    case 1:
                        {
                            isBreak = true;
                        }
                        break;
                }
            }
            if (list[0].AllCounsGrant)//检查是否具有开所有梯控分机EPASS梯控分机单门的授权.
            {
                switch (controllerType)
                {
                    case 2:
                    case 3:
                        {
                            isBreak = true;
                        }
                        break;
                }
            }
            if (list[0].CardTypeID == 10)//启用亿通云对讲智能卡
            {
                isBreak = true;
            }

            if (!isBreak)
            {
                if (controllerType == 0 || controllerType == 1)
                {
                    // Gets the grant detail rows for the card's GrantID. Only grantList[0].DoorNo
                    // is kept, while every row adds its TimeGroupID to the join below.
                    var grantList = DefaultBootstrapper.CacheAllData.ListAcss_GrantD.Where(d => d.GrantID == list[0].GrantID).ToList(); //得到授权的时段组ID。
                    if (grantList.Count > 0)
                    {
                        doorNo = grantList[0].DoorNo;
                        // DayOfWeek counts Sunday as 0 through Saturday as 6, and GroupWeek is
                        // compared with that number.
                        int week = (int)ioDateTime.DayOfWeek;
                        // Only the hour and minute of the swipe are put on the fixed 1970-01-01
                        // date, so seconds are dropped. Example: a swipe at 14:35:50 becomes
                        // 1970-01-01 14:35, which still matches an End stored as 1970-01-01 14:35.
                        compareDate = compareDate.AddHours(ioDateTime.Hour).AddMinutes(ioDateTime.Minute);
                        // Keeps the time-section rows of the granted groups for this weekday whose
                        // Start to End range, inclusive, contains the swipe time.
                        var dayTimeGrantGroupsList = grantList
                          .Join(DefaultBootstrapper.CacheAllData.ListAcss_TimeSectD, d => d.TimeGroupID, t => t.GroupID, (d, t) => new { d, t })
                          .Where(a => a.t.GroupWeek == week && compareDate >= a.t.Start && compareDate <= a.t.End).Select(a => a.t);
                        List<Acss_TimeSectD> grantTimeList = dayTimeGrantGroupsList.ToList();
                        // Sections are tried in order 1 to 6, and the first section number present
                        // wins; its EnterCountN, OutCountN, StartN and EndN fields are read from
                        // grantTimeList[0]. Example: rows with TimeSect 2 and 4 select the fields
                        // ending in 2 of the first row.
                        if (grantTimeList.Where(d => d.TimeSect == 1).Count() > 0)  //检查是否第1时段有权限.
                        {
                            isBreak = true;
                            EnterCount = grantTimeList[0].EnterCount1;
                            OutCount = grantTimeList[0].OutCount1;
                            Start = grantTimeList[0].Start1;
                            End = grantTimeList[0].End1;
                        }
                        else //如果第1时段没有权限则在检查第2时段
                        {
                            if (grantTimeList.Where(d => d.TimeSect == 2).Count() > 0)  //检查是否第2时段有权限.
                            {
                                isBreak = true;
                                EnterCount = grantTimeList[0].EnterCount2;
                                OutCount = grantTimeList[0].OutCount2;
                                Start = grantTimeList[0].Start2;
                                End = grantTimeList[0].End2;
                            }
                            else//如果第2时段没有权限则在检查第3时段
                            {
                                if (grantTimeList.Where(d => d.TimeSect == 3).Count() > 0)  //检查是否第3时段有权限.
                                {
                                    isBreak = true;
                                    EnterCount = grantTimeList[0].EnterCount3;
                                    OutCount = grantTimeList[0].OutCount3;
                                    Start = grantTimeList[0].Start3;
                                    End = grantTimeList[0].End3;
                                }
                                else//如果第3时段没有权限则在检查第4时段
                                {
                                    if (grantTimeList.Where(d => d.TimeSect == 4).Count() > 0)  //检查是否第4时段有权限.
                                    {
                                        isBreak = true;
                                        EnterCount = grantTimeList[0].EnterCount4;
                                        OutCount = grantTimeList[0].OutCount4;
                                        Start = grantTimeList[0].Start4;
                                        End = grantTimeList[0].End4;
                                    }
                                    else//如果第4时段没有权限则在检查第5时段
                                    {
                                        if (grantTimeList.Where(d => d.TimeSect == 5).Count() > 0)  //检查是否第5时段有权限.
                                        {
                                            isBreak = true;
                                            EnterCount = grantTimeList[0].EnterCount5;
                                            OutCount = grantTimeList[0].OutCount5;
                                            Start = grantTimeList[0].Start5;
                                            End = grantTimeList[0].End5;
                                        }
                                        else//如果第5时段没有权限则在检查第6时段
                                        {
                                            if (grantTimeList.Where(d => d.TimeSect == 6).Count() > 0)  //检查是否第6时段有权限.
                                            {
                                                isBreak = true;
                                                EnterCount = grantTimeList[0].EnterCount6;
                                                OutCount = grantTimeList[0].OutCount6;
                                                Start = grantTimeList[0].Start6;
                                                End = grantTimeList[0].End6;
                                            }
                                            else
                                            {
                                                // No section matches this weekday and time, so 99 is
                                                // returned and no repeat check runs.
                                                retValue = 99;  //在相关授权所包括的时段组内找不到该当前日期的时间列表.
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The card's GrantID has no detail rows, so the result is 7, logged with
                        // card, controller and door.
                        retValue = 7; //没有授权。
                        ALROREN.AM.Unity.Logger.Error(string.Format("卡号{0}未得到控制器[{1}]门点[{2}]的开门授权。", cardId, controllerNo, doorno));
                    }
                }
                else if (controllerType == 3)//Epass 系统
                {
                    // Elevator grants come either from the comma-separated CounsGrantIDStr, each
                    // piece looked up for this controller, or from the single CounsGrantID when
                    // that string is blank.
                    var counsGrantList = new List<Acss_CounsGrantD>();
                    if (!string.IsNullOrWhiteSpace(list[0].CounsGrantIDStr))
                    {
                        var counsGrantIdStrs = list[0].CounsGrantIDStr.Split(',');
                        var ltDA111 = new List<Acss_CounsGrantD>();
                        for (var i = 0; i < counsGrantIdStrs.Length; i++)
                        {
                            // Convert.ToInt32 throws FormatException on a non-numeric piece such
                            // as "3a". No catch surrounds this, so the exception reaches the
                            // caller. A repeated ID adds the same rows twice.
                            var counsGrantD = DefaultBootstrapper.CacheAllData.ListAcss_CounsGrantD.Where(c => c.ControllerNo == controllerNo && c.GrantID == Convert.ToInt32(counsGrantIdStrs[i])).ToList();
                            ltDA111.AddRange(counsGrantD);
                        }
                        counsGrantList = ltDA111;
                    }
                    else
                    {
                        counsGrantList = DefaultBootstrapper.CacheAllData.ListAcss_CounsGrantD.Where(d => d.ControllerNo == controllerNo && d.GrantID == list[0].CounsGrantID).ToList(); //得到梯控授权信息。
                    }

                    // No elevator grant rows for this controller gives 7.
                    if (counsGrantList.Count > 0)
                    {
                        // Only the first grant row's StartTime to ExpireTime window is checked,
                        // inclusive at both ends, against the swipe time.
                        if (ioDateTime >= counsGrantList[0].StartTime && ioDateTime <= counsGrantList[0].ExpireTime)
                        {
                            isBreak = true;
                        }
                        else
                        {
                            retValue = 99;//卡信息过期
                        }
                    }
                    else
                    {
                        retValue = 7; //没有授权。
                        ALROREN.AM.Unity.Logger.Error(string.Format("卡号{0}未得到控制器[{1}]门点[{2}]的开门授权。", cardId, controllerNo, doorno));
                    }
                }
            }

            // Runs for every granted card. A false answer from the repeat rules returns 100 at
            // once.
            if (isBreak)
            {
                //记录出入登记信息；
                try
                {
                    // Card type 8 skips the repeat and count rules entirely.
                    if (list[0].CardTypeID != 8)
                    {
                        bool allowOpen = AllowOpenByReapeatIOConfig(controllerNo, cardMaterial, doorno, EnterCount, OutCount, Start, End, cardId);
                        if (!allowOpen)
                        {
                            ALROREN.AM.Unity.Logger.Error(string.Format("重复出入场不允许开门：非VIP卡且没有开门权限({0})", cardId));
                            return 100;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception in the repeat check turns the result into 0. Examples are
                    // SingleOrDefault finding two door-set rows, or a failed count query.
                    retValue = 0;
                    ALROREN.AM.Unity.Logger.Error("重复出入场和开门次数控制时出现错误：", ex);
                }
            }
            return retValue;
        }

        /// <summary>
        /// 访客二维码卡有效性验证.
        /// </summary>
        public int ValidateQRCardId(ref string cardId, string controllerNo, int doorno, out MELTERIA.Entity.Pub_ExamineOrder examineOrder, out int examineAllowUseCount, out bool isIn, int controllerType)
        {
            // Outputs are set first so every return path, the catch included, leaves them defined;
            // 0 is what an exception returns.
            examineAllowUseCount = 0;
            bool isInVerify = false;
            isIn = true;
            bool cantUsed = false;
            MELTERIA.Entity.VW_CardInfoAll cardInfo = null;
            examineOrder = null;
            int retValue = 0;

            try
            {
                ALROREN.AM.Unity.Logger.Debug("正在检查卡号是否有效：" + cardId);
                // Passes true as the final flag, where the other QR overload passes false. The
                // call may rewrite cardId through ref, and supplies the visitor order, card record
                // and allowed use count.
                bool isQRCardValid = MELTERIA.BLL.Pub_CardInfo.Instance().ValidateCard(ref cardId, out examineOrder, out cardInfo, out examineAllowUseCount, true);
                ALROREN.AM.Unity.Logger.Debug("过期日期：" + (cardInfo == null ? "无" : cardInfo.AcssExpiryDate.ToDashedString()));
                // A code is rejected with 103 when invalid. It is rejected with 23 when the card
                // record is missing, has AutoID 0, or has an access expiry already in the past.
                // The log message tells a plain card from a visitor's card.
                if (!isQRCardValid || cardInfo == null || cardInfo.AutoID == 0 || cardInfo.AcssExpiryDate < DateTime.Now)
                {
                    if (!isQRCardValid)
                        ALROREN.AM.Unity.Logger.Error(string.Format("卡无效：{0}。", cardId));
                    else if (examineOrder == null)
                        ALROREN.AM.Unity.Logger.Error(string.Format("卡已过期：{0}。", cardId));
                    else
                        ALROREN.AM.Unity.Logger.Error(string.Format("受访者的卡已过期：{0}。", cardId));
                    return !isQRCardValid ? 103 : 23;
                }

                // For single-use visitor codes, CheckHasUsed reports whether the code was used and
                // sets isIn and isInVerify through ref. A used code is refused with 0 on either
                // side.
                if (examineOrder != null && examineAllowUseCount == 1)
                {
                    cantUsed = CheckHasUsed(controllerNo, cardId, doorno, ref isInVerify, ref isIn);
                    if (cantUsed && isIn)
                    {
                        ALROREN.AM.Unity.Logger.Error(cardId + "在入口已使用过");
                        return 0;
                    }
                    if (cantUsed && isInVerify)
                    {
                        ALROREN.AM.Unity.Logger.Error(cardId + "在出口已使用过");
                        return 0;
                    }
                }          
                // A code without a visitor order is treated as a normal card and checked at the
                // current time. A visitor order that got this far returns 1 with no grant check.
                if (examineOrder == null)//正常考勤卡
                {
                    retValue = this.ValidateCard(controllerNo, (byte)cardInfo.CardMaterial, doorno, cardId, DateTime.Now, controllerType);         
                }
                else
                {
                    retValue = 1;
                }
               
            }
            catch (Exception ex)
            {
                ALROREN.AM.Unity.Logger.Error(string.Format("验证二维码卡号{0}时出现错误:", cardId), ex);
            }

            return retValue;
        }

        /// <summary>
        /// 访客二维码卡有效性验证.
        /// </summary>
        public int ValidateQRCardId(ref string cardId, Models.Acss.AcssController c, X2282ResPackage package, int doorType, bool isWG, DateTime ioDateTime)
        {
            // Takes the channel number and card material from the package.
            return ValidateQRCardId(ref cardId, c, package.ChannelNo, package.CardMaterial, doorType, isWG, ioDateTime);
        }

        /// <summary>
        /// 访客二维码卡有效性验证.
        /// </summary>
        public int ValidateQRCardId(ref string cardId, Models.Acss.AcssController c, byte channelNo, byte cardMaterial, int doorType, bool isWG, DateTime ioDateTime)
        {
            // doorno is the raw channel number. The grant check below uses doorno + 1, RemoteOpen
            // uses doorno, and guest opening uses doorno or doorno - 1 depending on isWG. Example:
            // channel 2 without isWG checks door 3, opens door 2 for a normal card and door 1 for
            // a guest.
            int doorno = (int)channelNo;
            try
            {
                MELTERIA.Entity.VW_CardInfoAll cardInfo = null;
                MELTERIA.Entity.Pub_ExamineOrder examineOrder = null;
                int examineAllowUseCount = 0;
                bool isInVerify = false;
                bool isIn = true;
                bool cantUsed = false;
                ALROREN.AM.Unity.Logger.Debug("正在检查卡号是否有效：" + cardId);
                // Same validation as the other overload, but with false as the final flag.
                bool isQRCardValid = MELTERIA.BLL.Pub_CardInfo.Instance().ValidateCard(ref cardId, out examineOrder, out cardInfo, out examineAllowUseCount, false);
                ALROREN.AM.Unity.Logger.Debug("过期日期：" + (cardInfo == null ? "无" : cardInfo.AcssExpiryDate.ToDashedString()));
                if (!isQRCardValid || cardInfo == null || cardInfo.AutoID == 0 || cardInfo.AcssExpiryDate < DateTime.Now)
                {
                    if (!isQRCardValid)
                        ALROREN.AM.Unity.Logger.Error(string.Format("卡无效：{0}。", cardId));
                    else if (examineOrder == null)
                        ALROREN.AM.Unity.Logger.Error(string.Format("卡已过期：{0}。", cardId));
                    else
                        ALROREN.AM.Unity.Logger.Error(string.Format("受访者的卡已过期：{0}。", cardId));
                    return !isQRCardValid ? 103 : 23;
                }
                // Same single-use refusal as the other overload, keyed on c.No.
                if (examineOrder != null && examineAllowUseCount == 1)
                {
                    cantUsed = CheckHasUsed(c.No, cardId, doorno, ref isInVerify, ref isIn);
                    if (cantUsed && isIn)
                    {
                        ALROREN.AM.Unity.Logger.Error(cardId + "在入口已使用过");
                        return 0;
                    }
                    if (cantUsed && isInVerify)
                    {
                        ALROREN.AM.Unity.Logger.Error(cardId + "在出口已使用过");
                        return 0;
                    }
                }
                // Opening, counting and logout each have their own try, so a failure in one is
                // logged and the later steps still run with the current doorType.
                try
                {
                    if (examineOrder == null)//正常考勤卡
                    {
                        // Results 0 and 99 are returned directly, and only 1 triggers RemoteOpen.
                        // Any other result, such as 7, 87 or 100, leaves doorType at the value the
                        // caller passed.
                        int retValue = ValidateCard(c, cardMaterial, doorno + 1, cardId, ioDateTime);
                        if (retValue == 0 || retValue == 99)
                        {
                            return retValue;
                        }
                        if (retValue == 1)//允许刷卡开门
                        {
                            doorType = RemoteOpen(c.No, doorno);
                        }
                    }
                    else//访客卡
                    {
                        if (isWG)
                        {
                            doorType = RemoteOpenByGuest(cardInfo, c.No, doorno);
                        }
                        else
                        {
                            doorType = RemoteOpenByGuest(cardInfo, c.No, doorno - 1);
                        }
                    }
                    // doorType 0 means no open happened, either from the open call or from the
                    // caller's own value. It is returned without touching the visitor order.
                    if (doorType == 0)
                    {
                        ALROREN.AM.Unity.Logger.Error("远程开门失败");
                        return doorType;
                    }
                    // Non-WG callers get 255 back after an open, replacing the value the open call
                    // returned.
                    if (!isWG)
                    {
                        doorType = 255;
                    }
                }
                catch (Exception ex)
                {
                    ALROREN.AM.Unity.Logger.Error("远程开门时出现错误：", ex);
                }
                try
                {
                    if (doorType > 0 && examineOrder != null)
                    {
                        // Counts one use and stamps the callback time, then saves the whole order.
                        examineOrder.UseCount += 1;
                        examineOrder.CallBackCDateTime = DateTime.Now;
                        MELTERIA.BLL.Pub_ExamineOrder.Instance().Update(examineOrder);
                    }
                }
                catch (Exception ex)
                {
                    ALROREN.AM.Unity.Logger.Error("更新访客二维码使用次数时出现错误：", ex);
                }
                try
                {
                    // A single-use visitor who is leaving, with isIn false after CheckHasUsed, is
                    // logged out once the door has opened.
                    if (doorType > 0 && examineOrder != null && examineAllowUseCount == 1 && !isIn)
                    {
                        MELTERIA.BLL.Pub_ExamineOrder.Instance().Logout(examineOrder, 0);
                    }
                }
                catch (Exception ex)
                {
                    ALROREN.AM.Unity.Logger.Error("注销访客时出现错误：", ex);
                }
                // An exception outside the inner blocks, for example from card validation, ends in
                // the return of 0 below.
                return doorType;
            }
            catch (Exception ex)
            {
                ALROREN.AM.Unity.Logger.Error("开门时出现错误:" + ex.Message);
            }
            return 0;
        }

        /// <summary>
        /// 记录重复出入的刷卡记录.
        /// </summary>
        public void AddRepeatCardIODataRecord(Models.Acss.AcssController c, X2282ResPackage package, int doorno, ALROREN.Monitor.CaCenter.AcssIOType ioType, string cardId)
        {
            // Takes the card material from the package.
            AddRepeatCardIODataRecord(c, package.CardMaterial, doorno, ioType, cardId);
        }

        /// <summary>
        /// 记录重复出入的刷卡记录.
        /// </summary>
        public void AddRepeatCardIODataRecord(Models.Acss.AcssController c, byte cardMaterial, int doorno, ALROREN.Monitor.CaCenter.AcssIOType ioType, string cardId)
        {
            // Only the controller number is taken from the controller object.
            AddRepeatCardIODataRecord(c.No, cardMaterial, doorno, ioType, cardId);
        }

        /// <summary>
        /// 记录重复出入的刷卡记录.
        /// </summary>
        public void AddRepeatCardIODataRecord(string controllerNo, byte cardMaterial, int doorno, ALROREN.Monitor.CaCenter.AcssIOType ioType, string cardId)
        {
            int openMode = ioType == ALROREN.Monitor.CaCenter.AcssIOType.In ? 256 : 257;//256入控制器,257出控制器
            // Values are written straight into the SQL text. Strings have single quotes doubled by
            // EscapeSqlText, numbers are formatted directly, and both timestamps come from the
            // database server clock. Card material 0 stores an empty card ID.
            var sql = string.Format(@"INSERT INTO Acss_IORecord 
                (ControllerNo,DoorNo,CardID,CardMaterial,IODateTime,OpenMode,CollectDateTime) 
                VALUES('{0}',{1},'{2}',{3},GetDate(),{4},GetDate());", EscapeSqlText(controllerNo), doorno, cardMaterial == 0 ? string.Empty : EscapeSqlText(cardId), cardMaterial, openMode);
            // The DbContext is disposed in finally even when Excute throws; the exception still
            // reaches the caller.
            var db = new TordeNia.Common.Data.DbContext(Conn);
            try
            {
                db.Excute(sql);
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
        }

        private static string EscapeSqlText(string value)
        {
            // Null becomes an empty string and each quote is doubled, so a'b becomes a''b.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// 根据一定的配置条件判断是否允许开门：如：访客工程卡只能进出多少次，访客二维码卡只能使用多少次，如果IO点中途断掉的情况处理等.
        /// </summary>
        public bool AllowOpenByReapeatIOConfig(Models.Acss.AcssController c, X2282ResPackage package, int doorno, int? EnterCount, int? OutCount, DateTime Start, DateTime End, string CardID)
        {
            // Takes the controller number and the package's card material.
            return AllowOpenByReapeatIOConfig(c.No, package.CardMaterial, doorno, EnterCount, OutCount, Start, End, CardID);
        }

        /// <summary>
        /// 根据一定的配置条件判断是否允许开门：如：访客工程卡只能进出多少次，访客二维码卡只能使用多少次，如果IO点中途断掉的情况处理等.
        /// </summary>
        public bool AllowOpenByReapeatIOConfig(string controllerNo, byte cardMaterial, int doorno, int? EnterCount, int? OutCount, DateTime Start, DateTime End, string CardID)
        {
            // Start and End keep only their time of day and are moved onto today, so 1970-01-01
            // 08:00 becomes today 08:00. When no time section matched, both are today 00:00.
            var currentTimeDate = DateTime.Today;
            Start = new DateTime(currentTimeDate.Year, currentTimeDate.Month, currentTimeDate.Day, Start.Hour, Start.Minute, Start.Second);
            End = new DateTime(currentTimeDate.Year, currentTimeDate.Month, currentTimeDate.Day, End.Hour, End.Minute, End.Second);
            // SingleOrDefault throws if two door-set rows share this controller and door. No row,
            // or a row with AutoID 0, logs an error and denies.
            var doorSet = DefaultBootstrapper.CacheAllData.ListAcss_DoorSet.SingleOrDefault(t => t.ControllerNo == controllerNo && t.DoorNo == doorno);
            if (doorSet != null && doorSet.AutoID > 0)
            {
                // Open modes written for denied swipes, where openMode3 is openMode2 + 1. Which
                // one is written depends on the reason for the denial below.
                int openMode = (int)AcssIOType.In + 259;
                int openMode2 = (int)AcssIOType.Out + 259;
                int openMode3 = openMode2 + 1;
                // IOFlag 1 marks an entry door; any other value is handled as an exit.
                if (doorSet.IOFlag == 1)//1:进门(入口)
                {
                    // An explicit limit of 0 denies and logs openMode2, while a null limit means
                    // no count limit.
                    if (EnterCount == 0 && EnterCount.HasValue)
                    {
                        AddIODataRecord(controllerNo, cardMaterial == 0 ? string.Empty : CardID, cardMaterial, doorno, openMode2);
                        return false;
                    }
                    // When repeated entry is not allowed, a card for which IsInDataCard returns
                    // true is refused and logged as a repeat entry.
                    if (!DefaultBootstrapper.CacheAllData.AcssSysParam.AllowCardReapeatInData)
                    {
                        if (IsInDataCard(CardID))
                        {
                            AddRepeatCardIODataRecord(controllerNo, cardMaterial, doorno, AcssIOType.In, CardID);
                            return false;
                        }
                    }
                    if (!EnterCount.HasValue)
                    {
                        return true;
                    }
                    if (EnterCount > 0)
                    {
                        // Counts distinct entry swipes of this card in today's Start to End
                        // window. Example: EnterCount 3 with 3 recorded entries denies and logs
                        // openMode, while 2 recorded entries allow.
                        var ioCount = this.getIORecordCount(Start, End, CardID, 1);
                        if (ioCount < EnterCount)
                        {
                            return true;
                        }
                        else
                        {
                            AddIODataRecord(controllerNo, cardMaterial == 0 ? string.Empty : CardID, cardMaterial, doorno, openMode);
                            return false;
                        }
                    }
                    return true;
                }
                else//2:出门(出口)
                {
                    // Exit door: mirrors the entry rules, and adds a check that the card entered
                    // today.
                    if (OutCount == 0 && OutCount.HasValue)
                    {
                        AddIODataRecord(controllerNo, cardMaterial == 0 ? string.Empty : CardID, cardMaterial, doorno, openMode2);
                        return false;
                    }
                    // When repeated exit is not allowed, a card for which IsInDataCard returns
                    // false is refused and logged as a repeat exit.
                    if (!DefaultBootstrapper.CacheAllData.AcssSysParam.AllowCardReapeatOutData)
                        if (!this.IsInDataCard(CardID))
                        {
                            AddRepeatCardIODataRecord(controllerNo, cardMaterial, doorno, AcssIOType.Out, CardID);
                            return false;
                        }
                    // beforeTime 1 replaces the window with today's midnight to now, so this
                    // counts today's entries. With repeat exits disallowed and zero entries, the
                    // exit is denied with openMode3.
                    var ioCount = this.getIORecordCount(Start, End, CardID, 1, 1);
                    if (!DefaultBootstrapper.CacheAllData.AcssSysParam.AllowCardReapeatOutData && ioCount == 0)
                    {
                        AddIODataRecord(controllerNo, cardMaterial == 0 ? string.Empty : CardID, cardMaterial, doorno, openMode3);
                        return false;
                    }
                    if (!OutCount.HasValue)
                    {
                        return true;
                    }
                    if (OutCount > 0)
                    {
                        // Counts exits in the Start to End window against OutCount, and logs
                        // openMode on denial.
                        ioCount = getIORecordCount(Start, End, CardID, 2);
                        if (ioCount < OutCount)
                        {
                            return true;
                        }
                        else
                        {
                            AddIODataRecord(controllerNo, cardMaterial == 0 ? string.Empty : CardID, cardMaterial, doorno, openMode);
                            return false;
                        }
                    }
                    return true;
                }
            }
            else
            {
                ALROREN.AM.Unity.Logger.Error("doorSet为空");
            }
            // Reached only when no usable door-set row exists.
            return false;
        }

        /// <summary>
        /// 得到IO记录数量.
        /// </summary>
        /// <param name="InOut">0:Both 1:进 2:出</param>
        /// <param name="beforeTime">1:统计今日，0：统计时间段</param>
        public int getIORecordCount(DateTime startTime, DateTime endTime, string CardID, int InOut, int beforeTime = 0)
        {
            // beforeTime 1 ignores the passed window and counts from today's midnight to now.
            if (beforeTime == 1)
            {
                //统计今日次数
                startTime = DateTime.Now.Date;
                endTime = DateTime.Now;
            }
            // Counts only OpenMode 1 records of this card in the window. Rows are made distinct by
            // their timestamp formatted to whole seconds (style 120) together with the door's
            // IOFlag, so two records in the same second at doors with the same flag count once.
            // InOut is compared with IOFlag, so 1 counts entry doors and 2 counts exit doors.
            var sql = @"select count(*) from 
                                                                    (
                                                                    select  distinct convert(char(24),IODateTime,120)  IODateTime,(SELECT d.IOFlag  FROM dbo.Acss_DoorSet d where i.ControllerNo=d.ControllerNo and i.DoorNo=d.DoorNo) as IOFlag 
                                                                    from Acss_IORecord i
                                                                    where OpenMode=1  and IODateTime BETWEEN @StartTime AND @EndTime and CardID=@CardID
                                                                    ) a
                                                   where IOFlag=@IOFlag  ";
            var retValue = 0;
            // Opens its own connection from DbHelperMSSQL.connectionString, unlike
            // AddRepeatCardIODataRecord, which uses Conn; the using block closes it.
            using (SqlConnection conn = new SqlConnection(DbHelperMSSQL.connectionString))
            {
                conn.Open();
                var cmd = new SqlCommand(sql, conn);
                cmd.Parameters.AddWithValue("@StartTime", startTime);
                cmd.Parameters.AddWithValue("@EndTime", endTime);
                cmd.Parameters.AddWithValue("@CardID", CardID ?? string.Empty);
                cmd.Parameters.AddWithValue("@IOFlag", InOut);
                // ExecuteScalar returns the single count value.
                retValue = Convert.ToInt32(cmd.ExecuteScalar());
            }
            return retValue;
        }

        /// <summary>
        /// 增加门禁刷卡记录.
        /// </summary>
        public int AddIODataRecord(Models.Acss.AcssController c, string cardId, byte cardMaterial, int doorno, int doorType, string openID = "")
        {
            // Forwards the controller number; remark stays empty.
            return AddIODataRecord(c.No, cardId, cardMaterial, doorno, doorType, openID);
        }

        /// <summary>
        /// 增加门禁刷卡记录.
        /// </summary>
        public int AddIODataRecord(string controllerNo, string cardId, byte cardMaterial, int doorno, int doorType, string openID = "", string remark = "")
        {
            // Both timestamps come from the database server clock, and Select @@IDENTITY yields
            // the new row's identity as the result.
            var sql = @" INSERT INTO Acss_IORecord 
                                    (ControllerNo,DoorNo,CardID,CardMaterial,IODateTime,OpenMode,CollectDateTime,openID,remark) 
                                    VALUES(@ControllerNo,@DoorNo,@CardID,@CardMaterial,GetDate(),@OpenMode,GetDate(),@OpenID,@Remark); Select @@IDENTITY ";//ACSS开出门记录新增备注保存到数据库
            
            //每次刷卡成功更新门禁卡 最后一次刷卡时间
            if (doorType != 277)//非the-E访客来访动态表情核验成功开门
            {
                // Except for open mode 277, the same batch also sets TimeOfLastSwipe on the access
                // card linked through Pub_CardInfo by CardID. This follows the SELECT, so
                // ExecuteScalar still returns the identity.
                sql += " update Acss_CardInfo set TimeOfLastSwipe = @TimeOfLastSwipe where CardNo = (select CardNo from Pub_CardInfo where CardID = @CardID)";
                ALROREN.AM.Unity.Logger.Debug("更新门禁卡最后一次刷卡时间sql = " + sql);
            }

            var retValue = 0;
            using (SqlConnection conn = new SqlConnection(DbHelperMSSQL.connectionString))
            {
                conn.Open();
                var cmd = new SqlCommand(sql, conn);
                cmd.Parameters.AddWithValue("@ControllerNo", controllerNo ?? string.Empty);
                cmd.Parameters.AddWithValue("@DoorNo", doorno);
                cmd.Parameters.AddWithValue("@CardID", cardId ?? string.Empty);
                cmd.Parameters.AddWithValue("@CardMaterial", cardMaterial);
                cmd.Parameters.AddWithValue("@OpenMode", doorType);
                cmd.Parameters.AddWithValue("@OpenID", openID ?? string.Empty);
                cmd.Parameters.AddWithValue("@Remark", remark ?? string.Empty);
                // @TimeOfLastSwipe uses the application clock, while IODateTime uses the server's
                // GetDate().
                cmd.Parameters.AddWithValue("@TimeOfLastSwipe", DateTime.Now);
                // Convert.ToInt32 converts the identity value returned by the SELECT.
                retValue = Convert.ToInt32(cmd.ExecuteScalar());
            }
            return retValue;
        }

        /// <summary>
        /// 检查某卡信息是否在数据库里存在.
        /// </summary>
        public bool IsInDataCard(string cardId)
        {
            // Returns what CardIsInData reports for the card ID. AllowOpenByReapeatIOConfig uses
            // it to refuse repeat entries and to require presence before an exit.
            var count = ALROREN.AM.BLL.Acss_CardInfo.Instance().CardIsInData(cardId);
            return count;
        }
    }
}
