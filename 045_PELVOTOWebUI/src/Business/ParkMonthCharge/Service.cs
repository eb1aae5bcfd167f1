/*
 * Serves JSON calls for monthly parking charges at a card-reader workstation: it finds the readers
 * for a host, decodes reader responses to look up card details, and records a payment that extends
 * a park card's expiry. ReadCard takes a raw reader string and returns the card data, plus an
 * X2980 read request for IC cards. The reader's answer to that request comes back as ICPackage in
 * MonthCharge. MonthCharge saves the charge, updates the park card and, for IC cards, returns a
 * WriteCard package built from the block 0 that was read.
 */
namespace PELVOTO.WebUI.Business.ParkMonthCharge
{
    using PELVOTO.BLL;
    using PELVOTO.Business;
    using PELVOTO.Entity;
    using PELVOTO.Parameters;
    using PELVOTO.WebUI.Base;
    using TordeNia.CardSystem.Function.Card;
    using TordeNia.CardSystem.Function;
    using TordeNia.CardSystem.Role.WebUI;
    using TordeNia.CardSystem.Server.Packages;
    using TordeNia.CardSystem.Server.Packages.Card;
    using System;
    using System.Linq;
    using System.IO;
    using System.Data;
    using TordeNia.CardSystem.Role.BLL;

    public class Service : JsonPage
    {
        public object GetSettings(string hostName)
        {
            // Host names are compared case-insensitively, and only the first matching PC is used.
            var pc = PELVOTO.BLL.Pub_PCSet.Instance().GetList().ProcessNull().FirstOrDefault(
                    i => string.Compare(i.HostName, hostName, true) == 0);
            if (pc != null)
            {
                var readers = PELVOTO.BLL.Pub_CardReader.Instance().GetList().ProcessNull().Where(i => i.PCNo == pc.PCNo);
                if (readers != null
                    && readers.Count() > 0)
                {
                    // Each reader is reduced to its type and channel for the client.
                    return readers.Select(reader => new { Type = reader.ReaderType, Channel = reader.Channel });
                }
            }

            // False covers both an unknown host and a host with no readers, so the caller gets
            // either a sequence or false.
            return false;
        }

        public object ReadCard(dynamic args)
        {
            string value = args.Data;
            // The first two characters pick the branch, with "F5" in any case meaning IC and
            // anything else treated as an ID card; a value shorter than two characters makes
            // Substring throw.
            if (string.Compare(value.Substring(0, 2), "F5", true) == 0) //ic
            {
                var icPacks = new ParkStringPack();
                var ic = icPacks.UnPack(value);
                if (ic == null)
                    throw new Exception("解析错误");
                string phyCard = null;
                // Only responses to 0x2882 and 0x2881 yield a physical number; any other command
                // leaves phyCard null and throws below.
                if (ic.Command == 0x2882)
                {
                    var card = ic.Create<X2882ResPackage>();
                    phyCard = card.CardPhysicsNo;
                }
                if (ic.Command == 0x2881)
                {
                    var card = ic.Create<X2881ResPackage>();
                    phyCard = card.CardPhysicsNo;
                }
                if (phyCard == null)
                    throw new Exception("卡号错误或无卡");
                var dbCard = GetCardInfo(phyCard);

                var sysInfo = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByCache();
                // The read request targets the sector stored in system info PSector1, with the
                // read purview and card type fixed in code.
                var pack = new X2980ReqPackage
                {
                    ReadPurview = 0xF0,
                    SectorNum = (byte)Convert.ToInt32(sysInfo.PSector1),
                    CardType = 0
                };
                // The packed request goes back to the client together with the database card
                // details.
                return new { Type = "IC", Package = icPacks.Pack(pack), Data = dbCard };
            }
            else
            {
                // For ID cards the card ID is extracted by StringHelper.GedIDCardID with the
                // arguments 16 and 3.
                string id = StringHelper.GedIDCardID(value, 16, 3);
                var dbCard = GetCardInfo(id);

                return new { Type = "ID", Data = dbCard };
            }
        }

