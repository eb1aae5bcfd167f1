/*
 * Connects the local parking system with the BRIROTIA platform in both directions. Inbound
 * handlers take a ParmModel, check its concrete request type and that parkCode equals
 * BRIROTIAConfig.ParkID, and then read cars and cards or create, update and release booking orders
 * through the services held in the fields. They answer with resCode "0" or "-1" and a message.
 * Outbound calls hand a parameter object to GetResultOBJ, which picks the URL from the parameter's
 * type name, encrypts the JSON with 3DES and posts it. PassPermission uses a parallel unencrypted
 * path against HWROMAQLConfig. Remote and local errors are folded into the returned model instead
 * of being thrown.
 */
using tordenia.os.Park.Area;
using tordenia.os.Park.Booking;
using tordenia.os.Park.Car;
using tordenia.os.Park.Card;

using tordenia.os.Pub.User;

using tordenia.os.Util;

using Microsoft.CSharp.RuntimeBinder;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;

namespace tordenia.os.Custom.BRIROTIA
{
	public class BRIROTIABusiness : BRIROTIAService
	{
		/// <summary>
		/// Service instances are resolved once per business object through ObjectFactory and are
		/// shared by every handler below.
		/// </summary>
		private CarService carService = ObjectFactory.GetService<CarService>();

		private CardService cardService = ObjectFactory.GetService<CardService>();

		private AreaService areaService = ObjectFactory.GetService<AreaService>();

		private BookingOrderService bookingService = ObjectFactory.GetService<BookingOrderService>();

		/// <summary>
		/// Maps the short type name of the request parameter to an action appended to
		/// BRIROTIAConfig.Server. For example, CarOutParam yields Server + "PostPayDetail", while a
		/// null or unknown name yields the bare server address. Renaming a parameter class
		/// therefore changes where it is posted.
		/// </summary>
		private string GetPath(string paramTypeName)
		{
			string action = "";
			if (paramTypeName != null)
			{
				if (paramTypeName == "AreaInfoParam")
				{
					action = "PostAreaInfo";
				}
				else if (paramTypeName == "ParkingSpaceParam")
				{
					action = "PostFreeParkingSpace";
				}
				else if (paramTypeName == "CarInParam")
				{
					action = "PostCarInInfo";
				}
				else if (paramTypeName == "CarOutParam")
				{
					action = "PostPayDetail";
				}
			}
			return BRIROTIAConfig.Server + action;
		}

		/// <summary>
		/// Serializes parm as V, posts it and deserializes the reply as T. It does not throw: any
		/// failure returns a new T with an empty resCode and the message in resMsg. A null parm is
		/// sent as an encrypted empty string.
		/// </summary>
		private T GetResultOBJ<T, V>(V parm) where T : BaseResModel, new()
		{
			T val = new T();
			try
			{
				string json = "";
				if (parm != null)
				{
					json = ObjectFactory.JsonSerialize<V>(parm);
				}
				string path = GetPath(typeof(V).Name);
				// Frame 1 is the direct caller, such as CarOut, so the log shows which public
				// wrapper made the call. Calling this through another helper would log that
				// helper's name instead.
				string name = new StackTrace(fNeedFileInfo: true).GetFrame(1).GetMethod().Name;
				Logger.Log.Info("url:" + path + ", send ->" + name + " : " + json ?? "");
				WebHeaderCollection webHeaderCollection = new WebHeaderCollection();
				webHeaderCollection.Add("X-HW-ID", BRIROTIAConfig.X_HW_ID);
				webHeaderCollection.Add("X-HW-APPKEY", BRIROTIAConfig.X_HW_APPKEY);
				// The whole JSON text is encrypted with the configured key and IV. The server
				// receives only a one-field object whose "data" value is that ciphertext.
				string encrypted = SecurityUtil.EncryptBy3Des(json, BRIROTIAConfig.Key, BRIROTIAConfig.IV);
				string data = $"{{\"data\":\"{encrypted}\"}}";
				// The timeout is fixed at 10000 ms here and is not read from configuration.
				HttpWebResponse res = HttpHelper.CreatePostHttpResponse(path, data, 10000, "application/json", null, null, webHeaderCollection);
				string responseString = HttpHelper.GetResponseString(res);
				Logger.Log.Info("recieve -> " + name + " : " + responseString);
				if (!string.IsNullOrWhiteSpace(responseString))
				{
					val = ObjectFactory.JsonDeserialize<T>(responseString);
				}
				else
				{
					val.resCode = "";
					val.resMsg = $"请求结果为空。";
				}
			}
			catch (Exception ex)
			{
				val.resCode = "";
				val.resMsg = $"获取结果发生异常->{ex.Message}";
			}
			// Deserializing a literal null reply yields null, so a fresh T is returned in that
			// case.
			return val ?? new T();
		}

