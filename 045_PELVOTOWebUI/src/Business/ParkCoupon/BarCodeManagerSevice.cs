/*
 * Issues barcode coupons for a merchant's discount. IssueCoupon checks that the merchant and the
 * discount exist and reads the daily and overall sequence counters. It uses a sys_infoset row
 * named per merchant as a print stamp: a recent stamp from another merchant blocks issuing for
 * five hours. Between BeginTransaction and Commit on the shared Service context, it writes the
 * stamp, adds a batch record, builds and inserts each check-coded coupon number and deducts the
 * merchant's amount or time balance. Any exception there leads to Rollback and a wrapped rethrow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PELVOTO.BLL;
using PELVOTO.Entity;
using System.Data.SqlClient;

namespace PELVOTO.WebUI.Business.ParkCoupon
{
    /// <summary>
    /// 条形码优惠券管理
    /// </summary>
    public class BarCodeManagerSevice
    {


        /// <summary>
        /// One context is shared by every helper. IssueCoupon calls BeginTransaction, Commit and
        /// Rollback on this same instance, and the helpers' SQL runs between those calls.
        /// </summary>
        private TordeNia.Common.Data.DbContext _service;




        protected TordeNia.Common.Data.DbContext Service
        {
            get
            {
                if (_service == null)
                {
                    _service = new TordeNia.Common.Data.DbContext(conn);
                }
                return _service;
            }
        }
        protected string conn = TordeNia.CardSystem.Function.XMLHelp.RoleConnectionString;


        /// <summary>
        /// 发优惠券
        /// </summary>
        /// <param name="businessID">商家ID</param>
        /// <param name="discountID">优惠ID</param>
        /// <param name="header">头</param>
        /// <param name="remark">尾</param>
        /// <param name="discountName">优惠名称</param>
        /// <param name="expireDate">过期时间</param>
        /// <param name="issueNum">发行数量</param>
        public void IssueCoupon(int businessID, int discountID, int CouponType, string header, string remark,
            string discountName, DateTime expireDate, int issueNum, int UsageCount, int picType)
        {
            // Convert.ToInt32 turns a null config value into 0. Non-numeric text throws
            // FormatException before anything is written.
            int CATAreaId = Convert.ToInt32(GetItemValue("system", "CATAreaId"));
            BLL.Park_BusinessSet businessBLL = new BLL.Park_BusinessSet();
            BLL.Park_DiscountSet discountBLL = new BLL.Park_DiscountSet();
            CouponSet couponBLL = new CouponSet();
            Park_PrintBarcodeDiscountSet printBarcodeBLL = new Park_PrintBarcodeDiscountSet();
            int BatchNum = 0;
            int DayMaxNum = 0;
            int MaxNum = 0;
            DateTime printTime = DateTime.Now;
            string strPrintTime = printTime.ToString("yyyy-MM-dd hh:mm;ss");
            string time = null;
            string ComputerNo = businessID.ToString();
            string strCode = null;
            // This five-byte buffer is reused for every coupon: two bytes come from the four-digit
            // day count and three from the five-digit daily sequence.
            Byte[] byBarcode = new byte[5];
            Coupon addModel = null;
            Entity.Park_BusinessSet businessSet = businessBLL.GetModel(businessID);
            if (businessSet == null)
            {
                throw new Exception(string.Format("商家不存在【{0}】", businessID));
            }
            Entity.Park_DiscountSet discountSet = discountBLL.GetDiscount(businessID, discountID);
            if (discountSet == null)
            {
                throw new Exception(string.Format("优惠不存在【{0},{1}】", businessID, discountID));
            }
            if (!DateIsEmpty(discountSet.AlipayStartDt) && DateTime.Now < discountSet.AlipayStartDt)
            {
                throw new Exception(string.Format("优惠时间未到【{0},{1}】", businessID, discountID));
            }
            if (!DateIsEmpty(discountSet.AlipayEndDt) && DateTime.Now > discountSet.AlipayEndDt)
            {
                throw new Exception(string.Format("优惠已过期【{0},{1}】", businessID, discountID));
            }


            // One lookup supplies both counters. A null result means nothing has been recorded, so
            // both counters start from 0.
            CouponNo model = couponBLL.GetCouponToMaxNo();
            try
            {
                if (model != null)
                {
                    DayMaxNum = model.EveryDayMaxNo;
                }
                else
                {
                    DayMaxNum = 0;
                }
            }
            catch (Exception err)
            {
                throw new Exception(string.Format("获取当天的打印最大流水时出现错误。"), err);
            }
            ;     //每天最大流水
            // The daily sequence is printed as exactly five digits. For example, 99999 passes this
            // check, becomes 100000 after the increment and is then rejected inside the loop.
            if (!(DayMaxNum < 100000)) //判断是否超过5位   
            {
                throw new Exception("今天的号源已用完，请明天再打印。");
            }
            // The stored values are the last ones used, so both counters advance by one before the
            // first coupon.
            DayMaxNum += 1;
            try
            {
                if (model != null)
                {
                    MaxNum = model.MaxNo;
                }
                else
                {
                    MaxNum = 0;
                }
                MaxNum += 1;
            }
            catch (Exception err)
            {
                throw new Exception(string.Format("获取车场优惠券的最大序号时出现错误。"), err);
            };       //获取最大序号
            try
            {
                // ComputerNo is the merchant ID as text, so each merchant has its own stamp row.
                time = GetPrintTime4Discount(ComputerNo);
            }
            catch (Exception err)
            {
                throw new Exception(string.Format("获取系统配置中保存的优惠券打印的时间时出现错误。"), err);
            }

            //判断是否超过设定的等待时间
            if (!string.IsNullOrEmpty(time) && (printTime - DateUtilFromLong(time)).TotalMinutes < 5 * 60) //时间5小时
            {
                throw new Exception("其它用户正在打印，请稍后打印。");
            }

            // From here on, any exception reaches the catch at the end, which calls Rollback
            // before rethrowing.
            Service.BeginTransaction();

            StringBuilder sres = new StringBuilder();

            try
            {
                try
                {
                    // Writes this merchant's own stamp, which GetPrintTime4Discount will return to
                    // other merchants until it is deleted just before Commit.
                    SavePrintTime4Discount(ComputerNo, printTime);
                }
                catch (Exception err)
                {
                    throw new Exception(string.Format("在系统配置中保存优惠券打印的时间时出现错误。"), err);
                }
                //添加主表
                Park_PrintBarcodeDiscount print = new Park_PrintBarcodeDiscount();

                print.BusinessId = businessID;
                print.DiscountId = discountID;
                // Days elapsed since the fixed base date, the same base used for the day field of
                // each coupon number.
                print.SpaceDay = (long)(printTime - new DateTime(2010, 1, 1)).Days;
                print.EveryDayMaxNo = 0;
                print.ExpiryDate = expireDate;
                print.PrintTotalPage = 1;
                print.PrintDate = printTime;
                print.OperId = 0;
                try
                {
                    // The returned batch ID ties every coupon of this run together through MainId.
                    BatchNum = printBarcodeBLL.AddCouponPrint(print);
                }
                catch (Exception err)
                {
                    throw new Exception(string.Format("添加优惠券打印记录时出现错误。"), err);
                }
                List<Coupon> coupons = new List<Coupon>(issueNum);

                string urlFormat = "http://localhost:9004/Park/ParkDiscount.aspx?a={0}&t={1}&k={2}";
                // Both counters advance once per coupon. When issueNum is 0 or less, no coupons
                // are inserted, but the batch record is still added and the transaction commits.
                for (int i = 0; i < issueNum; i++, DayMaxNum++, MaxNum++)
                {
                    // Both generators are seeded with DayMaxNum, so the two check values depend
                    // only on the sequence number: the same number always gets the same check
                    // digits.
                    Random randCheck = new Random(DayMaxNum);
                    int iCheckCode = randCheck.Next(100, 999);
                    //随机数加密

                    Random randCheckHot = new Random(DayMaxNum);
                    int iCheckCodeHot = randCheckHot.Next(1000, 9999);
                    //热键校验位
                    int ibase = (DateTime.Now - new DateTime(2010, 1, 1)).Days;
                    // Pads the day count to four digits. For example, 5432 becomes bytes 54 and
                    // 32, and 87 becomes "0087", giving bytes 0 and 87.
                    string Base = ibase.ToString().PadLeft(4, '0');
                    ibase = Int32.Parse(Base);
                    byBarcode[0] = Byte.Parse(Base.Substring(0, 2));
                    byBarcode[1] = Byte.Parse(Base.Substring(2, 2));

                    if (DayMaxNum >= 100000) //判断是否超过5位
                    {
                        throw new Exception("今天的号源已用完，请明天再打印。");
                    }
                    // For example, DayMaxNum 123 becomes "00123", which gives bytes 0, 12 and 3.
                    string seq = DayMaxNum.ToString().PadLeft(5, '0');

                    byBarcode[2] = Byte.Parse(seq.Substring(0, 2));
                    byBarcode[3] = Byte.Parse(seq.Substring(2, 2));
                    byBarcode[4] = Byte.Parse(seq.Substring(4, 1));

                    // The leading check field is the random check value XOR-ed with all five
                    // bytes; strun below does the same with the second value.
                    int stru = iCheckCode ^ byBarcode[0];
                    stru = stru ^ byBarcode[1];
                    stru = stru ^ byBarcode[2];
                    stru = stru ^ byBarcode[3];
                    stru = stru ^ byBarcode[4];

                    int strun = iCheckCodeHot ^ byBarcode[0];
                    strun = strun ^ byBarcode[1];
                    strun = strun ^ byBarcode[2];
                    strun = strun ^ byBarcode[3];
                    strun = strun ^ byBarcode[4];

                    // The number is laid out as two hex check characters, the day, the five-digit
                    // sequence and two hex check characters, 13 characters when the day fits in
                    // four digits. Values above 255 format to three hex digits, and Substring
                    // keeps the first two.
                    strCode = stru.ToString("X2").Substring(0, 2) + Base + seq
                        + strun.ToString("X2").Substring(0, 2);

                    addModel = new Coupon();
                    addModel.MainId = BatchNum;
                    addModel.CouponNumber = strCode;
                    addModel.CouponType = discountID;

                    addModel.Used = false;
                    addModel.ExpiryDate = expireDate;
                    addModel.BusinessId = businessID;

                    addModel.EveryDayMaxNo = DayMaxNum;
                    addModel.MaxNo = MaxNum;
                    addModel.PrintTime = printTime;
                    addModel.HeadText = header;
                    addModel.FooterText = remark;
                    addModel.PrintPcName = ComputerNo;
                    addModel.OperId = 0;
                    addModel.UsageCount = UsageCount;
                    addModel.PicType = picType;

                    // Passing ID in the excluded list means this insert does not supply the ID
                    // property.
                    List<String> excludeProps = new List<string>();
                    excludeProps.Add("ID");
                    Service.Insert(addModel, excludeProps, true, "Coupon");

                    // Charges one discount's worth per coupon. If the balance runs out part-way
                    // through, the exception rolls back the whole batch, including coupons already
                    // inserted.
                    UpdateDiscountBalance(businessSet, discountSet);
                    if (sres.Length > 0)
                    {
                        sres.Append(",");
                    }
                    sres.Append(strCode);
                }
                // Removes this merchant's stamp just before Commit. On failure the stamp write is
                // rolled back instead.
                DeletePrintTime4Discount(ComputerNo);
                Service.Commit();
            }
            catch (Exception err)
            {
                Service.Rollback();
                // The original exception is kept as InnerException under a generic message.
                throw new Exception(string.Format("发行优惠券时出现错误。"), err);
            }
        }


        /// <summary>
        /// 获取系统配置的信息
        /// </summary>
        /// <param name="sysType"></param>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public string GetItemValue(string sysType, string itemName)
        {
            // Returns null when no row matches the sysType and itemName pair.
            var infoSet = BLL.Sys_InfoSet.Instance().GetModelByItemName(sysType, itemName);
            return infoSet == null ? null : infoSet.ItemValue;
        }

        private string GetPrintTime4Discount(string pcName)
        {
            // Selects the stamp of any Parking row whose name starts with PrintDiscountPC and
            // belongs to another merchant. IssueCoupon checks the time only when this returns a
            // non-empty value.
            string sql = string.Format(@"
                select ItemValue from sys_infoset
                 where SysType='Parking'
                   and substring(ItemName,1,15)='PrintDiscountPC'
                   and ItemName<>'PrintDiscountPC{0}'", pcName);
            return Service.GetSingle<string>(sql);
        }

        private int SavePrintTime4Discount(string pcName, DateTime printTime)
        {
            string itemName = "PrintDiscountPC" + pcName;
            // Inserts the row the first time and overwrites its value afterwards. The time is
            // stored in 24-hour yyyy-MM-dd HH:mm:ss form, which DateUtilFromLong parses back.
            string sql = string.Format(@"
                if not exists (Select ItemValue from sys_infoset where SysType='{0}' and ItemName='{1}')
                INSERT INTO sys_infoset(SysType,ItemName,ItemValue)
                     VALUES('{0}','{1}','{2}');
                else
                UPDATE sys_infoset set ItemValue='{2}' where SysType='{0}' and ItemName='{1}';",
                "Parking", itemName, printTime.ToString("yyyy-MM-dd HH:mm:ss"));
            return Service.Excute(sql);
        }

        private int DeleteItemValue(string sysType, string itemName)
        {
            string sql = string.Format(@"
                delete from sys_infoset
                 where SysType='{0}'
                   and ItemName='{1}'", sysType, itemName);
            return Service.Excute(sql);
        }


        private int DeletePrintTime4Discount(string pcName)
        {
            return DeleteItemValue("Parking", "PrintDiscountPC" + pcName);
        }

        private DateTime DateUtilFromLong(string dt)
        {
            // Parses with DateTime.Parse under the current culture; text it cannot read throws
            // FormatException.
            return DateTime.Parse(dt);
        }

        private bool DateIsEmpty(DateTime dt)
        {
            if (dt.ToString().Length > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Does nothing when the merchant is missing or NeedPurchaseDiscount is false. PresentType
        /// 1 draws from the amount balance and 2 from the time balance; any other type deducts
        /// nothing. The cached balance is reduced first, so calls within one issue accumulate. For
        /// example, with a balance of 10 and a rate of 3 the balance goes 7, 4, 1, and the fourth
        /// coupon throws at -2.
        /// </summary>
        private void UpdateDiscountBalance(Entity.Park_BusinessSet businessSet, Entity.Park_DiscountSet discountSet)
        {
            if (businessSet == null || !businessSet.NeedPurchaseDiscount)
            {
                return;
            }
            int result;
            if (discountSet.PresentType == 1)
            {
                businessSet.DiscountAmountBalance -= discountSet.DiscountRate;
                if (businessSet.DiscountAmountBalance < 0)
                {
                    throw new Exception("赠送金额余额不足");
                }
                // The UPDATE matches only when the stored balance stays at or above zero. A result
                // of 0 rows means the database balance was short even when the cached one was not.
                result = AddDiscountAmount(businessSet.BusinessID, -discountSet.DiscountRate);

                if (result <= 0)
                {
                    throw new Exception("赠送金额余额不足");
                }
            }
            else if (discountSet.PresentType == 2)
            {
                businessSet.DiscountTimeBalance -= discountSet.DiscountRate;
                if (businessSet.DiscountTimeBalance < 0)
                {
                    throw new Exception("赠送时间余额不足");
                }
                result = AddDiscountTime(businessSet.BusinessID, -discountSet.DiscountRate);

                if (result <= 0)
                {
                    throw new Exception("赠送时间余额不足");
                }
            }
        }

        private void AddCoupon(Entity.Coupon model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO [dbo].[Coupon]([CouponNumber] ,[CouponType] ,[Used] ,[UsedTime],[BusinessId]  ,[ExpiryDate] ");
            strSql.Append("  ,[MemoStr] ,[ImportDate] ,[EveryDayMaxNo]  ,[MaxNo]  ,[PrintTime] ");
            strSql.Append(" ,[HeadText] ,[FooterText]  ,[PrintPCName]   ,[MainId]  ,[OperId]) ");
            strSql.Append("   VALUES ( ");
            strSql.Append("'" + (model.CouponNumber ?? string.Empty).Replace("'", "''") + "',");
            strSql.Append(model.CouponType + ",");

            if (model.Used != null)
            {
                strSql.Append((((bool)model.Used) ? 0 : 1) + ",");
            }
            strSql.Append("'" + model.UsedTime + "',");
            strSql.Append(model.BusinessId + ",");
            strSql.Append("'" + model.ExpiryDate + "',");
            strSql.Append("'" + (model.MemoStr ?? string.Empty).Replace("'", "''") + "',");
            strSql.Append(model.EveryDayMaxNo + ",");
            strSql.Append(model.MaxNo + ",");
            strSql.Append("'" + (model.HeadText ?? string.Empty).Replace("'", "''") + "',");
            strSql.Append("'" + (model.FooterText ?? string.Empty).Replace("'", "''") + "',");
            strSql.Append("'" + model.PrintTime + "'");
            strSql.Append("  ) ");
            Service.Excute(strSql.ToString());
        }

        /// <summary>
        /// 返回值不大于0代表减钱或增钱之后余额不足。
        /// </summary>
        /// <param name="businessID"></param>
        /// <param name="discountAmount"></param>
        /// <returns></returns>
        private int AddDiscountAmount(int businessID, int discountAmount)
        {
            //明确提出如果余额不足则扣钱失败
            string strSql = string.Format(@"UPDATE Park_BusinessSet SET DiscountAmountBalance=ISNULL(DiscountAmountBalance,0)+{1}, LMDateTime=GETDATE() 
                                          WHERE BusinessID={0} AND ISNULL(DiscountAmountBalance,0)+{1}>=0", businessID, discountAmount);
            // A NULL balance counts as 0, and a positive discountAmount adds to the balance rather
            // than subtracting.
            return Service.Excute(strSql);
        }

        /// <summary>
        /// 返回值不大于0代表减钱或增钱之后余额不足。
        /// </summary>
        /// <param name="businessID"></param>
        /// <param name="discountTime"></param>
        /// <returns></returns>
        private int AddDiscountTime(int businessID, int discountTime)
        {
            //明确提出如果余额不足则扣钱失败
            string strSql = string.Format(@"UPDATE Park_BusinessSet SET DiscountTimeBalance=ISNULL(DiscountTimeBalance,0)+{1}, LMDateTime=GETDATE() 
                                          WHERE BusinessID={0} AND ISNULL(DiscountTimeBalance,0)+{1}>=0", businessID, discountTime);
            // The same guarded update as AddDiscountAmount, applied to DiscountTimeBalance.
            return Service.Excute(strSql);
        }
    }
}
