/*
 * Returns the cycle rows of one tariff as JSON-ready data: Gets loads the Park_TariffD3 rows for
 * the given TariffID in cycle-number order, converts them to dynamic objects with values formatted
 * as hour:minute, and pairs them with column metadata giving translated captions and visibility.
 */
namespace PELVOTO.WebUI.Business.ParkTariffD
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using TordeNia.CardSystem.Function;
    using PELVOTO.WebUI.Base;
    using TordeNia.Common.Data;
    using System.Collections.Generic;
    using TordeNia.CardSystem.Role.WebUI;

    public class Service : JsonPage
    {
        public object Gets(dynamic args)
        {
            int tariffId = args.TariffID;
            // A zero TariffID is rejected before any query runs.
            if (tariffId == 0)
            {
                throw new Exception("收费类型编号错误");
            }
            string sql = "select * from Park_TariffD3 where tariffid={0} order by cycleno";
            string formatSql = string.Format(sql, tariffId);
            SqlDataAdapter dataAdapter = new SqlDataAdapter(formatSql, XMLHelp.RoleConnectionString);
            DataTable dataTable = new DataTable();
            dataAdapter.Fill(dataTable);

            List<dynamic> resultList =dataTable.ToList(i=>i.ToString("HH:mm"));

            IEnumerable<dynamic> metaList = dataTable.GetColumnsMeta(i =>
            {
                if (i == "StTime")
                    return BasePage.T("开始");
                else if (i == "EndTime")
                    return BasePage.T("结束");
                else if (i == "CycleNo")
                    return BasePage.T("序号");
                return i;
            }, i =>
            {
                // AutoID and TariffID are hidden; every other column stays visible, and columns
                // without a mapped caption keep their own name.
                if (i == "AutoID" || i == "TariffID")
                    return false;
                return true;

            });
            return new
            {
                rows = resultList,
                meta = metaList
            };
        }
    }
}