		/// <summary>
		/// Builds a list of vehicle entries from local car and card records. A plate number and a
		/// card id are looked up independently, so giving both can return two entries, and giving
		/// neither returns every car that has a card. Once the park code matches, the answer is
		/// "0"/"success" even when nothing was found, with an empty vehicleInfo list.
		/// </summary>
		public ResModel<VehicleInfoResModel> VehicleInfoQuery(ParmModel model)
		{
			ResModel<VehicleInfoResModel> resModel = new ResModel<VehicleInfoResModel>();
			if (!(model is VehicleInfoReqModel))
			{
				resModel.resCode = "-1";
				resModel.resMsg = "请求参数不正确";
				return resModel;
			}
			VehicleInfoReqModel vehicleInfoReqModel = model as VehicleInfoReqModel;
			if (vehicleInfoReqModel.parkCode != BRIROTIAConfig.ParkID)
			{
				resModel.resCode = "-1";
				resModel.resMsg = "车场ParkId错误。";
				return resModel;
			}
			VehicleInfoResModel vehicleInfoResModel = new VehicleInfoResModel();
			resModel.data = vehicleInfoResModel;
			if (!string.IsNullOrWhiteSpace(vehicleInfoReqModel.plateNo))
			{
				// A car counts only if its card also exists, because every output field beyond
				// cardId comes from the card and its UserInfo.
				CarModel carByLicensePlate = carService.GetCarByLicensePlate(vehicleInfoReqModel.plateNo);
				CardModel card = (carByLicensePlate != null) ? cardService.GetCard(carByLicensePlate.CardNo) : null;
				if (carByLicensePlate != null && card != null)
				{
					VehicleInfoResModel.VehicleInfoModel vehicleInfoModel = new VehicleInfoResModel.VehicleInfoModel();
					vehicleInfoResModel.vehicleInfo.Add(vehicleInfoModel);
					vehicleInfoModel.cardId = carByLicensePlate.CardNo;
					// Every entry this method produces has carType 2 and null roomId and
					// plateDetails.
					vehicleInfoModel.carType = 2;
					vehicleInfoModel.cardName = card.UserInfo.FstName;
					vehicleInfoModel.tel = card.UserInfo.Mobile;
					vehicleInfoModel.roomId = null;
					vehicleInfoModel.areaList.Add(card.GroupName);
					vehicleInfoModel.plateDetails = null;
					// All timestamps use the yyyy-MM-dd HH:mm:ss layout.
					vehicleInfoModel.validFrom = card.StartDate.ToString("yyyy-MM-dd HH:mm:ss");
					vehicleInfoModel.validTo = card.ExpiryDate.ToString("yyyy-MM-dd HH:mm:ss");
					vehicleInfoModel.spaceNum = card.BerthNum.ToString();
					vehicleInfoModel.lastUpdateTime = carByLicensePlate.UpdateDate.ToString("yyyy-MM-dd HH:mm:ss");
				}
			}
			if (!string.IsNullOrWhiteSpace(vehicleInfoReqModel.cardId))
			{
				CarModel carByCardNo = carService.GetCarByCardNo(vehicleInfoReqModel.cardId);
				CardModel card2 = (carByCardNo != null) ? cardService.GetCard(carByCardNo.CardNo) : null;
				if (carByCardNo != null && card2 != null)
				{
					VehicleInfoResModel.VehicleInfoModel vehicleInfoModel2 = new VehicleInfoResModel.VehicleInfoModel();
					vehicleInfoResModel.vehicleInfo.Add(vehicleInfoModel2);
					vehicleInfoModel2.cardId = carByCardNo.CardNo;
					vehicleInfoModel2.carType = 2;
					vehicleInfoModel2.cardName = card2.UserInfo.FstName;
					vehicleInfoModel2.tel = card2.UserInfo.Mobile;
					vehicleInfoModel2.roomId = null;
					vehicleInfoModel2.areaList.Add(card2.GroupName);
					vehicleInfoModel2.plateDetails = null;
					vehicleInfoModel2.validFrom = card2.StartDate.ToString("yyyy-MM-dd HH:mm:ss");
					vehicleInfoModel2.validTo = card2.ExpiryDate.ToString("yyyy-MM-dd HH:mm:ss");
					vehicleInfoModel2.spaceNum = card2.BerthNum.ToString();
					vehicleInfoModel2.lastUpdateTime = carByCardNo.UpdateDate.ToString("yyyy-MM-dd HH:mm:ss");
				}
			}
			if (string.IsNullOrWhiteSpace(vehicleInfoReqModel.plateNo) && string.IsNullOrWhiteSpace(vehicleInfoReqModel.cardId))
			{
				// GetCarList(null) is the unfiltered listing used when neither key is given.
				foreach (CarModel carList in carService.GetCarList(null))
				{
					CarModel carModel = carList;
					CardModel card3 = cardService.GetCard(carModel.CardNo);
					if (carModel != null && card3 != null)
					{
						VehicleInfoResModel.VehicleInfoModel vehicleInfoModel3 = new VehicleInfoResModel.VehicleInfoModel();
						vehicleInfoResModel.vehicleInfo.Add(vehicleInfoModel3);
						vehicleInfoModel3.cardId = carModel.CardNo;
						vehicleInfoModel3.carType = 2;
						vehicleInfoModel3.cardName = card3.UserInfo.FstName;
						vehicleInfoModel3.tel = card3.UserInfo.Mobile;
						vehicleInfoModel3.roomId = null;
						vehicleInfoModel3.areaList.Add(card3.GroupName);
						vehicleInfoModel3.plateDetails = null;
						vehicleInfoModel3.validFrom = card3.StartDate.ToString("yyyy-MM-dd HH:mm:ss");
						vehicleInfoModel3.validTo = card3.ExpiryDate.ToString("yyyy-MM-dd HH:mm:ss");
						vehicleInfoModel3.spaceNum = card3.BerthNum.ToString();
						vehicleInfoModel3.lastUpdateTime = carModel.UpdateDate.ToString("yyyy-MM-dd HH:mm:ss");
					}
				}
			}
			resModel.resCode = "0";
			resModel.resMsg = "success";
			return resModel;
		}

