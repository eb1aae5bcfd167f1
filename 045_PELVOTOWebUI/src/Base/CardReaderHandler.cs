/*
 * Serves card-reader setup and card lookups for the web UI. GetSettings finds the readers set up
 * for a host and pairs each with prebuilt 2980 and 2881 request packages and a write-card flag.
 * ParseCardID turns a raw reader package into a card ID, which GetData then resolves to one card
 * record plus, for grouped cards, the other cards in its group. SQL is built by string formatting,
 * with text values passed through EscapeSql, and packages are packed and unpacked with
 * ParkStringPack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.CardSystem.Server.Packages;
using PELVOTO.Parameters;
using TordeNia.CardSystem.Server.Dog;
using TordeNia.Common.Data;
using ALROREN.Center.Comm;
using TordeNia.Common.Extensions;
using PELVOTO.Business;
using TordeNia.Common.Localization;

namespace PELVOTO.WebUI.Base
{
    public class CardReaderHandler : ServiceHandler
    {
        #region 读卡器相关
        /// <summary>
        /// Returns one anonymous object per reader row, or the boolean false when the host has no
        /// readers, so callers must check which kind they got.
        /// </summary>
        protected object GetSettings(string hostName)
        {
            string sql = @"Select B.ReaderType,B.Channel 
                  From Pub_PcSet A
                  Inner Join Pub_CardReader B on A.PCNo=B.PCNo
                  Where A.HostName ='{0}'";
            // Doubling single quotes turns ab'c into ab''c, so a quote in the host name cannot end
            // the SQL literal early.
            sql = string.Format(sql, EscapeSql(hostName));
            var readers = Service.Query(sql);
            if (readers != null && readers.Count() > 0)
            {
                // Both packages are built once per call and the same strings are shared by every
                // reader row.
                string x2980 = Gen2980ReqPackage();
                string x2881 = Gen2881ReqPackage();
                var sp = new SystemParameters();
                // writeCard is simply the inverse of the ICAsID system parameter.
                bool writeCard = !sp.ICAsID;

                return readers.Select(reader => new { readerType = reader.ReaderType, channel = reader.Channel, x2980 = x2980, x2881 = x2881, writeCard = writeCard });
            }
            return false;
        }

        protected string ParseCardID(string package, int type)
        {
            return MELTERIA.BLL.Pub_CardInfo.Instance().GetCardID(package, type);
        }

        /// <summary>
        /// Throws when the card ID matches no row or more than one; rows whose CardStatus is 6 are
        /// excluded by the query and never count.
        /// </summary>
        protected object GetData(string cardID)
        {
            string sql = string.Format(SQL_TEMPLATE_QUERY_CARD, EscapeSql(cardID));

            var data = Service.Query(sql);
            if (data == null || data.Count() == 0)
                throw new Exception("未找到卡号" + cardID);
            if (data != null && data.Count() > 1)
                throw new Exception("重复卡号" + cardID);

            dynamic card = data.First();
            if (!string.IsNullOrEmpty(card.CardGroupTypeName))
            {
                // The type name stored in the row is replaced by its translation through T.T
                // before it is returned.
                card.CardGroupTypeName = T.T(card.CardGroupTypeName);
            }

            if (card.GroupID > 0)
            {
                // GroupID comes from isnull(E.GroupID,0), so it is numeric and is formatted in
                // without quoting; GroupCards is set only when this query returns rows.
                IEnumerable<object> cards = Service.Query(string.Format(SQL_TEMPLATE_QUERY_CARDGROUP_CARDS, card.GroupID));
                if (cards != null && cards.Count() > 0)
                {
                    card.GroupCards = cards;
                }
            }
            return card;
        }

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        // 写卡请求包
        protected string Gen2980ReqPackage()
        {
            var request = new X2980ReqPackage();
            request.ReadPurview = 0xF0;

            SystemParameters sysParameter = new SystemParameters();
            var dog = DogHelper.ReadDogInfo();
            // The sector comes from the system parameters when the dog's SoftSetCard is "1",
            // otherwise from the dog itself; the byte cast keeps only the low 8 bits, so 300 would
            // become 44.
            int sector = dog.SoftSetCard == "1" ? sysParameter.PSector1 : dog.PSector1;
            request.SectorNum = (byte)sector;
            request.CardType = (byte)0;

            var stringPack = new ParkStringPack();
            return stringPack.Pack(request);
        }

        protected string Gen2881ReqPackage()
        {
            var request = new X2881ReqPackage();
            request.SetSerial();

            var stringPack = new ParkStringPack();
            return stringPack.Pack(request);
        }

        /// <summary>
        /// Does the reverse of the Gen methods: unpacks the string with ParkStringPack, then
        /// creates the requested package type from the result.
        /// </summary>
        protected T ParsePackage<T>(string origin)
            where T : Package, new ()
        {
            var convert = new ParkStringPack();
            return convert.UnPack(origin).Create<T>();
        }
        #endregion

        #region SQL
        /// <summary>
        /// The isnull defaults give a card with no group a GroupID of 0, which is what makes
        /// GetData skip the group lookup; Berth defaults to 1 and BeforeMoney to 0.0.
        /// </summary>
        private static readonly string SQL_TEMPLATE_QUERY_CARD = @"Select A.CardNo,B.CardID,B.NumNo,A.ParkCardTypeID,H.ItemValue CardGroupTypeName,
	                A.CardGroupType,A.Reserved,A.MonthTariff,I.TariffName MonthTariffName,I.Charge FeePerMonth,
	                A.HasBasement,A.BasementExpiry,J.FstName UserName,C.LicensePlateNo,D.CarTypeName,
	                G.BrandName,isnull(E.GroupID,0) as GroupID,E.GroupName,F.GrantName,A.ExpiryDate,isnull(E.GroupBerth,1) as Berth,
	                isNull(K.Balance,0.0) BeforeMoney,K.BalanceDatetime,K.CarTypeId StoredCarTypeID,isnull(E.TeamChargeByGroup,0) TeamChargeByGroup,isnull(E.MaxChargeOfMonth,0) MaxChargeOfMonth
                    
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
                 And B.CardID='{0}'";

        /// <summary>
        /// Style 120 gives yyyy-mm-dd hh:mi:ss, and varchar(10) keeps only the date part; {0} takes
        /// the group ID.
        /// </summary>
        private static readonly string SQL_TEMPLATE_QUERY_CARDGROUP_CARDS = @"select B.LicensePlateNo as LicensePlate
	            ,D.FstName as UserName
	            ,convert(varchar(10),A.ExpiryDate,120) ExpiryDate
            from Park_CardInfo A
            left join Park_CarInfo B on A.CardNo=B.CardNo
            left join Pub_CardInfo C on A.CardNo=C.CardNo
            left join Pub_HR_User D on C.UserNo=D.UserNo
            left join Park_UserGroupM E on A.UserGroupID=E.GroupID
            where ParkCardTypeID=26
	            and CardGroupType=1
	            and UserGroupID={0}";


        #endregion
    }
}
