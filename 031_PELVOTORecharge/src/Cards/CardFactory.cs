/*
 * Loads one parking card's row from the database by card number and turns it into a card object of
 * the matching kind; it also maps payment types to Chinese display names. A CardFactory wraps a
 * DbContext, and both CreateCard overloads run the same joined query through it, take the first
 * row and branch on the park card type ID. IDs 26 and 27 become monthly cards, or group cards when
 * CardGroupType is 1. ID 20 becomes a stored-value card, and any other type yields null.
 * GetPayTypeName is static and needs no database.
 */
using TordeNia.Common.Data;
using System;
using System.Linq;

namespace PELVOTO.Recharge.Cards
{
    public class CardFactory
    {
        /// <summary>
        /// Joins the card row (inner join with Pub_CardInfo, so a card without one is not found)
        /// with optional car, group, grant, tariff, user and balance rows. isnull supplies defaults
        /// so the factory can read plain values: 0 for type, group, tariff, rent and basement flag,
        /// empty text for user name and plate, berth 1 and balance 0.0. Cards with CardStatus 6 are
        /// excluded, and only LangID 1 group type names are joined. The {0} placeholder sits inside
        /// quotes, so callers must double any single quote in the card number before formatting.
        /// </summary>
        private static readonly string SQL_TEMPLATE_QUERY_CARD_BY_CARDNO = @"Select A.CardNo
	            ,B.CardID
	            ,B.NumNo
                ,B.CardMaterial
	            ,isnull(A.ParkCardTypeID,0) as ParkCardTypeID
	            ,H.ItemValue as CardGroupTypeName
	            ,isnull(A.UserGroupID,0) as UserGroupID
	            ,A.CardGroupType
	            ,A.Reserved
	            ,isnull(A.MonthTariff,0) as MonthTariff
	            ,I.TariffName as MonthTariffName
	            ,isnull(I.Charge,0) as FeePerMonth
	            ,isnull(A.HasBasement,0) as HasBasement
	            ,A.BasementExpiry
	            ,isnull(J.FstName,'') as UserName
	            ,isnull(C.LicensePlateNo,'') as LicensePlateNo
	            ,D.CarTypeName
	            ,G.BrandName
	            ,E.GroupName
                ,isnull(E.GroupBerth,1) as Berth
	            ,F.GrantName
	            ,A.ExpiryDate
	            ,isNull(K.Balance,0.0) as Balance
	            ,K.BalanceDatetime
	            ,A.StoredLtdCarTypeID as StoredCarTypeID
            From Park_CardInfo A
            Inner Join Pub_CardInfo B on A.CardNo=B.CardNo
            Left Join Park_CarInfo C on B.CardNo=C.CardNo
            Left Join Park_CarType D on C.CarType=D.CarTypeID
            Left Join Park_UserGroupM E on A.UserGroupID=E.GroupID
            Left Join Park_GrantM F on A.GrantID=F.AutoID
            Left Join Park_CarBrand G on C.BrandID=G.BrandID
            Left Join (Select * From Sys_TypeList Where SysType='CardGroupType' and LangID=1) H 
	            on A.CardGroupType=H.ItemID
            Left Join Park_MonthTariff I on A.MonthTariff=I.TariffID
            Left Join Pub_HR_User J on B.UserNo=J.UserNo
            Left Join Park_RechargeBalance K on A.CardNo=K.CardNo
            Where B.CardStatus<>6
                And A.CardNo='{0}'";

        /// <summary>
        /// Set once by the constructor and used by both CreateCard overloads to run the card query.
        /// </summary>
        private TordeNia.Common.Data.DbContext _db;