		/// <summary>
		/// Creates a local booking order from one request. The order number is derived, not
		/// received: it is the MD5 of parkCode + plateNo + validFrom, followed by the first ten
		/// characters of validFrom. Repeating a request with the same park, plate and start
		/// therefore maps to the same order.
		/// </summary>
		public ResModel<BookingAddResModel> BookingAdd(ParmModel model)
		{
			ResModel<BookingAddResModel> resModel = new ResModel<BookingAddResModel>();
			if (!(model is BookingAddReqModel))
			{
				resModel.resCode = "-1";
				resModel.resMsg = "请求参数不正确";
				return resModel;
			}
			BookingAddReqModel bookingAddReqModel = model as BookingAddReqModel;
			if (bookingAddReqModel.parkCode != BRIROTIAConfig.ParkID)
			{
				resModel.resCode = "-1";
				resModel.resMsg = "车场编号错误。";
				return resModel;
			}
			// validFrom must have at least ten characters because the order number takes
			// Substring(0, 10) of it. Shorter values would throw there.
			if (string.IsNullOrWhiteSpace(bookingAddReqModel.validFrom) || string.IsNullOrWhiteSpace(bookingAddReqModel.validTo) || bookingAddReqModel.validFrom.Length < 10)
			{
				resModel.resCode = "-1";
				resModel.resMsg = "有效期错误。";
				return resModel;
			}
			BookingAddResModel bookingAddResModel = new BookingAddResModel();
			resModel.data = bookingAddResModel;
			BookingOrderModel bookingOrderModel = new BookingOrderModel();
			bookingOrderModel.OrderNo = SecurityUtil.Md5Hash(bookingAddReqModel.parkCode + bookingAddReqModel.plateNo + bookingAddReqModel.validFrom) + bookingAddReqModel.validFrom.Substring(0, 10);
			bookingOrderModel.Credential = bookingAddReqModel.plateNo;
			// An unparseable validFrom or validTo makes Convert.ToDateTime throw, and this method
			// does not catch it.
			bookingOrderModel.StartTime = Convert.ToDateTime(bookingAddReqModel.validFrom);
			bookingOrderModel.EndTime = Convert.ToDateTime(bookingAddReqModel.validTo);
			bookingOrderModel.Type = 1;
			bookingOrderModel.Status = 1;
			bookingOrderModel.CDateTime = DateTime.Now;
			bookingOrderModel.LMDateTime = DateTime.Now;
			bookingOrderModel.COperID = 1;
			bookingOrderModel.MOperId = 1;
			// bookType "1" gives InOutCount 1; any other value, including null, gives 99.
			bookingOrderModel.InOutCount = ((bookingAddReqModel.bookType == "1") ? 1 : 99);
			bookingOrderModel.ApplyDate = DateTime.Now;
			bookingOrderModel.ApplyPerson = "BRIROTIA";
			bookingOrderModel.Buffer = 0;
			bookingOrderModel.Remark = "导入";
			BookingOrderModel bookingOderOrderNo = bookingService.GetBookingOderByOrderNo(bookingOrderModel.OrderNo);
			// A missing order is added. An existing order with Status 2 or higher is overwritten
			// with the new data and reset to Status 1. An existing order with Status below 2 is
			// rejected as already present.
			if (bookingOderOrderNo == null || bookingOderOrderNo.Status >= 2)
			{
				bool saved = ((bookingOderOrderNo == null) ? bookingService.AddBookingOrder(bookingOrderModel) : bookingService.UpdateBookingOrder(bookingOrderModel));
				if (saved)
				{
					bookingAddResModel.bookId = bookingOrderModel.OrderNo;
					resModel.resCode = "0";
					resModel.resMsg = "success";
				}
				else
				{
					resModel.resCode = "-1";
					resModel.resMsg = "保存预约信息失败";
				}
			}
			else
			{
				resModel.resCode = "-1";
				resModel.resMsg = "预约信息已经存在";
			}
			return resModel;
		}

