/*
 * Imports parking bookings from a file and saves them. The customer code picks the importer that
 * parses the file; each parsed record is then inserted, or updated by licence plate, through
 * BookingOrderService. The result reports how many records were saved and how many failed.
 */
using System;

using tordenia.os.Park.Booking;
using tordenia.os.Util;

namespace tordenia.os.Custom
{
	/// <summary>
	/// 从后台下载数据业务逻辑层
	/// </summary>
	public class DownloadBusiness : DownloadService
	{
		public string CustomerCode
		{
			get
			{
				// An empty or missing "config.server.flag" gives "Default", which has no importer.
				if (!string.IsNullOrEmpty(Config.Get("config.server.flag")))
				{
					return Config.Get("config.server.flag");
				}
				return "Default";
			}
		}

		#region From Top Level

		public ResResult ImportParkBooking(string bookingFile)
		{
			ResResult resResult = null;
			try
			{
				string customerCode = this.CustomerCode;
				switch (customerCode)
				{
					case "Norvebex":
						{
							Norvebex.NorvebexService norvebexService = ObjectFactory.GetService<Norvebex.NorvebexService>();
							resResult = norvebexService.ImportParkBooking(bookingFile);
							break;
						}
					default:
						// Only the "Norvebex" customer has an importer. Any other code ends as an
						// ErrCode 1 result.
						throw new Exception("当前客户不支持导入停车预约记录");
				}
			}
			catch (Exception exception)
			{
				Exception exception1 = exception;
				Logger.GetRoot().Error("从停车预约文件中导入停车预约记录时出现错误。", exception1);
				resResult = new ResResult(1, exception1.Message, null);
			}
			// An import failure, including an unsupported customer, is returned as it is before
			// anything is saved.
			if (resResult.ErrCode != 0)
			{
				return resResult;
			}
			if (resResult.List == null || resResult.List.Count == 0)
			{
				// A file with no records is treated as an error (ErrCode 1).
				return new ResResult(1, "停车预约文件中不存在停车预约记录", null);
			}
			try
			{
				BookingOrderService service = ObjectFactory.GetService<BookingOrderService>();
				int savedCount = 0;
				foreach (BookingOrderModel val in resResult.List)
				{
					// Matching is by Credential (the plate). An existing order keeps its original
					// CDateTime while its other fields are overwritten.
					BookingOrderModel bookingOderByLicensePlate = service.GetBookingOderByLicensePlate(val.Credential);
					bool saved = false;
					try
					{
						if (bookingOderByLicensePlate != null)
						{
							val.CDateTime = bookingOderByLicensePlate.CDateTime;
							saved = service.UpdateBookingOrderByLP(val);
						}
						else
						{
							saved = service.AddBookingOrder(val);
						}
						if (saved)
						{
							savedCount++;
							Logger.GetRoot().Info(string.Format("保存停车预约记录【{0},{1}】成功。", val.OrderNo, val.Credential));
						}
						else
						{
							Logger.GetRoot().Error(string.Format("无法保存停车预约记录【{0},{1}】。", val.OrderNo, val.Credential));
						}
					}
					catch (Exception ex)
					{
						// An exception on one record is logged and counted as a failure, and the
						// loop goes on to the next.
						Logger.GetRoot().Error(string.Format("保存停车预约记录【{0},{1}】时出现错误。", val.OrderNo, val.Credential), ex);
					}
				}

				// Example: 10 records with 7 saved gives "7成功，3失败。" with ErrCode 0, even when some
				// records failed.
				resResult = new ResResult(0, string.Format("{0}成功，{1}失败。", savedCount, resResult.List.Count - savedCount), null);
			}
			catch (Exception exception2)
			{
				Exception Exception = exception2;
				Logger.GetRoot().Error("保存停车预约记录时出现错误。", Exception);
				resResult = new ResResult(1, Exception.Message, null);
			}
			return resResult;
		}

		#endregion
	}
}