        public object GetReadIC(dynamic args)
        {
            // Builds an X2881 request, whose response ReadCard accepts as an IC card number.
            var pack = new X2881ReqPackage();
            pack.SetSerial();
            var icPacks = new ParkStringPack();
            return icPacks.Pack(pack);
        }

        public object GetCardDetail(dynamic args)
        {
            string cardId = args.CardID;
            return GetCardInfo(cardId);
        }

        /// <summary>
        /// Unpacks a packed string and creates the typed package from it in one step; MonthCharge
        /// uses this for the X2980 read response.
        /// </summary>
        private T ParsePackage<T>(String origin) where T : Package, new()
        {
            var packs = new ParkStringPack();
            return packs.UnPack(origin).Create<T>();
        }

        /// <summary>
        /// Looks the card up by the physical or ID number. It returns a CardID/Message object when
        /// the card is missing, has status 6, or has no park card. Otherwise it gathers the related
        /// records, and a lookup that finds nothing becomes an empty string or zero.
        /// </summary>
        private object GetCardInfo(string cardID)
        {
            var card = PELVOTO.BLL.Pub_CardInfo.Instance().GetModel(cardID);
            var cardType = string.Empty;
            if (card == null)
            {
                return new { CardID = cardID, Message = "找不到卡数据" };
            }
            if (card.CardStatus == 6)
            {
                return new { CardID = cardID, Message = "卡已注销" };
            }
            var parkCard = PELVOTO.BLL.Park_CardInfo.Instance().GetModelByCardNo(card.CardNo);
            if (parkCard == null)
            {
                return new { CardID = card.CardID, CardNo = card.CardNo, UserNo = card.NumNo, Message = "无车场卡数据" };
            }
            var userInfo = PELVOTO.BLL.Park_CarInfo.Instance().GetModelByCardNo(card.CardNo);
            var driver = TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().GetModel(card.UserNo);
            var parkCardGroup = PELVOTO.BLL.Park_UserGroupM.Instance().GetModel(parkCard.UserGroupID);
            var grant = PELVOTO.BLL.Park_GrantM.Instance().GetModel(parkCard.GrantID);
            var carType = userInfo != null ? PELVOTO.BLL.Park_CarType.Instance().GetModel(userInfo.CarType) : null;
            var brand = userInfo != null ? PELVOTO.BLL.Park_CarBrand.Instance().GetModel(userInfo.BrandID) : null;
            // The group name comes from the type list for language 1 and SysType "CardGroupType",
            // and is then passed through BasePage.T.
            var cardGroup = PELVOTO.BLL.Sys_TypeList.Instance().GetList().ProcessNull().FirstOrDefault(i =>
                i.LangID == 1 && i.SysType == "CardGroupType" && i.ItemID == parkCard.CardGroupType);
            cardType = cardGroup != null ? BasePage.T(cardGroup.ItemValue) : string.Empty;

            var tariff = PELVOTO.BLL.Park_MonthTariff.Instance().GetList().ProcessNull().FirstOrDefault(i =>
                i.TariffID == parkCard.MonthTariff);
             // Balance, SumPayMonth and LastPay are fixed values. Expiry proposes one month past
             // the current expiry, where AddMonths moves day 31 to the last day of a shorter
             // month. Receivable and Paicl default to one month of the tariff charge.
             return new
                           {
                               CardID = card.CardID, //卡只
                               CardNo = card.CardNo, //卡号
                               UserNo = card.NumNo, //卡编号
                               CardType = parkCard.ParkCardTypeID, //卡类型
                               CardTypeName = cardType, //卡类型名称
                               ParkCardGroupType = parkCard.CardGroupType, //车队类型
                               Reserved = parkCard.Reserved, //是否保留
                               TariffName = tariff == null ? string.Empty : tariff.TariffName, //月租区名
                               TariffPrice = tariff == null ? 0 : tariff.Charge,//月租价格
                               HasBasement = parkCard.HasBasement, //是否包蓄
                               BasementExpiry = parkCard.BasementExpiry, //包蓄有效期
                               DriverName = driver == null ? string.Empty : driver.FstName,//司机名称
                               PlateNo = userInfo == null ? string.Empty : userInfo.LicensePlateNo, //车牌
                               CarType = carType == null ? string.Empty : carType.CarTypeName, //车型
                               Brand = brand == null ? string.Empty : brand.BrandName, //车型品牌
                               ParkCardGroupName = parkCardGroup == null ? string.Empty : parkCardGroup.GroupName,//车队名称
                               GrantName = grant == null ? string.Empty : grant.GrantName,//授权区域
                               Balance = 0, //余额
                               SumPayMonth = 0, //总缴月份数
                               MonthTariff = parkCard.MonthTariff, //月租类型
                               LastPay = 1, //最后缴费状态
                               Expiry = parkCard.ExpiryDate.AddMonths(1).ToString("yyyy-MM-dd"),
                               CurExpiry = parkCard.ExpiryDate.ToString("yyyy-MM-dd"),
                               Receivable = tariff == null ? 0 : tariff.Charge, //月租缴费额
                               Paicl = tariff == null ? 0 : tariff.Charge,
                           };

        }