		/// <summary>
		/// Applies the BookingAdd rules to each item of batchBookData and reports a result per
		/// item. The overall code starts as "0"/"success" and stays so even if every item fails.
		/// Only a wrong parkCode in some item ends the whole call with "-1", and data then holds
		/// just the items processed before it.
		/// </summary>
		public ResModel<BookingBatchAddResModel> BookingBatchAdd(ParmModel model)
		{
			ResModel<BookingBatchAddResModel> resModel = new ResModel<BookingBatchAddResModel>();
			if (!(model is BookingBatchAddReqModel))
			{
				resModel.resCode = "-1";
				resModel.resMsg = "请求参数不正确";
				return resModel;
			}
			List<BookingAddReqModel> list = ((model as BookingBatchAddReqModel) ?? new BookingBatchAddReqModel()).batchBookData;
			if (list == null || list.Count == 0)
			{
				resModel.resCode = "-1";
				resModel.resMsg = "请求参数为空";
				return resModel;
			}
			BookingBatchAddResModel bookingBatchAddResModel = new BookingBatchAddResModel();
			resModel.data = bookingBatchAddResModel;
			resModel.resCode = "0";
			resModel.resMsg = "success";
			foreach (BookingAddReqModel item in list)
			{
				BookingBatchAddResModel.BookingBatchAddModel bookingBatchAddModel = new BookingBatchAddResModel.BookingBatchAddModel();
				if (item.parkCode != BRIROTIAConfig.ParkID)
				{
					resModel.resCode = "-1";
					resModel.resMsg = "车场ParkId错误。";
					return resModel;
				}
				// An item with bad dates is recorded with its plate and a failure message and then
				// skipped, and the loop goes on to the next item.
				if (string.IsNullOrWhiteSpace(item.validFrom) || string.IsNullOrWhiteSpace(item.validTo) || item.validFrom.Length < 10)
				{
					bookingBatchAddModel.plateNo = item.plateNo;
					bookingBatchAddModel.resCode = "-1";
					bookingBatchAddModel.resMsg = "保存预约信息失败,有效期错误。";
					bookingBatchAddResModel.batchBookData.Add(bookingBatchAddModel);
					continue;
				}
				BookingOrderModel bookingOrderModel = new BookingOrderModel();
				bookingOrderModel.OrderNo = SecurityUtil.Md5Hash(item.parkCode + item.plateNo + item.validFrom) + item.validFrom.Substring(0, 10);
				bookingOrderModel.Credential = item.plateNo;
				bookingOrderModel.StartTime = Convert.ToDateTime(item.validFrom);
				bookingOrderModel.EndTime = Convert.ToDateTime(item.validTo);
				bookingOrderModel.Type = 1;
				bookingOrderModel.Status = 1;
				bookingOrderModel.CDateTime = DateTime.Now;
				bookingOrderModel.LMDateTime = DateTime.Now;
				bookingOrderModel.COperID = 1;
				bookingOrderModel.MOperId = 1;
				bookingOrderModel.InOutCount = ((item.bookType == "1") ? 1 : 99);
				bookingOrderModel.ApplyDate = DateTime.Now;
				bookingOrderModel.ApplyPerson = "BRIROTIA";
				bookingOrderModel.Buffer = 0;
				bookingOrderModel.Remark = "导入";
				BookingOrderModel bookingOderOrderNo = bookingService.GetBookingOderByOrderNo(bookingOrderModel.OrderNo);
				if (bookingOderOrderNo == null || bookingOderOrderNo.Status >= 2)
				{
					bool saved = ((bookingOderOrderNo == null) ? bookingService.AddBookingOrder(bookingOrderModel) : bookingService.UpdateBookingOrder(bookingOrderModel));
					if (saved)
					{
						bookingBatchAddModel.bookId = bookingOrderModel.OrderNo;
						bookingBatchAddModel.plateNo = bookingOrderModel.Credential;
						bookingBatchAddModel.resCode = "0";
						bookingBatchAddModel.resMsg = "success";
					}
					else
					{
						bookingBatchAddModel.plateNo = bookingOrderModel.Credential;
						bookingBatchAddModel.resCode = "-1";
						bookingBatchAddModel.resMsg = "保存预约信息失败";
					}
				}
				else
				{
					bookingBatchAddModel.plateNo = bookingOrderModel.Credential;
					bookingBatchAddModel.resCode = "-1";
					bookingBatchAddModel.resMsg = "预约信息已经存在";
				}
				bookingBatchAddResModel.batchBookData.Add(bookingBatchAddModel);
			}
			return resModel;
		}

