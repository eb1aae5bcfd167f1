/*
 * Loads the parking data for a presented card credential from the database and builds an IOContext
 * from it for charge calculation. It also returns discount providers by category. CreateIOContext
 * accepts only certain credential types and passes them to BuildContextByCardId. That method
 * queries the card, then the in-park in/out records, then their pay records, then history in/out
 * records charged within the last day, then their pay records, always in this order, because each
 * step reads what the earlier steps put into the context. Area objects are cached per instance,
 * keyed by AreaNo, and shared by every record the instance builds. SQL text is built by formatting
 * the templates, with single quotes doubled in string values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.Common.Data;
using PELVOTO.Charge.Discount;
using PELVOTO.Charge.Cards;
using System.Diagnostics;

namespace PELVOTO.Charge.Default.Services
{
    public class DefaultCalcDataService : DefaultComputeDataService, PELVOTO.Charge.Services.ICalculateDataService, PELVOTO.Charge.Services.IComputeDataService, PELVOTO.Charge.Services.IDiscountProviderService
    {
        /// <summary>
        /// Reads the in/out detail rows for card number {0}. The inner join to Park_InPark on card
        /// number and ParentID keeps only rows whose group is still in the park. A missing FreeArea
        /// or ChargeSeparate becomes false. IsChargeSelf is false when PaymentType is 1 or null and
        /// true otherwise. HasPayed is true whenever ChargeDateTime is set.
        /// </summary>
        const string SQL_TEMPLATE_IO =
                @"select A.AutoId 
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
        /// Finds a card by physical CardID {0}, limited to the comma-separated material codes in
        /// {1} and excluding CardStatus 6. Balance is 0 when the card has no recharge row. CarType
        /// is taken from TimeLtdCarTypeID for type 27, from StoredLtdCarTypeID for type 20, and is
        /// 0 for any other type.
        /// </summary>
        const string SQL_TEMPLATE_CARD = @"select A.CardNo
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
        /// Merges Park_RepeatCharge rows, keyed by CardInId, with charged Park_InOutDataDetail
        /// rows, keyed by AutoId, into one shape with an IOId column. ChargeInDateTime and
        /// ChargeOutDateTime are renamed StDateTime and EndDateTime. Union all keeps duplicate
        /// rows. The joins keep only groups still in the park, and rows are filtered by GroupID {0}
        /// and CardNo {1}.
        /// </summary>
        const string SQL_TEMPLATE_PAY_RECORD =
            @"Select T.*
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
        /// Uses the same columns as SQL_TEMPLATE_IO but has no Park_InPark join, so finished
        /// sessions are included. For type 6, {0} is matched against CardID when CardMaterial is 4
        /// and against InLicensePlate otherwise. For type 20, {0} is matched against CardNo. Only
        /// rows where ChargeDateTime plus one day is still at or after now pass, so uncharged rows
        /// never appear.
        /// </summary>
        const string SQL_TEMPLATE_IO_HISTORY =
                @"select A.AutoId 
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
        /// Has the same two-source shape as SQL_TEMPLATE_PAY_RECORD, but plain union drops rows
        /// that are identical in every column. It keeps only charged rows whose IOId is in {0}, a
        /// comma-separated list of numeric ids inserted without quotes.
        /// </summary>
        const string SQL_TEMPLATE_PAY_RECORD_HISTORY =
            @"Select T.*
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
        /// <summary>
        /// The same connection manager given to the base class. Every query here opens its
        /// DbContext from it, and the discount providers receive it too.
        /// </summary>
        private ConnectionManager _cm; 
        /// <summary>
        /// Area cache keyed by AreaNo and never cleared. The first row seen for an area fixes that
        /// area's flags for the life of this instance, and later records, including history
        /// records, share the same Area object.
        /// </summary>
        private Dictionary<string, Area> _areas = new Dictionary<string, Area>();

        public DefaultCalcDataService(ConnectionManager cm)
            : base(cm)
        {
            _cm = cm;
        }

        /// <summary>
        /// The listed card credential types all go to BuildContextByCardId. UltralightCSimulator,
        /// MifarePlus and any other value throw NotSupportedException. The returned context is null
        /// when the card has no in-park record.
        /// </summary>
        public IOContext CreateIOContext(string credential, CredentialType credentialType)
        {
            IOContext context = null;
            switch (credentialType)
            {
                case CredentialType.ROCCardID:
                case CredentialType.MifareS50:
                case CredentialType.MifareS70:
                case CredentialType.ManullyInputCardID:
                case CredentialType.MifareUltralight:
                case CredentialType.MifareUltralightC:
                case CredentialType.MifareSimulator:
                    context = BuildContextByCardId(credential, credentialType);
                    break;
                case CredentialType.UltralightCSimulator://一卡通不支持
                case CredentialType.MifarePlus:
                default:
                    throw new NotSupportedException("卡片物理类型暂不支持");
            }
            return context;
        }

        /// <summary>
        /// ROCCardID and manual input search material codes 1, 2 and 49. Every other type searches
        /// only its own enum value, so those enum values must equal the CardMaterial codes stored
        /// in the database.
        /// </summary>
        private  IEnumerable<int> MapToCardMaterial(CredentialType credentialType) 
        {
            int[] result = new int[]{};
            switch (credentialType)
            {
                case CredentialType.ROCCardID:
                case CredentialType.ManullyInputCardID:
                    result = new int[] { 1, 2, 49 };
                    break;
                default:
                    result = new int[] { (int)credentialType };
                    break;
            }
            return result;
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a quoted SQL literal, for example O'Neil
        /// becomes O''Neil. Null passes through, and String.Format then inserts it as an empty
        /// string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 根据卡号故建IOContext
        /// </summary>
        /// <param name="credential"></param>
        /// <param name="credentialType"></param>
        /// <returns></returns>
        protected IOContext BuildContextByCardId(string credential, CredentialType credentialType)
        {
            IOContext ioContext = new IOContext();
            Stopwatch sw = new Stopwatch();
            sw.Start();
            string sql = null;
            // Joins the codes into the unquoted IN list, for example {1, 2, 49} becomes "1,2,49".
            var cardMaterial = String.Join(",",MapToCardMaterial(credentialType));
            var cardSql = String.Format(SQL_TEMPLATE_CARD, credential.Replace("'","''"), cardMaterial);
            IEnumerable<dynamic> result = null;
            IEnumerable<dynamic> items = null;
            DbContext context = _cm.GetDbContext();
            items = context.Query(cardSql);
            // More than one matching card row throws a duplicate-card error. No row is allowed
            // only for MifareS50 and MifareUltralight; every other type throws "not registered"
            // below.
            if (items != null && items.Count() > 1)
                throw new Exception(String.Format("{0}卡片重复", credential));
            var item = items.FirstOrDefault();

            if (item == null && !(credentialType == CredentialType.MifareS50 || credentialType == CredentialType.MifareUltralight)) 
            {
                throw new Exception("卡片未注册");
            }
            if (item != null)
            {
                // For a registered card, the in/out lookup uses the card number from the database,
                // not the presented credential.
                ioContext.Card = BuildCard(item);
                sql = String.Format(SQL_TEMPLATE_IO, EscapeSql(ioContext.Card.CardNo));
            }
            else 
            {
                // For an unregistered card, the raw credential serves as both CardNo and CardId,
                // and it is also the card number used in the in/out query.
                HCard card = new HCard() { CardNo = credential, CardId = credential, CardMaterial = (int)credentialType, IsRegisted = false };
                ioContext.Card = card;
                sql = String.Format(SQL_TEMPLATE_IO, credential.Replace("'","''"));
            }
            result = context.Query(sql);
            // With no in-park rows, the method returns null before any pay or history records are
            // loaded.
            if (result == null || result.Count() == 0)
                return null;

            foreach (var i in result)
            {
                IORecord ioRecord = BuildIORecord(i);
                ioContext.Add(ioRecord);
            }

            // These calls must stay in this order. Pay records match against the IORecords just
            // added. History pay records read the Histories that BuildHistoryIO fills.
            BuildPayRecord(ioContext);
            BuildHistoryIO(ioContext);
            BuildHistoryPayRecord(ioContext);
            sw.Stop();
            // Writes the load time in milliseconds to debug output only.
            Debug.WriteLine("load iocontext:" + sw.ElapsedMilliseconds);
            return ioContext;
        }

        protected virtual IORecord BuildIORecord(dynamic item) 
        { 
            var ioRecord = new DefaultIORecord
            {
                Id = item.AutoId,
            };

            // AreaNo is empty when the left join found no area row for the record's AreaID, and
            // that is treated as bad data.
            if (string.IsNullOrWhiteSpace(item.AreaNo))
                throw new Exception(String.Format("找不到AreaID:{0}分区记录,分区不对", item.AreaID));

            // A cached area is reused, so a later row's area flags are ignored for that AreaNo.
            if (_areas.ContainsKey(item.AreaNo))
            {
                ioRecord.Area = _areas[item.AreaNo];
            }
            else
            {
                ioRecord.Area = new Area();
                ioRecord.Area.AreaId = item.AreaID;
                ioRecord.Area.AreaNo = item.AreaNo;
                ioRecord.Area.IsBasement = item.IsBasement;
                ioRecord.Area.IsCalcSelf = item.IsCalcSelf;
                ioRecord.Area.IsChargeSelf = item.IsChargeSelf;
                ioRecord.Area.IsFree = item.IsFreeArea;
                _areas.Add(item.AreaNo, ioRecord.Area);     
            }

            ioRecord.AreaId = item.AreaID;
            ioRecord.CardMaterial = item.CardMaterial;
            ioRecord.CardNo = item.CardNo;
            ioRecord.GroupId = item.GroupID;
            ioRecord.InTime = item.InTime;
            // The dynamic row is read as a dictionary so the OutTime column can be tested for
            // null. OutTime is left unset for a vehicle still in the park.
            IDictionary<string, object> dictionaryItem = item as IDictionary<string, object>;
            if (dictionaryItem["OutTime"]!=null)
                ioRecord.OutTime = item.OutTime;
            ioRecord.LicensePlate = item.LicensePlate;
            ioRecord.IsFree = item.IsFree;

            return ioRecord;
        }

        protected virtual void BuildPayRecord(IOContext context)
        {
            // A missing context or a missing record list throws instead of returning empty.
            if (context == null || context.IORecords == null)
                throw new ArgumentNullException("IOContext.IORecords");
            // One query loads every pay row for the context's group and card. Each row is then
            // attached to the record whose Id equals its IOId, and rows matching no record are
            // ignored.
            var sql = String.Format(SQL_TEMPLATE_PAY_RECORD, EscapeSql(Convert.ToString(context.GroupId)), EscapeSql(context.CardNo));
            DbContext dbctx = _cm.GetDbContext();
            var result = dbctx.Query(sql);
            foreach (var record in context.IORecords)
            {
                var items = result.Where(i => i.IOId == record.Id);
                foreach (var item in items)
                {
                    var payRecord = CreatePayRecord(item);
                    record.AddPayRecord(payRecord);
                }
            }
        }

        private PayRecord CreatePayRecord(dynamic item) 
        {
            var payRecord = new DefaultPayRecord
            {
                Charge = item.Charge,
                PayAmount = item.Amount,
                CalcBeginTime = item.StDateTime,
                CalcEndTime = item.EndDateTime
            };
            // PayParkSpan is set only when both times are present, for example 08:00 to 10:30
            // gives 2 hours 30 minutes.
            if (payRecord.CalcEndTime.HasValue && payRecord.CalcBeginTime.HasValue)
                payRecord.PayParkSpan = payRecord.CalcEndTime.Value - payRecord.CalcBeginTime.Value;
            // DiscountParkTime is stored in minutes, so 90 becomes 1 hour 30 minutes.
            payRecord.DiscountParkTimeSpan = TimeSpan.FromMinutes(item.DiscountParkTime);
            payRecord.Discount = item.DiscountMoney;
            payRecord.TotalDiscount = item.Discount;
            payRecord.ChargePreDiscount = item.Aeceivable;
            payRecord.ChargerId = item.Charger;

            // PayDateTime keeps its default when the row has no charge time.
            if (item.ChargeDateTime != null)
                payRecord.PayDateTime = item.ChargeDateTime;
            payRecord.ChargeWorkstationNo = item.ChargeWorkStationNo;
            payRecord.PayType = (PayType)item.PayType;
            payRecord.Source = item.Source;
            // A null SourceType becomes 0 before the cast. PayType is cast directly from the
            // stored number.
            payRecord.SourceType = (SourceType)(item.SourceType ?? 0);

            return payRecord;
        }

        /// <summary>
        /// Picks the key for the history lookup. An HCard whose current record has a plate is
        /// searched by plate. An HCard with MifareS50 material is searched by card number. An SCard
        /// is searched by card number. Every other card gets no history.
        /// </summary>
        protected virtual void BuildHistoryIO(IOContext context)
        {
            string sql;
            if (context.Card is HCard && !string.IsNullOrWhiteSpace(context.Current.LicensePlate))
                sql = String.Format(SQL_TEMPLATE_IO_HISTORY, EscapeSql(context.Current.LicensePlate)); //卡不明车牌明
            else if (context.Card is HCard && context.Card.CardMaterial == (int)CredentialType.MifareS50)
                sql = String.Format(SQL_TEMPLATE_IO_HISTORY, EscapeSql(context.CardNo)); //特殊情况：当Access找不到卡，但是能找到它只有当没有对应在场记录时
            else if (context.Card is SCard) 
                sql = String.Format(SQL_TEMPLATE_IO_HISTORY, EscapeSql(context.CardNo));//储值一物一卡
            else
                return;
            DbContext dbctx = _cm.GetDbContext(); 
            var result = dbctx.Query(sql);
            // History rows go through BuildIORecord, so the same area check applies and the same
            // area cache is shared. A history row without an area throws.
            foreach (var item in result)
            {
                var history = BuildIORecord(item);
                context.AddHistory(history);
            }
        }

        protected virtual void BuildHistoryPayRecord(IOContext context)
        {
            // Returns early when there are no histories, which also avoids building an empty IN ()
            // list.
            if (context == null || context.Histories == null || context.Histories.Count() == 0)
                return;
            // Ids are joined with commas, for example ids 101 and 102 produce "IOId in (101,102)".
            var idArray = string.Join(",", context.Histories.Select(i => i.Id));
            var sql = String.Format(SQL_TEMPLATE_PAY_RECORD_HISTORY, idArray);
            DbContext dbctx = _cm.GetDbContext();
            var result = dbctx.Query(sql);
            foreach (var record in context.Histories)
            {
                // Matching works as in BuildPayRecord: each row goes to the history record whose
                // Id equals its IOId.
                var items = result.Where(i => i.IOId == record.Id);
                foreach (var item in items)
                {
                    var payRecord = CreatePayRecord(item);
                    record.AddPayRecord(payRecord);
                }

            }
        }

        protected Card BuildCard(dynamic item)
        {
            // ParkCardTypeID selects the card class. Any type not listed below throws.
            int cardType = item.ParkCardTypeID;
            Card card;
            switch (cardType)
            {
                case 6://普通临时卡
                    card = new HCard { IsRegisted = true };
                    break;
                case 20: //储值卡
                    card = new SCard();
                    break;
                case 26: //月卡
                    // CardGroupType 1 produces a GMCard and any other value produces an MCard.
                    // Both are cast to MCard to set ParkingArea, so GMCard must derive from MCard.
                    if (item.CardGroupType == 1) 
                    {
                        card = new GMCard();
                        ((MCard)card).ParkingArea = item.ParkingArea;
                    }
                    else
                    {
                        card = new MCard();
                        ((MCard)card).ParkingArea = item.ParkingArea;
                    }
                    break;
                case 27://时限车卡
                    card = new TCard();
                    break;
                default:
                    throw new Exception(String.Format("不支持的卡类型:{0}", cardType));
            }

            card.CardId = item.CardID;
            card.CardNo = item.CardNo;
            card.NumNo = item.NumNo;
            card.CardMaterial = item.CardMaterial;
            // For expirable cards, the grace period comes from a fresh BuildCalculateContext call
            // each time, and the expiry comes from the card row.
            if (card is IExpirable)
            {
                (card as IExpirable).DelayTimeSpan = BuildCalculateContext().MCardDelayTimeSpan; //读配置
                (card as IExpirable).ExpireDate = item.ExpireDate;
            }
            // Only cards implementing IStorable take the Balance, which is 0 when there is no
            // recharge row.
            if (card is IStorable)
            {
                (card as IStorable).Balance = item.Balance;
            }
            // Only cards implementing IFixedCarType take CarType, which the card query derives
            // from the card type.
            if (card is IFixedCarType) 
            {
                (card as IFixedCarType).CarType = item.CarType;
            }
            return card;
        }

        /// <summary>
        /// Each call creates a new provider that shares the connection manager. Any category not
        /// listed returns null.
        /// </summary>
        public IDiscountProvider GetDiscountProvider(DiscountCategory category)
        {
            if (category == DiscountCategory.Device)
                return new Discount.DeviceDiscountProvider(_cm);
            else if (category == DiscountCategory.Vip)
                return new Default.Discount.VIPDiscountProvider(_cm);
            else if (category == DiscountCategory.Receipt)
                return new Default.Discount.ReceiptDiscountProvider(_cm);
            else if (category == DiscountCategory.Coupon)
                return new Default.Discount.CouponDiscountProvider(_cm);
            return null;
        }
    }
}