        public object GetMonthTariffs()
        {
            var tariffs = PELVOTO.BLL.Park_MonthTariff.Instance().GetList().ProcessNull();
            return tariffs;
        }

        /// <summary>
        /// PreferentialType comes from ParkParameters and so applies to every record: 1 gives
        /// "Month" and any other value gives "Discount". Records are sorted by Months in ascending
        /// order.
        /// </summary>
        public object GetPreferentials()
        {
            var ps = new ParkParameters();

            var records = PELVOTO.BLL.Park_MonthPreferential.Instance().GetList().ProcessNull().OrderBy(i => i.Months);


            return records.Select(record => new
            {
                TypeName = record.PreferentialType,
                Month = record.Months,
                Detail = record.Preferential,
                Type = ps.PreferentialType == 1 ? "Month" : "Discount",
                ValueType = ps.PreferentialType
            });
        }

        /// <summary>
        /// Num goes through ToString, so both numeric and string inputs parse. For example, a valid
        /// Date with Num 3 returns that date plus three months. If either value fails to parse,
        /// Date is returned unchanged.
        /// </summary>
        public string PlusMonth(dynamic args)
        {
            var month = 0;
            DateTime date;
            if (DateTime.TryParse(args.Date, out date) && int.TryParse(args.Num.ToString(), out month))
            {
                return (date.AddMonths(month)).ToString("yyyy-MM-dd");
            }

            return args.Date;
        }

        /// <summary>
        /// Only MonthlyChargeID 0 creates a charge; any other ID returns false without changes. The
        /// return value is either a bool or, for IC cards, a packed write request.
        /// </summary>
        public object MonthCharge(dynamic args)
        {
            var result = false;
            PELVOTO.Entity.Park_MonthlyCharge model = null;

            string type = Args.Get<string>("Type");

            string icPack = Args.Get<string>("ICPackage");
            string str = Args.Get<string>("Str");