		/// <summary>
		/// Changes the dates and entry count of an existing order identified by bookId. The order
		/// is searched for among the results of GetPackOderInData("1") and must match exactly once;
		/// otherwise "预约信息不存在" is returned.
		/// </summary>
		public ResModel<BookingUpdateResModel> BookingUpdate(ParmModel model)
		{
			ResModel<BookingUpdateResModel> resModel = new ResModel<BookingUpdateResModel>();
			if (!(model is BookingUpdateReqModel))
			{
				resModel.resCode = "-1";
				resModel.resMsg = "请求参数不正确";
				return resModel;
			}
			BookingUpdateReqModel mod = model as BookingUpdateReqModel;
			if (mod.parkCode != BRIROTIAConfig.ParkID)
			{
				resModel.resCode = "-1";
				resModel.resMsg = "车场编号错误。";
				return resModel;
			}
			BookingUpdateResModel bookingUpdateResModel = new BookingUpdateResModel();
			resModel.data = bookingUpdateResModel;
			BookingOrderModel bookingOrderModel = new BookingOrderModel();
			bookingOrderModel.OrderNo = mod.bookId;
			// Convert.ToDateTime returns DateTime.MinValue for a null string, so an omitted date
			// passes here and is then replaced by the stored value below. An empty or malformed
			// string throws instead.
			bookingOrderModel.StartTime = Convert.ToDateTime(mod.validFrom);
			bookingOrderModel.EndTime = Convert.ToDateTime(mod.validTo);
			bookingOrderModel.LMDateTime = DateTime.Now;
			bookingOrderModel.MOperId = 1;
			List<BookingOrderModel> list = (from p in bookingService.GetPackOderInData("1")
				where p.OrderNo == mod.bookId
				select p).ToList();
			if (list != null && list.Count == 1)
			{
				BookingOrderModel tempBook = list.ElementAt(0);
				if (string.IsNullOrWhiteSpace(mod.validFrom))
				{
					bookingOrderModel.StartTime = tempBook.StartTime;
				}
				if (string.IsNullOrWhiteSpace(mod.validTo))
				{
					bookingOrderModel.EndTime = tempBook.EndTime;
				}
				// The plate is always kept from the stored order, and Type and Status are reset to
				// 1 on every update that reaches this point.
				bookingOrderModel.Credential = tempBook.Credential;
				bookingOrderModel.Type = 1;
				bookingOrderModel.Status = 1;
				bookingOrderModel.CDateTime = DateTime.Now;
				bookingOrderModel.LMDateTime = DateTime.Now;
				bookingOrderModel.COperID = 1;
				bookingOrderModel.ApplyDate = DateTime.Now;
				bookingOrderModel.ApplyPerson = "BRIROTIA";
				bookingOrderModel.Buffer = 0;
				bookingOrderModel.Remark = "导入";
				// A blank bookType keeps the stored InOutCount; otherwise "1" gives 1 and anything
				// else gives 99.
				if (!string.IsNullOrWhiteSpace(mod.bookType))
				{
					bookingOrderModel.InOutCount = ((mod.bookType == "1") ? 1 : 99);
				}
				else
				{
					bookingOrderModel.InOutCount = tempBook.InOutCount;
				}
				bool updated = bookingService.UpdateBookingOrder(bookingOrderModel);
				if (updated)
				{
					bookingUpdateResModel.bookId = bookingOrderModel.OrderNo;
					resModel.resCode = "0";
					resModel.resMsg = "success";
					bookingUpdateResModel.bookId = mod.bookId;
				}
				else
				{
					resModel.resCode = "-1";
					resModel.resMsg = "保存预约信息失败";
				}
			}
			else
			{
				resModel.resCode = "-1";
				resModel.resMsg = "预约信息不存在";
			}
			return resModel;
		}

