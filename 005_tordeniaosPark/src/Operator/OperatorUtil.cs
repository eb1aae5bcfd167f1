/*
 * Copies operator sign-in and shift-change fields from a DataRow into an existing model. Each
 * overload reads a different set of column names. The two methods share one name and are chosen by
 * the model's type: SignInBase or WorkInBase.
 */
using System;
using System.Data;

namespace tordenia.os.Park.Operator
{
    /// <summary>
    /// Operator对象相关的工具类
    /// </summary>
    public class OperatorUtil
    {
        /// <summary>
        /// 通过查询结果集获取登陆、登出基本信息
        /// </summary>
        /// <param name="row">查询结果</param>
        /// <param name="model">签到签退</param>
        public static void GetSignInBase(DataRow row, SignInBase model)
        {
            // Signin_Ls must hold a value, because ToInt64 on DBNull.Value throws. The string
            // columns become empty strings when null.
            model.SeqNo = System.Convert.ToInt64(row["Signin_Ls"]);
            model.TerminalID = System.Convert.ToString(row["Terminal_ID"]);
            model.OperNo = System.Convert.ToString(row["OperNo"]);
            model.OperName = System.Convert.ToString(row["OperName"]);
            model.CardNo = System.Convert.ToString(row["OperCard"]);
        }
        /// <summary>
        /// 通过查询结果集获取登陆、登出基本信息
        /// </summary>
        /// <param name="row">查询结果</param>
        /// <param name="model">签到签退</param>
        public static void GetSignInBase(DataRow row, WorkInBase model)
        {
            // ExchangeWorkID becomes SeqNo, and OperID is stored as text in OperNo.
            model.SeqNo = System.Convert.ToInt64(row["ExchangeWorkID"]);
            model.WorkStationNo = System.Convert.ToString(row["WorkStationNo"]);
            model.ExchangeID = System.Convert.ToString(row["ExchangeID"]);
            model.OperNo = System.Convert.ToString(row["OperID"]);
            model.OperName = System.Convert.ToString(row["OperName"]);
            // CardNo is set only when the column has a value. Otherwise the model keeps whatever
            // CardNo it already held.
            if (DBNull.Value != row["CardNo"])
                model.CardNo = Convert.ToString(row["CardNo"]);
        }
    }
}
