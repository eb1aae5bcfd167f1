/*
 * Works out the fee for a temporary stay by calling a pricing stored procedure over
 * XMLHelp.RoleConnectionString. It wraps the procedure's @Amount output, together with the parked
 * minutes, in a TempChargeRecord. Compute and Compute2 first read the CalcChargeNoSearchTab flag
 * in Sys_InfoSet. When the flag is on, both call Calc_ChargeNoSearchTab; otherwise Compute uses
 * Calc_PeriodCharge2 and Compute2 uses Calc_IncrementCharge. computeSeg ignores the flag and
 * always calls Calc_PeriodCharge2, and each method opens and disposes its own connection.
 */
using TordeNia.CardSystem.Function;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace PELVOTO.Recharge.Chargers
{
    /// <summary>
    /// 收费帮助类
    /// </summary>
    public class ChargeUtil
    {
        /// <summary>
        /// 检查是否开启计费未搜索分费段表
        /// </summary>
        public static bool EnableCheckedNoSerarchChargeTab()
        {
            // The flag counts as on when any Sys_InfoSet row has ItemName CalcChargeNoSearchTab
            // and ItemValue 1. It is queried again on every fee computation, so a change takes
            // effect on the next call.
            var sql = string.Format("select *  from Sys_InfoSet where ItemName='CalcChargeNoSearchTab' and ItemValue=1");
            return DbHelperMSSQL.Exists(sql);
        }

        /// <summary>
        /// 计算记帐卡费用
        /// </summary>
        /// <param name="inDateTime">进场时间</param>
        /// <param name="outDateTime">离场时间</param>
        /// <param name="areaNo">区域号</param>
        /// <param name="carType">车类型</param>
        /// <returns>计算后的费用</returns>
        public static TempChargeRecord Compute(DateTime inDateTime
            , DateTime outDateTime
            , string areaNo
            , int carType)
        {
            // An empty or whitespace area number is rejected before any database work; the two
            // times are not checked against each other.
            if (string.IsNullOrWhiteSpace(areaNo)) throw new ArgumentNullException("areaNo");

            // The span is taken up front and only feeds the park time returned at the end, not the
            // amount.
            var span = outDateTime - inDateTime;
            string connectionString = XMLHelp.RoleConnectionString;
            var charge = 0M;
            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();
                // The flag query runs through DbHelperMSSQL, not through conn, even though conn is
                // already open at this point.
                if (EnableCheckedNoSerarchChargeTab())// 不计算分费段表
                {
                    using (var sqlCom = conn.CreateCommand())
                    {
                        sqlCom.CommandText = "Calc_ChargeNoSearchTab";
                        sqlCom.CommandType = System.Data.CommandType.StoredProcedure;
                        var pars = sqlCom.Parameters;
                        // Parameter order matters here: @Amount sits at index 5, which is where
                        // the result is read from below. The day and night inputs go in as zero
                        // and @InterDay as false. The day and night charge outputs are never read.
                        pars.AddRange(new SqlParameter[]
                    {
                        new SqlParameter("@CarType",carType),
                        new SqlParameter("@AreaNo",areaNo),
                        new SqlParameter("@FirstTime",inDateTime),
                        new SqlParameter("@OutTime",outDateTime),
                        new SqlParameter("@InterDay",false),
                        new SqlParameter("@Amount",charge){Direction= System.Data.ParameterDirection.Output, SqlDbType=System.Data.SqlDbType.Decimal, Scale=2},
                        new SqlParameter("@DayTime",0),
                        new SqlParameter("@DayCharge",0M){Direction= System.Data.ParameterDirection.Output, SqlDbType=System.Data.SqlDbType.Decimal, Scale=2},
                        new SqlParameter("@NightTime",0),
                        new SqlParameter("@NightCharge",0M){Direction= System.Data.ParameterDirection.Output, SqlDbType=System.Data.SqlDbType.Decimal, Scale=2},
                        new SqlParameter("@DayChargeTime",0),
                        new SqlParameter("@NightChargeTime",0)

                    });
                        sqlCom.ExecuteNonQuery();

                        // Only @Amount is taken; Convert.ToDecimal throws InvalidCastException if
                        // the procedure leaves it NULL.
                        charge = Convert.ToDecimal(sqlCom.Parameters[5].Value);
                    }
                }
                else
                {
                    using (var sqlCom = conn.CreateCommand())
                    {
                        sqlCom.CommandText = "Calc_PeriodCharge2";
                        sqlCom.CommandType = System.Data.CommandType.StoredProcedure;
                        var pars = sqlCom.Parameters;
                        // Here @Amount is the last parameter, so the result is read with Count - 1
                        // rather than a fixed index. Adding a parameter after it would change
                        // which value is read.
                        pars.AddRange(new SqlParameter[]
                    {
                        new SqlParameter("@CarType",carType),
                        new SqlParameter("@AreaNo",areaNo),
                        new SqlParameter("@InTime",inDateTime),
                        new SqlParameter("@OutTime",outDateTime),
                        new SqlParameter("@Amount",charge){Direction= System.Data.ParameterDirection.Output, SqlDbType=System.Data.SqlDbType.Decimal, Scale=2},
                    });
                        sqlCom.ExecuteNonQuery();

                        // The direct cast needs the output to come back as a decimal; a NULL
                        // output throws InvalidCastException.
                        charge = (decimal)sqlCom.Parameters[sqlCom.Parameters.Count - 1].Value;
                    }
                }

                conn.Close();
            }

            // Park time is rounded up to whole minutes. For example, 61 minutes 10 seconds gives
            // TotalMinutes of about 61.17 and a ParkTime of 62, while exactly 60 minutes stays 60.
            // The amount is passed through exactly as the procedure returned it.
            return new TempChargeRecord((int)Math.Ceiling(span.TotalMinutes), charge);
        }

        /// <summary>
        /// 计算记帐卡费用
        /// </summary>
        /// <param name="inDateTime">进场时间</param>
        /// <param name="outDateTime">离场时间</param>
        /// <param name="areaNo">区域号</param>
        /// <param name="carType">车类型</param>
        /// <returns>计算后的费用</returns>
        public static TempChargeRecord Compute2(DateTime inDateTime
            , DateTime outDateTime
            , string areaNo
            , int carType)
        {
            // Same input rule as Compute; only the procedure used when the flag is off differs.
            if (string.IsNullOrWhiteSpace(areaNo)) throw new ArgumentNullException("areaNo");

            var span = outDateTime - inDateTime;
            string connectionString = XMLHelp.RoleConnectionString;
            var charge = 0M;
            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();
                if (EnableCheckedNoSerarchChargeTab())// 不计算分费段表
                {
                    using (var sqlCom = conn.CreateCommand())
                    {
                        sqlCom.CommandText = "Calc_ChargeNoSearchTab";
                        sqlCom.CommandType = System.Data.CommandType.StoredProcedure;
                        var pars = sqlCom.Parameters;
                        pars.AddRange(new SqlParameter[]
                    {
                        new SqlParameter("@CarType",carType),
                        new SqlParameter("@AreaNo",areaNo),
                        new SqlParameter("@FirstTime",inDateTime),
                        new SqlParameter("@OutTime",outDateTime),
                        new SqlParameter("@InterDay",false),
                        new SqlParameter("@Amount",charge){Direction= System.Data.ParameterDirection.Output, SqlDbType=System.Data.SqlDbType.Decimal, Scale=2},
                        new SqlParameter("@DayTime",0),
                        new SqlParameter("@DayCharge",0M){Direction= System.Data.ParameterDirection.Output, SqlDbType=System.Data.SqlDbType.Decimal, Scale=2},
                        new SqlParameter("@NightTime",0),
                        new SqlParameter("@NightCharge",0M){Direction= System.Data.ParameterDirection.Output, SqlDbType=System.Data.SqlDbType.Decimal, Scale=2},
                        new SqlParameter("@DayChargeTime",0),
                        new SqlParameter("@NightChargeTime",0)

                    });
                        sqlCom.ExecuteNonQuery();
                        // Index 5 is @Amount here too, matching the parameter order in Compute.
                        charge = Convert.ToDecimal(sqlCom.Parameters[5].Value);
                    }
                }
                else
                {
                    using (var sqlCom = conn.CreateCommand())
                    {
                        // With the flag off, Compute2 prices the stay with Calc_IncrementCharge.
                        // It passes the entry time as @FirstTime, where Calc_PeriodCharge2 takes
                        // @InTime.
                        sqlCom.CommandText = "Calc_IncrementCharge";
                        sqlCom.CommandType = System.Data.CommandType.StoredProcedure;
                        var pars = sqlCom.Parameters;
                        pars.AddRange(new SqlParameter[]
                    {
                        new SqlParameter("@CarType",carType),
                        new SqlParameter("@AreaNo",areaNo),
                        new SqlParameter("@FirstTime",inDateTime),
                        new SqlParameter("@OutTime",outDateTime),
                        new SqlParameter("@Amount",charge){Direction= System.Data.ParameterDirection.Output, SqlDbType=System.Data.SqlDbType.Decimal, Scale=2},

                    });
                        sqlCom.ExecuteNonQuery();

                        // Reads @Amount as the last parameter, as in Compute's period-charge
                        // branch.
                        charge = (decimal)sqlCom.Parameters[sqlCom.Parameters.Count - 1].Value;
                    }
                }
                conn.Close();
            }

            // Rounds park time up to whole minutes, the same way Compute does.
            return new TempChargeRecord((int)Math.Ceiling(span.TotalMinutes), charge);
        }
        /// <summary>
        /// 分段计费
        /// </summary>
        public static TempChargeRecord computeSeg(DateTime inDateTime
           , DateTime outDateTime
           , string areaNo
           , int carType)
        {
            // Same area-number rule as Compute and Compute2.
            if (string.IsNullOrWhiteSpace(areaNo)) throw new ArgumentNullException("areaNo");

            var span = outDateTime - inDateTime;
            string connectionString = XMLHelp.RoleConnectionString;
            var charge = 0M;
            using (var conn = new SqlConnection(connectionString))
            {
                // No Sys_InfoSet flag is read here, so segmented pricing through
                // Calc_PeriodCharge2 is used even when CalcChargeNoSearchTab is on.
                conn.Open();
                //分段计费
                {
                    using (var sqlCom = conn.CreateCommand())
                    {
                        sqlCom.CommandText = "Calc_PeriodCharge2";
                        sqlCom.CommandType = System.Data.CommandType.StoredProcedure;
                        var pars = sqlCom.Parameters;
                        //临时卡计费程序 分段
                        pars.AddRange(new SqlParameter[]
                    {
                        new SqlParameter("@CarType",carType),
                        new SqlParameter("@AreaNo",areaNo),
                        new SqlParameter("@InTime",inDateTime),
                        new SqlParameter("@OutTime",outDateTime),
                        new SqlParameter("@Amount",charge){Direction= System.Data.ParameterDirection.Output, SqlDbType=System.Data.SqlDbType.Decimal, Scale=2},
                    });
                        sqlCom.ExecuteNonQuery();

                        // @Amount is the fifth and last parameter, so Count - 1 selects it.
                        charge = (decimal)sqlCom.Parameters[sqlCom.Parameters.Count - 1].Value;
                    }
                }

                conn.Close();
            }

            // If outDateTime is earlier than inDateTime, the span is negative and Math.Ceiling
            // rounds toward zero. For example, 30.5 minutes early gives a ParkTime of -30.
            return new TempChargeRecord((int)Math.Ceiling(span.TotalMinutes), charge);
        }
    }
}