		/// <summary>
		/// Cancels a booking by bookId. Only an order with Status 1 or below is released through
		/// ReleasePackBookingOder. A higher status is refused, and a missing order is reported as
		/// not existing.
		/// </summary>
		public BaseResModel BookingDelete(ParmModel model)
		{
			BaseResModel baseResModel = new BaseResModel();
			if (!(model is BookingDeleteReqModel))
			{
				baseResModel.resCode = "-1";
				baseResModel.resMsg = "请求参数不正确";
				return baseResModel;
			}
			BookingDeleteReqModel bookingDeleteReqModel = model as BookingDeleteReqModel;
			if (bookingDeleteReqModel.parkCode != BRIROTIAConfig.ParkID)
			{
				baseResModel.resCode = "-1";
				baseResModel.resMsg = "车场编号错误。";
				return baseResModel;
			}
			BookingOrderModel bookingOrderModel = new BookingOrderModel();
			bookingOrderModel.OrderNo = bookingDeleteReqModel.bookId;
			BookingOrderModel bookingOderOrderNo = bookingService.GetBookingOderByOrderNo(bookingOrderModel.OrderNo);
			if (bookingOderOrderNo != null)
			{
				if (bookingOderOrderNo.Status <= 1)
				{
					bool released = bookingService.ReleasePackBookingOder(bookingOrderModel.OrderNo);
					if (released)
					{
						baseResModel.resCode = "0";
						baseResModel.resMsg = "success";
					}
					else
					{
						baseResModel.resCode = "-1";
						baseResModel.resMsg = "取消预约失败,修改预约状态失败";
					}
				}
				else
				{
					baseResModel.resCode = "-1";
					baseResModel.resMsg = "非预约中订单，不能取消预约";
				}
			}
			else
			{
				baseResModel.resCode = "-1";
				baseResModel.resMsg = "预约信息不存在";
			}
			return baseResModel;
		}

