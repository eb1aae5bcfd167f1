/*
 * Turns a comma-separated list of shopping receipt barcodes into a parking discount and records
 * when it is used. Valid and GetDiscountComputer both call GetValidReceipts, which drops barcodes
 * already stored in Park_OutShoppingBill. The remaining barcodes are parsed into receipts and
 * summed, and the total picks a discount rule by threshold. Log then writes a master row plus one
 * Park_OutShoppingBill row per receipt, so those barcodes count as used next time. The
 * valid-barcode list, parsed receipts and messages are cached on the instance, so one instance
 * serves one credential.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELVOTO.Charge.Default.Services;
using PELVOTO.Charge.Discount;
using TordeNia.Common.Data;

namespace PELVOTO.Charge.Default.Discount
{
    public class ReceiptDiscountProvider : DiscountProviderBase
    {
        public ReceiptDiscountProvider(ConnectionManager cm)
        {
            _db = cm.GetDbContext();
            // Gathers parser errors and used-barcode notices across calls, and Valid throws them
            // all at once.
            _messages = new List<string>();
        }
        /// <summary>
        /// Picks the rule whose receipt threshold is the largest one not above the total. With
        /// thresholds 100 and 200 and a total of 150, the 100 row is used. A total below every
        /// threshold makes MAX return null, so no row comes back.
        /// </summary>
        private const string SQL_TEMPLATE_DISCOUNT_RECEIPT =
            @"select A.AutoID,A.PresentType,A.DiscountID,A.MaxValue,isnull(A.DiscountRate,0) DiscountRate
	            ,A.BusinessID,C.BusinessName
            from Park_DiscountSet A
            inner join Park_ReceiptSet B on A.AutoID=B.DiscountAutoID
            inner join Park_BusinessSet C on A.BusinessID=C.BusinessID
            where B.Threshold=(select MAX(Threshold) 
		            from Park_ReceiptSet B1
		            Where B1.Threshold<={0}
	            )
            ";

        /// <summary>
        /// Finds which of the given barcodes Log has already written as detail rows.
        /// </summary>
        private const string SQL_TEMPLATE_DISCOUNT_RECEIPT_VALID =
            @"select Barcode
                from Park_OutShoppingBill A 
                where A.BarCode in ({0})";

        private DbContext _db;
        private IEnumerable<Receipt> _receipts;
        private List<string> _messages;
        private IEnumerable<Receipt> ParseBarcode(IEnumerable<string> barcodes)
        {
            // Receipts are parsed once per instance, and later calls return the first result
            // whatever barcodes they pass.
            if (_receipts != null)
                return _receipts;

            IReceiptParser parser = ReceiptParserFactory.CreateParser();
            if (parser == null)
                throw new Exception("未配置解析小票提供者");
            var receipts = new List<Receipt>();
            Receipt receipt;
            foreach (var barcode in barcodes)
            {
                // A barcode that fails to parse is skipped and its error message kept, so one bad
                // receipt does not stop the others.
                try
                {
                    receipt = parser.Parse(barcode);
                    if (receipt != null)
                        receipts.Add(receipt);
                }
                catch (Exception ex)
                {
                    //返回给客户端做提示
                    _messages.Add(ex.Message);
                }
            }
            _receipts = receipts;
            return receipts;
        }

        public override IDiscountComputer GetDiscountComputer(DiscountCredential credential, RequestContext context)
        {
            if (credential.Category != DiscountCategory.Receipt)
                return null;
            // Only barcodes not yet used are parsed and summed, so if all are used the total is
            // zero.
            string[] barcodes = GetValidReceipts(credential);
            IEnumerable<Receipt> receipts = ParseBarcode(barcodes);
            ReceiptDiscountRecord record = new ReceiptDiscountRecord();
            foreach (var receipt in receipts)
            {
                record.AddReceipt(receipt);
            }
            //折扣门槛及规则查询
            string sql = string.Format(SQL_TEMPLATE_DISCOUNT_RECEIPT, record.TotalAmount);
            // Only the first row is used when several discount sets share the chosen threshold.
            dynamic dr = _db.Query(sql).FirstOrDefault();
            // No rule for this total means no discount computer.
            if (dr == null)
                return null; ;
            //折扣类型
            record.Type = (DiscountType)dr.PresentType;
            record.BusinessId = dr.BusinessID;
            record.DiscountId = dr.DiscountID;
            record.IORecordId = context.IOContext.Current.Id;
            record.CardNo = context.IOContext.Card.CardNo;
            record.CardId = context.IOContext.Card.CardId;
            record.WorkstationNo = context.Parameters.Source;
            record.DiscountAutoId = dr.AutoID;
            // The raw parameter, including any used barcodes, is stored as the record number.
            record.No = credential.GetParam<string>("Receipts");
            record.Source = dr.BusinessName;
            record.GroupId = context.IOContext.GroupId;
            // Pay type is set only for commit requests and otherwise keeps its default.
            if (context.Parameters is CommitParameters)
                record.PayType = ((CommitParameters)context.Parameters).PayType;
            return CreateDiscountComputer(record, (decimal)dr.DiscountRate, dr.MaxValue);
        }
        private string[] GetValidReceipts(DiscountCredential credential)
        {
            // The result is cached on the instance, so later credentials get the first
            // credential's list.
            if (_validReceipts != null)
                return _validReceipts;
            _validReceipts = new string[0];
            var param = credential.GetParam<string>("Receipts");
            if (string.IsNullOrWhiteSpace(param))
                return _validReceipts;
            var receipts = param.Split(SPLIT);
            var sql = string.Format(SQL_TEMPLATE_DISCOUNT_RECEIPT_VALID, string.Join(",",receipts.Select(i=> string.Format("'{0}'",i.Replace("'","''")))));
            var db = _db;
            var exists = db.Query(sql);
            // No match in the log table means every input barcode is unused.
            if(exists == null || exists.Count() == 0)
            {
                _validReceipts = receipts.ToArray();
                return _validReceipts;
            }
            // Removes barcodes found in the log table. For example, input a,b,c with b logged
            // gives a,c.
            var validInDbReceipts = exists.Select(i => (string)i.Barcode);
            var validReceipts = validInDbReceipts.Intersect(receipts);
            _validReceipts = receipts.Except(validReceipts).ToArray();
            return _validReceipts;
        }

        private string[] _validReceipts;

        private static char[] SPLIT = new char[] { ',' };
        public override void Log(DiscountRecord record, CommitResult commitResult)
        {
            // Only receipt records can be logged, because the detail rows need the receipts,
            // discount ids and pay type.
            var rrecord = record as ReceiptDiscountRecord;
            if (rrecord == null)
                throw new ArgumentNullException("必须是小票折扣记录");

            dynamic dr = new System.Dynamic.ExpandoObject();
            dr.CardInOutId = rrecord.IORecordId;
            dr.CardID = rrecord.CardId;
            dr.CardNo = rrecord.CardNo;
            dr.ShoppingTotalMoney = rrecord.TotalAmount;
            dr.UseDatetime = commitResult.CommitTime;
            dr.ParkDiscountSet_AutoId = rrecord.DiscountAutoId;
            dr.CalcAmount = rrecord.Discount;
            dr.RealAmount = rrecord.TotalDiscount;
            dr.WorkStationNo = rrecord.WorkstationNo;
            dr.UseDatetime = commitResult.CommitTime;
            var db = _db;
            string sql = db.BuildInsertSql(dr, table: "Park_OutShoppingBillMaster");
            // The new master id is read back in the same batch so the detail rows can point to it.
            sql += ";SELECT @@IDENTITY";
            // The identity comes back as decimal, so it is read as decimal and then cast to long.
            var outShoppingBillMasterId = (long)db.GetSingle<decimal>(sql);
            // One detail row per receipt. These rows are what GetValidReceipts later treats as
            // used barcodes.
            foreach (var receipt in rrecord.Receipts)
            {
                dr = new System.Dynamic.ExpandoObject();
                dr.CardInOutId = rrecord.IORecordId;
                dr.ShoppingBillID = outShoppingBillMasterId;
                dr.BarCode = receipt.Barcode;
                dr.CardNo = rrecord.CardNo;
                dr.DiscountID = rrecord.DiscountId;
                dr.BusinessID = rrecord.BusinessId;
                dr.RecordType = (int)rrecord.PayType;
                dr.ShoppingDateTime = receipt.Date;
                dr.ShoppingMoney = receipt.Amount;
                db.Insert(dr, table: "Park_OutShoppingBill");
            }
        }

        public override bool Valid(DiscountCredential credential, RequestContext context)
        {
            if (credential.Category != DiscountCategory.Receipt)
                return false;
            string param = credential.GetParam<string>("Receipts");
            if (string.IsNullOrWhiteSpace(param))
                return false;
            // Input minus valid gives the barcodes already in the log table, and Except also drops
            // repeated barcodes.
            var validReceipts = GetValidReceipts(credential);
            var inputReceipts = param.Split(SPLIT);
            var invalidReceipts = inputReceipts.Except(validReceipts);
            foreach (string barcode in invalidReceipts)
            {
                //返回给客户端做提示
                _messages.Add(string.Format("已经使用过的小票:{0}", barcode));
            }
            // Messages can also hold parse errors left by an earlier GetDiscountComputer call on
            // this instance. Any message at all blocks the discount.
            if (_messages != null && _messages.Count > 0)
            {
                //返回给客户端做提示
                throw new DiscountValidException(string.Join(Environment.NewLine, _messages), true);
            }
            return true;
        }
    }
}