            // A blank Str stops the charge before anything is read or saved.
            if (string.IsNullOrWhiteSpace(str))
                throw new Exception("找不到加密狗");
            if (args.MonthlyChargeID == 0)
            {
                model = new PELVOTO.Entity.Park_MonthlyCharge();

                // ArgsToModel runs first, so the Charger, PayDateTime and Payer values set
                // afterwards replace what the client sent.
                this.ArgsToModel(args, model);

                // The double cast keeps only the low 16 bits of OperID, sign-extended: 70000
                // becomes 4464.
                model.Charger = (int)(short)this.pageMember.OperID;
                model.PayDateTime = DateTime.Now;

                PELVOTO.Entity.Park_CardInfo parkCard = PELVOTO.BLL.Park_CardInfo.Instance().GetModelByCardNo(args.CardNo);
                // A card with ParkCardTypeID below 26 is rejected the same way as a missing park
                // card.
                if (parkCard == null || parkCard.ParkCardTypeID < 26)
                    throw new Exception("找不到月卡数据");

                // Without a basement expiry, both fields get the fixed 1970 date; otherwise the
                // new value is the old one plus PayMonth.
                model.PrvBasementExpiry = parkCard.BasementExpiry.HasValue
                    ? parkCard.BasementExpiry.Value
                    : new DateTime(1970, 1, 1);
                model.CurBasementExpiry = parkCard.BasementExpiry.HasValue
                   ? parkCard.BasementExpiry.Value.AddMonths((int)model.PayMonth)
                   : new DateTime(1970, 1, 1);
                model.Payer = string.Empty;

                // The park card takes the client's CurExpiry and tariff, but it is saved only
                // after the charge record is added.
                parkCard.ExpiryDate = model.CurExpiry;
                parkCard.BasementExpiry = model.CurBasementExpiry;
                parkCard.MonthTariff = model.ChargeType;

                TordeNia.CardSystem.Server.Packages.Card.UserParkCardBlock0 card = null;
                if (type == "IC")
                {
                    // Block 0 is parsed before the database writes, so if parsing throws, nothing
                    // has been saved.
                    card = ParsePackage<TordeNia.CardSystem.Server.Packages.X2980ResPackage>(icPack).Block0;
                }

                result = PELVOTO.BLL.Park_MonthlyCharge.Instance().Add(model) > 0;

                // Because of &&, the card update runs only when Add returned a positive value.
                result = result && PELVOTO.BLL.Park_CardInfo.Instance().Update(parkCard);
                if (result && type == "IC")
                {
                    var ps = new SystemParameters();
                    // When ICAsID is set, no write package is built and the bool result is
                    // returned.
                    if (!ps.ICAsID)
                    {

                        var dogCard = new DogStuct(str);

                        // A dog SoftSetCard of "1" selects the system sector; otherwise the dog's
                        // own PSector1 is used.
                        return WriteCard(model, dogCard.SoftSetCard == "1" ? ps.PSector1 : dogCard.PSector1, card);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Copies the block read from the card and changes only the two expiry dates, so all other
        /// block 0 fields are written back as they were read.
        /// </summary>
        private string WriteCard(PELVOTO.Entity.Park_MonthlyCharge model, Int32 sector, TordeNia.CardSystem.Server.Packages.Card.UserParkCardBlock0 blk)
        {
            var pack = new X2900AReqPackage();
            pack.SetSerial();
            pack.SectorNum = (byte)sector;
            pack.WritePurview = 0;
            pack.CardType = 0;
            var block = new TordeNia.CardSystem.Server.Packages.Card.UserParkCardBlock0(blk.Data);
            block.ExpireDate = model.CurExpiry;
            block.BasementExpireDate = model.CurBasementExpiry;
            
            pack.Block0 = block;
            var devicePacks = new ParkStringPack();

            return devicePacks.Pack(pack);
        }

        /// <summary>
        /// Tells the JsonPage base which entity type this page handles.
        /// </summary>
        protected override Type ModelType
        {
            get
            {
                return typeof(PELVOTO.Entity.Park_MonthlyCharge);
            }
        }

        /// <summary>
        /// Every assignment is bound at run time, so an argument that cannot convert to its field
        /// type throws at that line.
        /// </summary>
        protected virtual void ArgsToModel(dynamic args, PELVOTO.Entity.Park_MonthlyCharge model)
        {
            model.MonthlyChargeID = args.MonthlyChargeID;
            model.CardNo = args.CardNo;
            model.ChargeType = args.ChargeType;
            model.PayDateTime = args.PayDateTime;
            model.PayMonth = args.PayMonth;
            model.CurExpiry = args.CurExpiry;
            model.Preferential = args.Preferential;
            model.Receivable = args.Receivable;
            model.Paicl = args.Paicl;
            model.PreExpiry = args.PreExpiry;
            model.CurrencyID = args.CurrencyID;
            model.BankID = args.BankID;
            model.PaymentType = args.PaymentType;
            model.Account = args.Account;
            model.Payer = args.Payer;
            model.Charger = args.Charger;
            model.Remark = args.Remark;
            model.CurBasementExpiry = args.CurBasementExpiry;
            model.PrvBasementExpiry = args.PrvBasementExpiry;
            model.GiftMonth = args.GiftMonth;
            model.ChargeWorkStationNo = args.ChargeWorkStationNo;
            model.Invoice = args.Invoice;
        }
    }
}