        /// <summary>
        /// Returns the display text for a payment type. Every listed case assigns a name and any
        /// value without a case throws, so the method never returns null.
        /// </summary>
        public static string GetPayTypeName(PayType payType)
        {
            string payTypeName = null;

            switch (payType)
            {
                case PayType.MobileApp:
                    payTypeName = "手机APP";
                    break;
                case PayType.Undefined:
                    payTypeName = "未定义";
                    break;
                case PayType.OfflinePay:
                    payTypeName = "脱机时收费";
                    break;
                case PayType.CashPay:
                    payTypeName = "现金";
                    break;
                case PayType.StoredCardPay:
                    payTypeName = "储值卡支付";
                    break;
                case PayType.BankCardPay:
                    payTypeName = "银行卡支付";
                    break;
                case PayType.AliPay:
                    payTypeName = "支付宝支付";
                    break;
                case PayType.YctPay:
                    payTypeName = "羊城通支付";
                    break;
                case PayType.WXPay:
                    payTypeName = "微信支付";
                    break;
                case PayType.BookingPay:
                    payTypeName = "预约支付";
                    break;
                case PayType.HstPay:
                    payTypeName = "沪市通支付";
                    break;
                case PayType.InterfacePay:
                    payTypeName = "第三方支付";
                    break;
                // Shares its text with InterfacePay, so these two types can't be told apart by
                // name.
                case PayType.AliPayNoPsw:
                    payTypeName = "第三方支付";
                    break;
                case PayType.AfterPay:
                    payTypeName = "先行后付";
                    break;
                case PayType.PosWXPay:
                    payTypeName = "POS通微信支付";
                    break;
                case PayType.PosAliPay:
                    payTypeName = "POS通支付宝支付";
                    break;
                case PayType.CcbPayNoPsw:
                    payTypeName = "建设银行无感支付";
                    break;
                case PayType.CcbDragonPay:
                    payTypeName = "建设银行龙支付";
                    break;
                case PayType.CcbWxPay:
                    payTypeName = "建设银行微信支付";
                    break;
                case PayType.CcbAliPay:
                    payTypeName = "建设银行支付宝支付";
                    break;
                case PayType.CcbUmsPay:
                    payTypeName = "建设银行银联支付";
                    break;
                case PayType.UmsPayNoPsw:
                    payTypeName = "银联无感支付";
                    break;
                case PayType.UmsPayOnline:
                    payTypeName = "银联在线支付";
                    break;
                case PayType.AbcPayNoPsw:
                    payTypeName = "农行无感支付";
                    break;
                case PayType.AbcC2BPay:
                    payTypeName = "农行主扫支付";
                    break;
                case PayType.WXPayNoPsw:
                    payTypeName = "微信无感支付";
                    break;
                case PayType.PosC2BPay:
                    payTypeName = "POS通主扫支付";
                    break;
                case PayType.BcmPay:
                    payTypeName = "交通银行扫码支付";
                    break;
                case PayType.ThirdInsPay:
                    payTypeName = "第三方无感支付";
                    break;
                case PayType.ShParkWebPay:
                    payTypeName = "上海停车微信端";
                    break;
                case PayType.ShParkAliPay:
                    payTypeName = "上海停车支付宝端";
                    break;
                case PayType.BocPay:
                    payTypeName = "中国银行支付";
                    break;
                // Falls through to share its name with CmbMchordersPay.
                case PayType.CmbPay:
                case PayType.CmbMchordersPay: //招行CMB-HTTPS聚合支付
                    payTypeName = "招商银行支付";
                    break;
                case PayType.SwiftpassC2BPay://威富通条码支付
                    payTypeName = "威富通扫码支付";
                    break;
                case PayType.BankTransferAccounts://银行转账
                    payTypeName = "银行转账";
                    break;
                case PayType.SandPay://杉德扫码支付
                    payTypeName = "杉德扫码支付";
                    break;
                case PayType.UmsMopC2BPay://银联全民付
                    payTypeName = "银联全民付";
                    break;
                case PayType.AllinpayPay://通联扫码支付
                    payTypeName = "通联支付";
                    break;
                case PayType.IcbcPay://工商银行聚合支付
                    payTypeName = "工商银行聚合支付";
                    break;
                // Any PayType member without a case above ends here, so adding a member to the
                // enum needs a matching case or callers get this exception.
                default:
                    throw new ArgumentOutOfRangeException("payType");
            }

            return payTypeName;
        }

        /// <summary>
        /// The context isn't checked here; it is first used when CreateCard runs a query.
        /// </summary>
        public CardFactory(TordeNia.Common.Data.DbContext db)
        {
            this._db = db;
        }

