/*
 * Builds a fare grid holding one charge for every pair of entry slot and stay length, on 15-minute
 * steps. It moves that grid between fare calculators, the Park_TariffD3 table, dictionaries and
 * outgoing X2142 packages. Each TariffRow is one entry slot. Its Items are charges for stays from
 * 15 minutes to 24 hours, in the same order as Headers, and the header names double as the
 * database column names. PackRow cuts a row into packages scaled by _unit, and ToDataBase replaces
 * the stored rows for TariffID in a single batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PELVOTO.Parameters;
using TordeNia.CardSystem.Server.Packages;
using System.Data.Common;
using TordeNia.CardSystem.Function;
using System.Data.SqlClient;
using System.IO;
using TordeNia.CardSystem.Server;

namespace PELVOTO.Business.Models.Tariff
{
    /// <summary>
    /// 1、分析需要的时间格式；第一个收费周期信息；第一小时段，免费时间等
    /// 2、分析需要的表头列列表
    /// 3、填充表格数据
    /// </summary>
    public class TariffTable
    {

        public List<TariffRow> Rows { get; set; }
        public List<string> Headers { get; set; }
        public int TariffID { get; set; }
        /// <summary>
        /// Multiplier that turns a decimal charge into the whole number sent in packages. It is 100
        /// for one TariffCur setting in ParkParameters and 10 for any other.
        /// </summary>
        int _unit = 100;
        public TariffTable()
        {
            Rows = new List<TariffRow>();
            Headers = new List<string>();
            ParkParameters park = new ParkParameters();
            _unit =  (park.TariffCur == (int)TariffCurrency.人民币 ? 100 : 10);
        }

        public IEnumerable<X2142ReqPackage> PackRows()
        {
            foreach (TariffRow row in Rows)
            {
                foreach (X2142ReqPackage package in PackRow(row))
                {
                    yield return package;
                }
            }
        }
        /// <summary>
        /// Each package carries 16 consecutive charges, which is four hours of 15-minute columns.
        /// Example: a charge of 2.5 becomes 250. SID counts groups from 0, so a 96-item row yields
        /// six packages, SID 0 to 5. Items after the last full group of 16 are not sent, and
        /// CycleNo is cut to a byte.
        /// </summary>
        public IEnumerable<X2142ReqPackage> PackRow(TariffRow row)
        {
            ushort[] fourHour = new ushort[16];
            int i = 0;
            foreach (TariffItem item in row.Items)
            {
                fourHour[i % 16] = (ushort)(item.Charge * _unit);
                if ((i + 1) % 16 == 0)
                {
                    X2142ReqPackage package = new X2142ReqPackage();
                    package.SectID = (byte)row.CycleNo;
                    package.SID = (byte)((i + 1) / 16 - 1);
                    package.SetFourHour(fourHour);
                    yield return package;
                }
                ++i;
            }
        }
        /// <summary>
        /// Builds one SQL text: delete this tariff's rows, insert each row, then mark the master
        /// row generated with the current time. It is run in a single call. Charges are read by
        /// header position, so each row needs at least Headers.Count items. CycleNo is written as
        /// the row's position plus one, not as row.CycleNo.
        /// </summary>
        public void ToDataBase()
        {
            string sql = "insert into Park_TariffD3 ({0}) values({1})";
            StringBuilder fields = new StringBuilder("[TariffID],[CycleNo],[StTime],[EndTime]");
            StringBuilder command = new StringBuilder();
            command.AppendFormat("delete from Park_TariffD3 where tariffID={0};", TariffID);
            for (int i = 0; i < Headers.Count; ++i)
            {
                fields.Append("," + Headers[i]);
            }
            for (int j = 0; j < Rows.Count; ++j)
            {
                StringBuilder data = new StringBuilder();
                data.Append(TariffID + ",");
                data.Append((j + 1) + ",");
                data.Append("'" + Rows[j].From.ToUnixTime().ToString("yyyy-MM-dd HH:mm:ss") + "',");
                data.Append("'" + Rows[j].To.ToUnixTime().ToString("yyyy-MM-dd HH:mm:ss") + "'");
                for (int k = 0; k < Headers.Count; ++k)
                {
                    data.Append("," + Rows[j].Items[k].Charge);
                }
                command.AppendFormat(sql, fields.ToString(), data.ToString());
                command.AppendLine(";");
            }
            command.AppendFormat("update park_tariffm set Generated=1,LastGenTime='{0}' where tariffid={1};", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), TariffID);
            DbHelperMSSQL.ExecuteSql(command.ToString());
        }
        /// <summary>
        /// Makes two passes of 96 entry slots, 00:00 to 23:45. The first pass is priced by compute
        /// and the second by overCompute, and cycle keeps counting across both, so CycleNo runs
        /// from 1 to 192. Every row gets 96 charges.
        /// </summary>
        public static TariffTable CreateTariffTable(IChargeCompute compute, IChargeCompute overCompute)
        {
            TariffTable table = new TariffTable();
            TimeSpan oneDay = new TimeSpan(24, 0, 0);
            TimeSpan step = new TimeSpan(0, 15, 0);

            bool hasHeader = false;
            int cycle = 1;
            for (int overDefine = 0; overDefine < 2; ++overDefine)
            {
                //收费周期
                for (TimeSpan entime = TimeSpan.Zero; entime < oneDay; entime += step)
                {
                    TariffRow row = new TariffRow();
                    row.CycleNo = cycle++;
                    row.From = entime;
                    row.To = row.From + step;
                    //产生表头行
                    for (TimeSpan exTime = TimeSpan.Zero + step; exTime <= oneDay; exTime += step)
                    {
                        if (!hasHeader)
                        {
                            // Headers are added only while the first row is filled. Example: 1 h
                            // 15 min gives T0115, and 24 h gives T2400 because TotalHours is not
                            // wrapped.
                            table.Headers.Add("T" + ((int)exTime.TotalHours).ToString("D2") + exTime.Minutes.ToString("D2"));
                        }
                        TariffItem item = new TariffItem();
                        StringBuilder tip = new StringBuilder();
                        // Whatever Compute writes while pricing is kept as that item's tooltip.
                        using (StringWriter writer = new StringWriter(tip))
                        {
                            decimal charge = (overDefine == 1 ? overCompute.Compute(row.From, exTime, writer) : compute.Compute(row.From, exTime, writer));
                            item.Charge = charge;
                            item.ToolTip = tip.ToString();
                        }
                        row.Items.Add(item);
                    }
                    hasHeader = true;
                    table.Rows.Add(row);
                }
            }
            return table;
        }
        /// <summary>
        /// Reads stored rows back in cycleno order. Here CycleNo is the zero-based read position,
        /// and From, To and Headers are left unset. Each of the 96 columns becomes an int charge,
        /// with 0 for DBNull.
        /// </summary>
        public static TariffTable CreateTariffTable(int tid)
        {
            TariffTable table = new TariffTable();
            table.TariffID = tid;
            using (DbConnection conn = new SqlConnection(XMLHelp.RoleConnectionString))
            {
                conn.Open();
                using (DbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "select * from Park_TariffD3 where tariffid=@tid order by tariffid, cycleno ";
                    DbParameter param = cmd.CreateParameter();
                    param.ParameterName = "@tid";
                    param.Value = tid;
                    cmd.Parameters.Add(param);
                    using (System.Data.Common.DbDataReader reader = cmd.ExecuteReader())
                    {
                        TimeSpan oneDay = TimeSpan.FromHours(24);
                        TimeSpan step = TimeSpan.FromMinutes(15);
                        int index = 0;
                        while (reader.Read())
                        {
                            TariffRow row = new TariffRow();
                            row.CycleNo = index;
                            for (TimeSpan exTime = step; exTime <= oneDay; exTime += step)
                            {
                                string key = "T" + ((int)exTime.TotalHours).ToString("D2") + exTime.Minutes.ToString("D2");
                                int value = 0;
                                if (reader[key] != DBNull.Value)
                                    value = System.Convert.ToInt32(reader[key]);
                                row.Items.Add(new TariffItem() { Charge = value});
                            }
                            ++index;
                            table.Rows.Add(row);
                        }
                    }
                }
            }
            return table;
        }
        /// <summary>
        /// Turns each dictionary into one row. Entry time starts at 00:00 and advances 15 minutes
        /// per dictionary, and CycleNo counts from 1. Missing or null keys give 0. Other values are
        /// parsed with decimal.Parse from their text, which throws on text that is not a number.
        /// </summary>
        public static TariffTable CreateTariffTable(IEnumerable<IDictionary<string, object>> list)
        {
            TariffTable table = new TariffTable();
            TimeSpan oneDay = new TimeSpan(24, 0, 0);
            TimeSpan step = new TimeSpan(0, 15, 0);
            //产生表头行
            for (TimeSpan exTime = step; exTime <= oneDay; exTime += step)
            {
                table.Headers.Add("T" + ((int)exTime.TotalHours).ToString("D2") + exTime.Minutes.ToString("D2"));
            }
            int id = 1;
            TimeSpan entime = TimeSpan.Zero;
            foreach (var item in list)
            {
                TariffRow row = new TariffRow();
                row.CycleNo = id++;
                row.From = entime;
                row.To = row.From + step;
                foreach (string key in table.Headers)
                {
                    object val = 0;
                    if (!item.TryGetValue(key, out val) || val == null)
                        val = 0;
                    TariffItem obj = new TariffItem();
                    obj.Charge = decimal.Parse(val.ToString());
                    row.Items.Add(obj);
                }
                table.Rows.Add(row);
                entime += step;
            }
            return table;
        }
    }
}
