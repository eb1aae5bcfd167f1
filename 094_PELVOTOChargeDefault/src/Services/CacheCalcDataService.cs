/*
 * Loads from the parking database everything a fee calculation needs for one credential: the card
 * row, the in/out records of the current group, their payment records and, when the repeat-payment
 * settings allow, recent history with its payments. CreateIOContext hands every supported
 * credential to BuildContextByCardId, which runs the card query, picks a card class in BuildCard,
 * then fills the IOContext through BuildIORecord, BuildPayRecord, BuildHistoryIO and
 * BuildHistoryPayRecord in that order. Area objects are cached per service instance, so records
 * with the same AreaNo share one Area. All SQL is built by string.Format on the templates below.
 */
using PELVOTO.Charge.Cards;
using PELVOTO.Charge.Default;
using PELVOTO.Charge.Default.Discount;
using PELVOTO.Charge.Discount;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELVOTO.Charge.Default.Services
{
    public class CacheCalcDataService : CacheComputeDataService, PELVOTO.Charge.Services.ICalculateDataService
    {
        #region 
        /// <summary>
        /// Selects the in/out detail rows for one CardNo, joined to their area flags. The inner
        /// join with Park_InPark keeps only rows whose card and group appear there. Bit columns are
        /// coerced so that missing area values read as false, and IsChargeSelf is true only when
        /// PaymentType is set and is not 1.
        /// </summary>
        private const string SQL_TEMPLATE_IO = @"select A.AutoId 
                    ,A.CardNo
	                ,A.CardMaterial
	                ,A.CarType
	                ,A.AreaID	
	                ,A.ParentID GroupID
	                ,convert(bit,(case when A.ChargeDateTime is null then 0 else 1 end)) HasPayed
	                ,A.InDateTime InTime
                    ,A.OutDateTime OutTime
	                ,A.InLicensePlate LicensePlate
	                ,B.AreaNo
                    ,B.IsBasement
                    ,convert(bit,isnull(B.FreeArea,0)) IsFreeArea
	                ,convert(bit,isnull(B.ChargeSeparate,0)) IsCalcSelf
	                ,convert(bit,(case ISNULL(B.PaymentType,1) when 1 then 0 else 1 end)) IsChargeSelf                     
                    ,convert(bit,ISNULL(A.IsFree,0)) IsFree
                from Park_InOutDataDetail A
                left join Park_AreaParams B on A.AreaID=B.AreaID
                left join Park_CardInfo D on A.CardNo=D.CardNo
                inner join Park_InPark E on A.CardNo=E.CardNo and A.ParentID=E.ParentID
                where A.CardNo='{0}'";

        /// <summary>
        /// Placeholder {0} is the escaped credential and {1} the comma list from MapToCardMaterial.
        /// Rows with CardStatus 6 are excluded. CarType comes from TimeLtdCarTypeID for type 27 and
        /// from StoredLtdCarTypeID for type 20, and is 0 otherwise. Balance is 0 when there is no
        /// recharge row.
        /// </summary>
        private const string SQL_TEMPLATE_CARD = @"select A.CardNo
                ,A.CardID
                ,A.CardMaterial
                ,B.ExpiryDate ExpireDate
                ,B.ParkCardTypeID 
                ,B.CardGroupType
                ,B.ParkingArea               
                ,A.NumNo
                ,isnull(C.Balance,0) Balance
                ,(case ParkCardTypeID when 27 then B.TimeLtdCarTypeID when 20 then B.StoredLtdCarTypeID else 0 end) CarType
            from Pub_CardInfo A
            inner join Park_CardInfo B on A.CardNo=B.CardNo
            left join Park_RechargeBalance C on C.CardNo=A.CardNo
            where A.CardStatus<>6 and  A.CardID='{0}' and A.CardMaterial in ({1})";

        /// <summary>
        /// Unions repeat-charge rows (keyed by CardInId) with paid detail rows (keyed by AutoId)
        /// into one shape with an IOId column; union all keeps duplicate rows. Joining back to
        /// Park_InPark limits results to detail rows still listed there, filtered by group {0} and
        /// card {1}.
        /// </summary>
        private const string SQL_TEMPLATE_PAY_RECORD = @"Select T.*
            from (
            select CardInId IOId
	            ,CardNo
	            ,ParentID GroupID
	            ,ChargeDateTime
	            ,ChargeWorkStationNo
	            ,ParkTime
	            ,ChargeInDateTime StDateTime
	            ,ChargeOutDateTime EndDateTime
	            ,ChargeTime
	            ,Charge
	            ,Amount
	            ,DiscountParkTime
	            ,DiscountMoney
	            ,Discount
	            ,Aeceivable
	            ,Charger
	            ,PayType	
	            ,Source
	            ,SourceType
            from Park_RepeatCharge
            union all
            select AutoId IOId
	            ,CardNo
	            ,ParentID GroupID
	            ,ChargeDateTime
	            ,ChargeWorkStationNo
	            ,ParkTime
	            ,StDateTime
	            ,EndDateTime
	            ,ChargeTime
	            ,Charge
	            ,Amount
	            ,DiscountParkTime
	            ,DiscountMoney
	            ,Discount
	            ,Aeceivable
	            ,Charger
	            ,PayType	
	            ,Source
	            ,SourceType
            from Park_InOutDataDetail
            where ChargeDateTime is not null
            ) T
            inner join Park_InOutDataDetail A on A.AutoID=T.IOId
            inner join Park_InPark B on A.CardNo=B.CardNo and A.ParentID=B.ParentID
            Where T.GroupID='{0}' and T.CardNo='{1}'";

        /// <summary>
        /// Has the same columns as SQL_TEMPLATE_IO but no Park_InPark join, so it also returns
        /// records no longer in that table. For ParkCardTypeID 6 the single placeholder is matched
        /// against CardID or InLicensePlate depending on CardMaterial; for 20 it is matched against
        /// CardNo. Only rows whose ChargeDateTime plus one day is not before now are kept.
        /// </summary>
        private const string SQL_TEMPLATE_IO_HISTORY = @"select A.AutoId 
                    ,A.CardNo
	                ,A.CardMaterial
	                ,A.CarType
	                ,A.AreaID	
	                ,A.ParentID GroupID
	                ,convert(bit,(case when A.ChargeDateTime is null then 0 else 1 end)) HasPayed
	                ,A.InDateTime InTime
                    ,A.OutDateTime OutTime
	                ,A.InLicensePlate LicensePlate
	                ,B.AreaNo
                    ,B.IsBasement
                    ,convert(bit,isnull(B.FreeArea,0)) IsFreeArea
	                ,convert(bit,isnull(B.ChargeSeparate,0)) IsCalcSelf
	                ,convert(bit,(case ISNULL(B.PaymentType,1) when 1 then 0 else 1 end)) IsChargeSelf                     
                    ,convert(bit,ISNULL(A.IsFree,0)) IsFree
                from Park_InOutDataDetail A
                left join Park_AreaParams B on A.AreaID=B.AreaID
                left join Park_CardInfo D on A.CardNo=D.CardNo
				where (D.ParkCardTypeID=6 and (A.CardMaterial=4 and A.CardID='{0}' or A.CardMaterial<>4 and A.InLicensePlate='{0}') or D.ParkCardTypeID=20 and A.CardNo='{0}' ) and DATEADD(day,1,A.ChargeDateTime)>=GetDate()";

        /// <summary>
        /// Plain union drops rows that are identical across both sources. {0} is a comma-separated
        /// list of IOIds, and rows without ChargeDateTime are filtered after the union.
        /// </summary>
        private const string SQL_TEMPLATE_PAY_RECORD_HISTORY = @"Select T.*
            from (
            select CardInId IOId
	            ,CardNo
	            ,ParentID GroupID
	            ,ChargeDateTime
	            ,ChargeWorkStationNo
	            ,ParkTime
	            ,ChargeInDateTime StDateTime
	            ,ChargeOutDateTime EndDateTime
	            ,ChargeTime
	            ,Charge
	            ,Amount
	            ,DiscountParkTime
	            ,DiscountMoney
	            ,Discount
	            ,Aeceivable
	            ,Charger
	            ,PayType	
	            ,Source
	            ,SourceType
            from Park_RepeatCharge
            union
            select AutoID IOId
	            ,CardNo
	            ,ParentID GroupID
	            ,ChargeDateTime
	            ,ChargeWorkStationNo
	            ,ParkTime
	            ,StDateTime
	            ,EndDateTime
	            ,ChargeTime
	            ,Charge
	            ,Amount
	            ,DiscountParkTime
	            ,DiscountMoney
	            ,Discount
	            ,Aeceivable
	            ,Charger
	            ,PayType	
	            ,Source
	            ,SourceType
            from Park_InOutDataDetail) T
            Where ChargeDateTime is not null and T.IOId in ({0})";
        #endregion

        ConnectionManager _cm;
        /// <summary>
        /// Keyed by AreaNo and kept for the lifetime of the service; the first record seen with an
        /// AreaNo fixes the flags used for every later record with that AreaNo, across contexts
        /// too.
        /// </summary>
        private Dictionary<string, Area> _areas = new Dictionary<string, Area>();

        /// <summary>
        /// The same connection manager goes to the base class and serves all queries and discount
        /// providers here.
        /// </summary>
        public CacheCalcDataService(ConnectionManager cm) : base(cm) {
            _cm = cm;
        }

        public IOContext CreateIOContext(string credential, CredentialType credentialType)
        {
            IOContext context = null;
            // All four supported types take one path; the type only changes the material list and
            // what happens when no card row is found. Any other value throws
            // NotSupportedException.
            switch (credentialType)
            {
                case CredentialType.IC:
                case CredentialType.ID:
                case CredentialType.LicensePlate:
                case CredentialType.BarCode:
                    context = BuildContextByCardId(credential, credentialType);
                    break;
                default:
                    throw new NotSupportedException("卡片物理类型暂不支持");
            }

            return context;
        }

        /// <summary>
        /// 根据卡片类型查找卡片物理类型编号
        /// </summary>
        private IEnumerable<int> MapToCardMaterial(CredentialType credentialType)
        {
            // IC and ID share materials 1, 2 and 49; any other type uses its own enum value as the
            // material number, so those enum values must equal the stored CardMaterial values.
            int[] materials = new int[] { };
            switch (credentialType)
            {
                case CredentialType.IC:
                case CredentialType.ID:
                    materials = new int[] { 1, 2, 49 };
                    break;
                default:
                    materials = new int[] { (int)credentialType };
                    break;
            }
            return materials;
        }

        private static string EscapeSql(string value)
        {
            // Doubles single quotes so the value fits inside the quoted literals of the templates;
            // null is returned as null, which string.Format renders as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        protected IOContext BuildContextByCardId(string credential, CredentialType credentialType)
        {
            IOContext ic = new IOContext();
            string sql = null;   
            string cardMaterial = string.Join(",", MapToCardMaterial(credentialType));

            // A null credential throws here, before any query runs.
            sql = string.Format(SQL_TEMPLATE_CARD, credential.Replace("'", "''"), cardMaterial);
            IEnumerable<dynamic> records = null;
            IEnumerable<dynamic> cards = null;
            var db = _cm.GetDbContext();
            cards = db.Query(sql);
            // More than one matching card row raises an exception instead of picking one.
            if (cards != null && cards.Count() > 1) throw new Exception(string.Format("{0}卡片重复", credential));

            dynamic card = cards.FirstOrDefault();
            if (card == null)
            {
                // Only license plates and barcodes are accepted without a card row; an unknown IC
                // or ID throws. The unregistered HCard uses the credential as both CardNo and
                // CardId and the credential type as its material, and the in/out query then
                // searches by the raw credential.
                if (credentialType != CredentialType.LicensePlate && credentialType != CredentialType.BarCode)
                    throw new Exception("卡片未注册");

                ic.Card = new HCard() { CardNo = credential, CardId = credential, CardMaterial = (int)credentialType, IsRegisted = false };
                sql = string.Format(SQL_TEMPLATE_IO, credential.Replace("'", "''"));
            }
            else
            {
                ic.Card = BuildCard(card);

                sql = string.Format(SQL_TEMPLATE_IO, EscapeSql(ic.Card.CardNo));
            }            
            records = db.Query(sql);
            // Returns null, not an empty context, when there are no in/out rows, so callers must
            // handle null.
            if (records == null || records.Count()== 0) return null;
                                 
            foreach (var item in records)
            {
                var r = BuildIORecord(item);
                ic.Add(r);
            }
            
            // 构建已缴费缴费记录
            BuildPayRecord(ic);

            // && binds tighter than ||, so history is loaded for an HCard or SCard only when that
            // card class's repeat-pay setting is not NeedPay; other card classes never get
            // history.
            if (ic.Card is PELVOTO.Charge.Cards.HCard && this.CalculateContext.HCardRepeatPayType != HCardRepeatPayType.NeedPay
                || ic.Card is SCard && this.CalculateContext.SCardRepeatPayType != SCardRepeatPayType.NeedPay)
            {
                BuildHistoryIO(ic);
                BuildHistoryPayRecord(ic);
            }

            return ic;
        }

        /// <summary>
        /// Maps one dynamic row from either in/out template to a DefaultIORecord; history records
        /// use it too.
        /// </summary>
        protected virtual IORecord BuildIORecord(dynamic item)
        {
            DefaultIORecord record = new DefaultIORecord()
            {
                Id = item.AutoId
            };

            // An empty AreaNo means the left join found no Park_AreaParams row, so the record is
            // rejected with its AreaID in the message.
            if (string.IsNullOrWhiteSpace(item.AreaNo)) throw new Exception(string.Format("找不到AreaID:{0}分区记录,分区不对", item.AreaID));
            if (_areas.ContainsKey(item.AreaNo))
                record.Area = _areas[item.AreaNo];
            else
            {
                record.Area = new Area
                {
                    AreaId = item.AreaID,
                    AreaNo = item.AreaNo,
                    IsBasement = item.IsBasement,
                    IsCalcSelf = item.IsCalcSelf,
                    IsChargeSelf = item.IsChargeSelf,
                    IsFree = item.IsFreeArea
                };
                _areas.Add(item.AreaNo, record.Area);
            }

            record.AreaId = item.AreaID;
            record.CardMaterial = item.CardMaterial;
            record.CardNo = item.CardNo;
            record.GroupId = item.GroupID;
            record.InTime = item.InTime;
            // Reads the column through IDictionary to test for a database null before assigning,
            // so OutTime stays unset for a vehicle still inside; this needs the row object to
            // implement IDictionary<string, object>.
            if ((item as IDictionary<string, object>)["OutTime"] != null) record.OutTime = item.OutTime;
            record.LicensePlate = item.LicensePlate;
            record.IsFree = item.IsFree;             

            return record;
        }
                
        protected virtual void BuildPayRecord(IOContext context)
        {
            // Throws when the context or its records are null.
            if (context == null || context.IORecords == null) throw new ArgumentNullException("IOContext.IORecords");

            // One query loads every pay row for the group and card, and each IO record then takes
            // the rows whose IOId equals its Id; rows matching no record are ignored.
            string sql = string.Format(SQL_TEMPLATE_PAY_RECORD, EscapeSql(context.GroupId), EscapeSql(context.CardNo));
            var db = _cm.GetDbContext();
            IEnumerable<dynamic> payRecordItems = db.Query(sql);
            foreach (var record in context.IORecords)
            {
                IEnumerable<dynamic> query = payRecordItems.Where(i => i.IOId == record.Id);
                foreach (var item in query)
                {
                    var r = CreatePayRecord(item);
                    record.AddPayRecord(r);
                }
            }
        }

        /// <summary>
        /// DiscountParkTime is read as minutes: a value of 30 becomes a 00:30:00 span.
        /// </summary>
        private PayRecord CreatePayRecord(dynamic item)
        {
            DefaultPayRecord pr = new DefaultPayRecord()
            {
                Charge = item.Charge,
                PayAmount = item.Amount,
                CalcBeginTime = item.StDateTime,
                CalcEndTime = item.EndDateTime,
                DiscountParkTimeSpan = TimeSpan.FromMinutes(item.DiscountParkTime),
                Discount = item.DiscountMoney,
                TotalDiscount = item.Discount,
                ChargePreDiscount = item.Aeceivable,
                ChargerId = item.Charger,

            };
            if (item.ChargeDateTime != null) pr.PayDateTime = item.ChargeDateTime;
            pr.ChargeWorkstationNo = item.ChargeWorkStationNo;
            pr.PayType = (PayType)item.PayType;
            pr.Source = item.Source;
            // A null SourceType maps to enum value 0.
            pr.SourceType = (SourceType)(item.SourceType ?? 0);
            // PayParkSpan is end minus begin, for example 08:00 to 10:30 gives 02:30:00; it stays
            // unset if either time is null.
            if (pr.CalcEndTime != null && pr.CalcBeginTime != null)
                pr.PayParkSpan = pr.CalcEndTime.Value - pr.CalcBeginTime.Value;

            return pr;
        }

        protected virtual void BuildHistoryIO(IOContext context)
        {
            string sql = null;
            // An HCard whose current record has a plate searches by plate; otherwise an HCard with
            // material 4, or any SCard, searches by CardNo; every other card gets no history. The
            // history SQL applies matching rules by card type id and material.
            if (context.Card is PELVOTO.Charge.Cards.HCard && string.IsNullOrWhiteSpace(context.Current.LicensePlate) == false)
                sql = string.Format(SQL_TEMPLATE_IO_HISTORY, EscapeSql(context.Current.LicensePlate));
            else if (context.Card is PELVOTO.Charge.Cards.HCard && context.Card.CardMaterial == 4)
                sql = string.Format(SQL_TEMPLATE_IO_HISTORY, EscapeSql(context.CardNo));
            else if (context.Card is PELVOTO.Charge.Cards.SCard)
                sql = string.Format(SQL_TEMPLATE_IO_HISTORY, EscapeSql(context.CardNo));
            else
                return;

            var db = _cm.GetDbContext();
            var records = db.Query(sql);
            // History rows go through BuildIORecord, so they share the area cache and its AreaNo
            // check.
            foreach (var item in records)
            {
                var r = BuildIORecord(item);
                context.AddHistory(r);
            }
        }

        protected virtual void BuildHistoryPayRecord(IOContext context)
        {
            // Returns early without histories, which also keeps the IN list from being empty.
            if (context == null || context.Histories == null || context.Histories.Count() == 0) return;

            // Ids 15 and 22 give "15,22", inserted into the IN clause.
            string ids = string.Join(",", context.Histories.Select(i => i.Id));
            string sql = string.Format(SQL_TEMPLATE_PAY_RECORD_HISTORY, ids);
            var db = _cm.GetDbContext();
            IEnumerable<dynamic> payRecordItems = db.Query(sql);
            foreach (var record in context.Histories)
            {
                IEnumerable<dynamic> query = payRecordItems.Where(i => i.IOId == record.Id);
                foreach (var item in query)
                {
                    var r = CreatePayRecord(item);
                    record.AddPayRecord(r);
                }
            }
        }

        /// <summary>
        /// ParkCardTypeID 6 gives a registered HCard, 20 an SCard, 26 a GMCard when CardGroupType
        /// is 1 and an MCard otherwise, 27 a TCard; any other value throws.
        /// </summary>
        protected PELVOTO.Charge.Cards.Card BuildCard(dynamic item)
        {
            PELVOTO.Charge.Cards.Card card;
            int type = item.ParkCardTypeID;
            switch (type)
            {
                case 6:
                    card = new PELVOTO.Charge.Cards.HCard() { IsRegisted = true };
                    break;
                case 20:
                    card = new PELVOTO.Charge.Cards.SCard();
                    break;
                case 26:
                    if (item.CardGroupType == 1)
                        card = new PELVOTO.Charge.Cards.GMCard() { ParkingArea = item.ParkingArea };
                    else
                        card = new PELVOTO.Charge.Cards.MCard() { ParkingArea = item.ParkingArea };
                    break;
                case 27:
                    card = new PELVOTO.Charge.Cards.TCard();
                    break;
                default:
                    throw new Exception(string.Format("不支持的卡类型:{0}", type));
            }

            card.CardId = item.CardID;
            card.CardNo = item.CardNo;
            card.NumNo = item.NumNo;
            card.CardMaterial = item.CardMaterial;

            // Extra fields are set per interface: expirable cards get the delay span from
            // BuildCalculateContext() and the expiry date, storable cards get the balance, and
            // fixed-car-type cards get CarType, which the card query sets to 0 for type ids other
            // than 20 and 27.
            if (card is IExpirable)
            {
                (card as IExpirable).DelayTimeSpan = BuildCalculateContext().MCardDelayTimeSpan;
                (card as IExpirable).ExpireDate = item.ExpireDate;
            }
            if (card is IStorable) (card as IStorable).Balance = item.Balance;
            if (card is IFixedCarType) (card as IFixedCarType).CarType = item.CarType;
            return card;
        }

        /// <summary>
        /// A new provider bound to the same connection manager is created on every call; unknown
        /// categories return null.
        /// </summary>
        public PELVOTO.Charge.Discount.IDiscountProvider GetDiscountProvider(DiscountCategory category)
        {
            if (category == DiscountCategory.Device)
                return new DeviceDiscountProvider(_cm);
            else if (category == DiscountCategory.VIP)
                return new VIPDiscountProvider(_cm);
            else if (category == DiscountCategory.Receipt)
                return new ReceiptDiscountProvider(_cm);
            if (category == DiscountCategory.Coupon)
                return new CouponDiscountProvider(_cm);
            return null;
        }
    }
}