        /// <summary>
        /// Returns null when no row matches, or when the type is none of 26, 27 or 20. Otherwise it
        /// returns a monthly, group or stored-value card with the shared identity fields filled.
        /// </summary>
        public Card CreateCard(string cardNo)
        {
            // Single quotes are doubled, so a card number such as O'1 becomes O''1 and stays
            // inside the quoted literal of the query.
            var sqlCard = string.Format(SQL_TEMPLATE_QUERY_CARD_BY_CARDNO, cardNo == null ? null : cardNo.Replace("'", "''"));
            // The left joins can return several rows for one card, for example when it has more
            // than one car record; only the first is used.
            var cardRow = _db.Query(sqlCard).FirstOrDefault();
            if (cardRow == null) return null;

            Card card = null;
            if (cardRow.ParkCardTypeID == 26 || cardRow.ParkCardTypeID == 27) //停车场套餐卡 && 停车场会员卡/次卡
            {
                // CardGroupType 1 gets a GMCard carrying the user group ID, which defaults to 0 in
                // the query; every other value gets a plain MCard.
                if (cardRow.CardGroupType == 1)//套餐卡
                {
                    GMCard gmCard = new GMCard();
                    gmCard.GroupId = cardRow.UserGroupID;
                    card = gmCard;
                }
                else
                {
                    card = new MCard();//普通月租卡
                }
                // The cast relies on a GMCard being an MCard; otherwise mCard would be null and
                // the next line would throw.
                MCard mCard = card as MCard;
                mCard.Berth = cardRow.Berth;
                // Moves the expiry to the last second of its day. A value of 10:30 is cut to
                // midnight, moved to the next midnight, then back one second to 23:59:59 of the
                // original day, so the card stays valid for the whole expiry date.
                DateTime exprieDate = cardRow.ExpiryDate;
                exprieDate = exprieDate.Date;
                exprieDate = exprieDate.AddDays(1);
                exprieDate = exprieDate.AddSeconds(-1);
                mCard.ExpireDate = exprieDate;
                mCard.ChargeCategory = cardRow.MonthTariff;
                mCard.LicensePlate = cardRow.LicensePlateNo;
                mCard.UserName = cardRow.UserName;
                // FeePerMonth comes from the joined tariff and is 0 when the card has no matching
                // tariff.
                mCard.MonthlyRent = cardRow.FeePerMonth;
                card = mCard;
            }

            // This is a separate if rather than else-if. Type 20 can't match the block above, so
            // at most one card is built.
            if (cardRow.ParkCardTypeID == 20) //储蓄停车卡
            {
                SCard sCard = new SCard();
                // Balance is 0.0 when the card has no recharge balance row.
                sCard.Balance = cardRow.Balance;
                sCard.CarType = cardRow.StoredCarTypeID;
                sCard.UserName = cardRow.UserName;
                sCard.LicensePlate = cardRow.LicensePlateNo;
                card = sCard;
            }

            // Identity fields are copied only for a recognised type; a row of any other type still
            // returns null.
            if (card != null)
            {
                card.CardNo = cardRow.CardNo;
                card.CardMaterial = cardRow.CardMaterial;
                card.NumNo = cardRow.NumNo;
                card.CardId = cardRow.CardID;
            }
            return card;
        }

        /// <summary>
        /// Does the same lookup as the single-argument overload, with one difference for type 26 or
        /// 27 cards. With MonthOrStore true, such a card is built as a stored-value card from its
        /// balance and stored car type instead of as a monthly card. Type 20 cards are stored-value
        /// cards whatever the flag.
        /// </summary>
        public Card CreateCard(string cardNo, Boolean MonthOrStore)
        {
            var sqlCard = string.Format(SQL_TEMPLATE_QUERY_CARD_BY_CARDNO, cardNo == null ? null : cardNo.Replace("'", "''"));
            var cardRow = _db.Query(sqlCard).FirstOrDefault();
            if (cardRow == null) return null;

            Card card = null;
            if (cardRow.ParkCardTypeID == 26 || cardRow.ParkCardTypeID == 27) //停车场套餐卡 && 停车场会员卡/次卡
            {
                // True reads the card through its balance row; false follows the same monthly path
                // as the other overload.
                if (MonthOrStore)
                {
                    SCard sCard = new SCard();
                    sCard.Balance = cardRow.Balance;
                    sCard.CarType = cardRow.StoredCarTypeID;
                    sCard.UserName = cardRow.UserName;
                    sCard.LicensePlate = cardRow.LicensePlateNo;
                    card = sCard;
                }
                else
                {
                    if (cardRow.CardGroupType == 1)//套餐卡
                    {
                        GMCard gmCard = new GMCard();
                        gmCard.GroupId = cardRow.UserGroupID;
                        card = gmCard;
                    }
                    else
                    {
                        card = new MCard();//普通月租卡
                    }
                    MCard mCard = card as MCard;
                    mCard.Berth = cardRow.Berth;
                    // Same end-of-day adjustment as the other overload: the time is cut to
                    // midnight, a day is added and one second is removed.
                    DateTime exprieDate = cardRow.ExpiryDate;
                    exprieDate = exprieDate.Date;
                    exprieDate = exprieDate.AddDays(1);
                    exprieDate = exprieDate.AddSeconds(-1);
                    mCard.ExpireDate = exprieDate;
                    mCard.ChargeCategory = cardRow.MonthTariff;
                    mCard.LicensePlate = cardRow.LicensePlateNo;
                    mCard.UserName = cardRow.UserName;
                    mCard.MonthlyRent = cardRow.FeePerMonth;
                    card = mCard;
                }
            }

            // Runs regardless of MonthOrStore, so a type 20 card is never built as a monthly card.
            if (cardRow.ParkCardTypeID == 20) //储蓄停车卡
            {
                SCard sCard = new SCard();
                sCard.Balance = cardRow.Balance;
                sCard.CarType = cardRow.StoredCarTypeID;
                sCard.UserName = cardRow.UserName;
                sCard.LicensePlate = cardRow.LicensePlateNo;
                card = sCard;
            }

            if (card != null)
            {
                card.CardNo = cardRow.CardNo;
                card.CardMaterial = cardRow.CardMaterial;
                card.NumNo = cardRow.NumNo;
                card.CardId = cardRow.CardID;
            }
            return card;
        }
    }
}
