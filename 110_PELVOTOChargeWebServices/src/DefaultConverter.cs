/*
 * Maps web request objects into the charge engine's parameter objects, and maps engine results
 * back into response DTOs. ConvertToCommitParameters reuses the private ConvertParameters step
 * that ConvertToParameters uses. A commit request therefore carries every calculation field plus
 * its own payment fields. The VIP credential, the discount JSON array string and the receipts text
 * each become discount credentials on the parameters. On the way back, status codes are rounded
 * down to a multiple of 100, and message lists are serialized into a JSON string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELVOTO.Charge.Web.Services
{
    public class DefaultConverter
    {
        public virtual Parameters ConvertToParameters(CalcParams arg) 
        {
            var ret = new Parameters();            
            ConvertParameters(arg, ret);
            return ret;
        }

        /// <summary>
        /// Shared by both request conversions, which is why it takes an existing target object
        /// rather than creating one. It copies the common fields and attaches the discount
        /// credentials.
        /// </summary>
        void ConvertParameters(CalcParams arg, Parameters ret)
        {
            ret.Credential = arg.Credential;
            // The integer is cast straight to the enum, so any numeric value passes through
            // unchanged.
            ret.CredentialType = (CredentialType)arg.CredentialType;
            ret.License = arg.License;
            ret.CarType = arg.CarType;
            ret.CalcEndTime = arg.CalcEndTime;
            // The VIP credential is added only when a VIP credential type was given (not -1)
            // and the credential text is not blank.
            if (!(arg.VIPCredentialType == -1 || string.IsNullOrWhiteSpace(arg.VIPCredential)))
            {
                var xx = new Charge.Discount.DiscountCredential(Discount.DiscountCategory.VIP);
                xx.AddParam("Credential", arg.VIPCredential);
                xx.AddParam("CredentialType", arg.VIPCredentialType);
                ret.AddDiscountCredential(xx);
            }
            // Credentials are added in a fixed order: the VIP credential first, then the parsed discounts,
            // then the earlier receipts.
            var discounts = ParseDiscounts(arg.Discounts);
            // ParseDiscounts returns null for a blank string rather than an empty list, so the
            // null check is required before enumerating.
            if (discounts != null)
                foreach (var item in discounts)
                    ret.AddDiscountCredential(item);

            ret.AreaChargeType = arg.AreaCalcType;
            if (!string.IsNullOrWhiteSpace(arg.Receipts))
            {                
                var xx = new Charge.Discount.DiscountCredential(Discount.DiscountCategory.Receipt);
                xx.AddParam("Receipts", arg.Receipts);
                ret.AddDiscountCredential(xx);
            }
            ret.Source = arg.Source;
            ret.SourceType = (SourceType)arg.SourceType;
            ret.ForceType = arg.ForceType;
        }
        IEnumerable<Charge.Discount.DiscountCredential> ParseDiscounts(string discounts)
        {
            // An empty or whitespace discount string means no discounts, not a format error.
            if (string.IsNullOrWhiteSpace(discounts)) return null;

            var ser = new System.Web.Script.Serialization.JavaScriptSerializer();
            var data = ser.DeserializeObject(discounts);            
            // JavaScriptSerializer yields an object array for a JSON array, so any other top-level
            // JSON value is rejected here.
            if (!(data is IEnumerable<object>)) throw new Exception("折扣机折扣或优惠券格式错误");
            
            var maps = data as IEnumerable<object>;
            var list = new List<Charge.Discount.DiscountCredential>();
            // Each element is cast to a dictionary, so an array element that is not a JSON object
            // throws InvalidCastException.
            foreach (IDictionary<string, object> item in maps)
            {
                if(!item.ContainsKey("Type")) throw new Exception("缺少参数Type");
                // Going through ToString lets Type arrive either as a JSON number or as a numeric
                // string. For example, 4 and "4" both give 4.
                var TypeNum = int.Parse(item["Type"].ToString());
                if (!(TypeNum == 1 || TypeNum == 4)) throw new ArgumentException("type只支持1,4");
                // A type 1 entry lacking DeviceId or DiscountId adds no credential and raises no
                // error.
                if (TypeNum == 1 && item.ContainsKey("DeviceId") && item.ContainsKey("DiscountId"))
                {
                    var xx = new Charge.Discount.DiscountCredential(Discount.DiscountCategory.Device);
                    xx.AddParam("DiscountId", int.Parse(item["DiscountId"].ToString()));
                    xx.AddParam("DeviceId", int.Parse(item["DeviceId"].ToString()));
                    list.Add(xx);
                }

                // Type 4 entries read DiscountId and BusinessId without checking for them, so a
                // missing key throws KeyNotFoundException from the dictionary indexer.
                if (TypeNum == 4)
                {
                    var xx = new Charge.Discount.DiscountCredential(Discount.DiscountCategory.Coupon);
                    xx.AddParam("DiscountId", int.Parse(item["DiscountId"].ToString()));
                    xx.AddParam("BusinessId", int.Parse(item["BusinessId"].ToString()));
                    list.Add(xx);
                }
            }
            return list;
        }

        public virtual CommitParameters ConvertToCommitParameters(CommitParams arg)
        {
            CommitParameters ret = new CommitParameters(); 
            // This works because CommitParams and CommitParameters must derive from CalcParams and
            // Parameters. All calculation fields and credentials are filled before the commit-only
            // fields.
            ConvertParameters(arg, ret);

            ret.OriginInTime = arg.OriginInTime;
            ret.CalcBeginTime = arg.CalcBeginTime;
            ret.DiscountTimeSpan = arg.DiscountTimeSpan;
            ret.Amount = arg.Amount;
            ret.DiscountAmount = arg.DiscountAmount;
            
            // The value -1 means no payment type, and it is rejected before the enum cast.
            if (arg.PayType == -1) throw new Exception("未指定支付方式");
            ret.PayType = (PayType)arg.PayType;

            if (arg.OperId == -1) throw new Exception("未指定操作员编号");
            ret.OperId = arg.OperId;

            ret.PayAmount = arg.PayAmount;

            return ret;
        }

        public virtual CommitResultDTO ConvertToCommitResultDTO(CommitResult arg)
        {
            CommitResultDTO ret = new CommitResultDTO();
            System.Web.Script.Serialization.JavaScriptSerializer ser = new System.Web.Script.Serialization.JavaScriptSerializer();
            // Messages are serialized only when the list is non-empty; otherwise ret.Messages
            // keeps its default value.
            if (!(arg.Messages == null || arg.Messages.Count() <= 0)) ret.Messages = ser.Serialize(arg.Messages.ToArray());
            // Drops the last two digits of the engine status. For example, 1203 - 1203 % 100 =
            // 1200. Because C# remainder keeps the sign, -205 becomes -200.
            ret.Status = arg.Status - arg.Status % 100;
            ret.StatusDescription = arg.StatusDescription;
            return ret;
        }

        public virtual CalcResultDTO ConvertToCalcResultDTO(CalcResult arg) 
        {
            CalcResultDTO ret = new CalcResultDTO();
            ret.Status = arg.Status - arg.Status % 100;
            ret.Amount = arg.Amount;
            ret.OriginInTime = arg.OriginInTime;
            ret.CalcBeginTime = arg.CalcBeginTime;
            ret.CalcEndTime = arg.CalcEndTime;
            ret.DiscountTimeSpan = arg.DiscountTimeSpan;
            ret.DiscountAmount = arg.DiscountAmount;
            ret.TotalAmount = arg.TotalAmount;
            ret.IsRepeated = arg.IsRepeated;
            ret.StatusDescription = arg.StatusDescription;

            System.Web.Script.Serialization.JavaScriptSerializer ser = new System.Web.Script.Serialization.JavaScriptSerializer();
            if(!(arg.Messages == null || arg.Messages.Count() <= 0)) ret.Messages = ser.Serialize(arg.Messages.ToArray());
            var details = new List<DiscountDTO>();
            // Each engine discount detail becomes one DTO, in the same order, with its Type and
            // Category enums converted to their integer values.
            foreach (var item in arg.DiscountDetails) 
            {
                var dto = new DiscountDTO();
                dto.Source = item.Source;
                dto.No = item.No;
                dto.Type = (int)item.Type;
                dto.Discount = item.Discount;
                dto.TotalDiscount = item.TotalDiscount;
                dto.Category = (int)item.Category;
                details.Add(dto);
            }
            ret.DiscountDetails = details;
            return ret;
        }
    }
}