		public BaseResModel AreaInfo(AreaInfoParam param)
		{
			BaseResModel baseResModel = new BaseResModel();
			return GetResultOBJ<BaseResModel, AreaInfoParam>(param);
		}

		public BaseResModel ParkingSpace(ParkingSpaceParam param)
		{
			BaseResModel baseResModel = new BaseResModel();
			return GetResultOBJ<BaseResModel, ParkingSpaceParam>(param);
		}

		/// <summary>
		/// CarInfo and CarIn send the same parameter type, so both are posted to the PostCarInInfo
		/// action.
		/// </summary>
		public BaseResModel CarInfo(CarInParam param)
		{
			BaseResModel baseResModel = new BaseResModel();
			return GetResultOBJ<BaseResModel, CarInParam>(param);
		}

		public BaseResModel CarIn(CarInParam param)
		{
			BaseResModel baseResModel = new BaseResModel();
			return GetResultOBJ<BaseResModel, CarInParam>(param);
		}

		public BaseResModel CarOut(CarOutParam param)
		{
			BaseResModel baseResModel = new BaseResModel();
			return GetResultOBJ<BaseResModel, CarOutParam>(param);
		}

		/// <summary>
		/// Follows the same flow as GetResultOBJ, but the JSON is posted as is without encryption,
		/// with the address and header values taken from HWROMAQLConfig.
		/// </summary>
		private T QLGetResultOBJ<T, V>(V parm) where T : BaseResModel, new()
		{
			T val = new T();
			try
			{
				string json = "";
				if (parm != null)
				{
					json = ObjectFactory.JsonSerialize<V>(parm);
				}
				string path = QLGetPath(typeof(V).Name);
				string name = new StackTrace(fNeedFileInfo: true).GetFrame(1).GetMethod().Name;
				Logger.GetRoot().Info("url:" + path + ", send ->" + name + " : " + json ?? "");
				WebHeaderCollection webHeaderCollection = new WebHeaderCollection();
				webHeaderCollection.Add("X-HW-ID", HWROMAQLConfig.X_HW_ID);
				webHeaderCollection.Add("X-HW-APPKEY", HWROMAQLConfig.X_HW_APPKEY);
				HttpWebResponse res = HttpHelper.CreatePostHttpResponse(path, json, 10000, "application/json", null, null, webHeaderCollection);
				string responseString = HttpHelper.GetResponseString(res);
				Logger.GetRoot().Info("recieve -> " + name + " : " + responseString);
				if (!string.IsNullOrWhiteSpace(responseString))
				{
					val = ObjectFactory.JsonDeserialize<T>(responseString);
				}
				else
				{
					val.resCode = "";
					val.resMsg = $"请求结果为空。";
				}
			}
			catch (Exception ex)
			{
				val.resCode = "";
				val.resMsg = $"获取结果异常:{ex.Message}";
			}
			return val ?? new T();
		}

		/// <summary>
		/// Only PassPermissionParam gets an action path; any other type name posts to
		/// HWROMAQLConfig.Server itself.
		/// </summary>
		private string QLGetPath(string paramTypeName)
		{
			string action = "";
			if (paramTypeName != null && paramTypeName == "PassPermissionParam")
			{
				action = "io/hezuohuoban__io.chean.visitor/north/person-pass/0.1.0/pass-permission/sync";
			}
			return HWROMAQLConfig.Server + action;
		}

		/// <summary>
		/// Relies on the type argument PassPermissionParam to select the pass-permission sync path
		/// in QLGetPath.
		/// </summary>
		public QLResModel<PersonId> PassPermission(PassPermissionParam param)
		{
			return QLGetResultOBJ<QLResModel<PersonId>, PassPermissionParam>(param);
		}
	}
}
