/*
 * Extends each card in a comma-separated list by whole months plus extra days, prices the
 * extension and records it, all inside one transaction. For each card it reads the card row,
 * computes the new expiry date, and checks it against an optional cap on natural days ahead. It
 * then updates the card's expiry and inserts a monthly charge record, so one failing card undoes
 * the whole batch.
 */
using System;
using PELVOTO.WebUI.Base;
using TordeNia.Web.Result;
using PELVOTO.BLL;
using PELVOTO.Common;
using PELVOTO.Entity;

namespace PELVOTO.WebUI.Business.ParkStoredCharge
{
	public partial class Service : CardReaderHandler
	{
		#region 批量续月租卡
		public ActionResult BatchChargeMonth(string cardID, int month, int day, int invoice)
		{
			string[] arrCardID = cardID.Split(',');

			string decimalPlaces = GetItemValue("Parking", "DecimalPlacesOnMonthCharge");
			// A missing or non-numeric setting leaves decimals at 0, so amounts round to whole
			// units.
			int decimals = 0; int.TryParse(decimalPlaces, out decimals);
			try
			{
				Service.BeginTransaction();

				if (arrCardID.Length > 0)
				{
					for (int i = 0; i < arrCardID.Length; i++)
					{
						dynamic row = GetData(arrCardID[i]);
						if (null == row)
							throw new Exception("找不到卡数据:" + arrCardID[i]);

						string cardNo = row.CardNo;
						// When the card has no tariff of its own, the default tariff id is used
						// and is also written as ChargeType.
						int tariffId = row.MonthTariff ?? BLL.Park_MonthTariff.Instance().GetDefaultMonthTariffId();//月租档次Id
						DateTime expiryDate = (DateTime)row.ExpiryDate;
                        DateTime preExpiryDate = expiryDate.AddMonths(month);

                        DateTime newExpiryDate = preExpiryDate.AddDays(day);
                        // Finds the last day of the month that holds the month-shifted expiry, to
                        // turn the extra days into a fraction of that month.
                        DateTime dt = new DateTime(preExpiryDate.Year, preExpiryDate.Month, 1);
                        dt = dt.AddMonths(1);
                        dt = dt.AddDays(-1);
                        int daysOfMonth = dt.Day;
                        // For example, with a 30-day month, month 2 and day 15, chargeMonth is 2 +
                        // 15/30 = 2.5.
                        decimal chargeMonth = month + (decimal)day / daysOfMonth;
                        // The time is set to 23:59:59 so the card stays valid to the end of its
                        // last day.
                        DateTime newExpiryDate1 = new DateTime(newExpiryDate.Year, newExpiryDate.Month, newExpiryDate.Day, 23, 59, 59);//续月租后时间延长至天结尾
						#region 月卡时间延长限制
						//月卡处理时长限制,若时间不为0则判断
						var sys_InfoSet = BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "MaxNaturalDaysForMonthCardExtension");
						if (null!=sys_InfoSet && !string.IsNullOrWhiteSpace(sys_InfoSet.ItemValue))
						{
							// A value of "0" turns the cap off; a non-numeric value makes
							// int.Parse throw, which rolls back the batch.
							if(sys_InfoSet.ItemValue != "0")
							{
								#region 延长月卡时间
								TimeSpan ts = newExpiryDate1.Subtract(DateTime.Now);
								if (ts.TotalDays > int.Parse(sys_InfoSet.ItemValue)) 
								{
									throw new Exception(string.Format("月卡有效期不得大于当前{0}个自然日", sys_InfoSet.ItemValue));
								}
                                #endregion
							}
						}
                        #endregion
                        int feePerMonth = row.FeePerMonth ?? BLL.Park_MonthTariff.Instance().GetCharge(tariffId);//月租金额
                        // Continuing the example, a fee of 100 per month for 2 berths gives 2.5 ×
                        // 100 × 2 = 500.
                        decimal d = Math.Round((chargeMonth * feePerMonth * row.Berth), decimals);
                        decimal receivable = d;//应收金额
                        decimal paicl = d;//实收金额

                        string sqlCardNo = QuoteSqlLiteral(cardNo);
                        string strSQL = @"UPDATE Park_CardInfo SET ExpiryDate = '{0}' WHERE CardNo = '{1}' ";
						strSQL = string.Format(strSQL, Common.DateUtil.Format(newExpiryDate1), sqlCardNo);
						Service.Excute(strSQL);

						strSQL = string.Format(@"INSERT INTO Park_MonthlyCharge(CardNo, ChargeType, PayDateTime, PayMonth, CurExpiry, Preferential,
                                                Receivable, Paicl, PreExpiry, CurrencyID, BankID, PaymentType, Payer, Charger,GiftMonth,
                                                Invoice, PayDay,Berth )
	                                         VALUES('{0}',{1},'{2}',{3},'{4}',{5},{6},{7},'{8}',{9},{10},{11},'{12}',{13},{14},{15},{16},{17})",
						     sqlCardNo, tariffId, DateUtil.Format(DateTime.Now), month, DateUtil.Format(newExpiryDate1), 0, receivable, paicl, DateUtil.Format(expiryDate),
                             0, 0, 0, string.Empty, this.OperID, 0, invoice, day,0);
						Service.Excute(strSQL);
					}
				}

				Service.Commit();
			}
			catch (Exception e)
			{
				// Updates already run for earlier cards in the batch are undone as well.
				Service.Rollback();
				throw e;
			}

			return new TordeNia.Web.Result.JsonResult() { Data = true };
		}

		private static string QuoteSqlLiteral(string value)
		{
			// A null value becomes empty, and each single quote is doubled to fit inside a quoted
			// SQL literal.
			return value == null ? string.Empty : value.Replace("'", "''");
		}
		#endregion

	}
}
