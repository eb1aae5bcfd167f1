/*
 * Stores and reads short-lived dynamic QR code records in the Pub_DynamicQRCode table through
 * Dapper. Every method opens its own connection from Common.GetConnection and disposes it before
 * returning, so no state is shared between calls. Rows are keyed by DynamicCode and can also be
 * found by NumNo. Each carries an EffectiveDateTime that DeleteExpried compares with the current
 * time to purge stale codes.
 */
using System;
using MELTERIA.Entity;
using System.Data;
using System.Linq;

using System.Data.SqlClient;

using TordeNia.CardSystem.Function;
using Dapper;
using MELTERIA.Interface;
namespace MELTERIA.DAL
{
    /// <summary>
    /// 动态二维码
    /// </summary>
    public class Pub_DynamicQRCode : IPub_DynamicQRCode
    {
        #region  BasicMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(MELTERIA.Entity.Pub_DynamicQRCode model)
        {
            // Dapper binds each @name to the model property of the same name, so the entity's
            // property names must match these parameters.
            string sql = @"  insert into Pub_DynamicQRCode
                            (DynamicCode,QRCode,NumNo,CardId,CreateDateTime,EffectiveDateTime)
                                values 
                            (@DynamicCode,@QRCode,@NumNo,@CardId,@CreateDateTime,@EffectiveDateTime)";
            using (IDbConnection conn = Common.GetConnection())
            {
                int count = conn.Execute(sql, model);
                return count > 0;
            }
        }



        /// <summary>
        /// 验证二维码代码是否存在
        /// </summary>  
        public bool IsExists(int dynamicQRCode)
        {
            string sql = @"select top 1 DynamicCode from Pub_DynamicQRCode where DynamicCode=@DynamicCode ";
            using (IDbConnection conn = Common.GetConnection())
            {
                // ExecuteScalar<int> yields 0 when no row matches, so the check below treats a
                // missing row and a stored code of 0 or less alike as absent.
                int dynamicCode = conn.ExecuteScalar<int>(sql, new { DynamicCode = dynamicQRCode });
                return dynamicCode > 0;
            }
        }



        /// <summary>
        /// 删除过期二维码
        /// </summary>  
        public bool DeleteExpried()
        {
            string sql = @"delete Pub_DynamicQRCode where EffectiveDateTime<@Now ";
            using (IDbConnection conn = Common.GetConnection())
            {
                // DateTime.Now is the local clock of the machine running this code, not the
                // database server's; a row whose EffectiveDateTime equals that instant is kept.
                int count = conn.Execute(sql, new { Now = DateTime.Now });
                // False here means nothing had expired, not that the delete failed.
                return count > 0;
            }
        }



        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int dynamicCode)
        {
            string sql = @"delete Pub_DynamicQRCode where DynamicCode=@DynamicCode ";
            using (IDbConnection conn = Common.GetConnection())
            {
                int count = conn.Execute(sql, new { DynamicCode = dynamicCode });
                return count > 0;
            }
        }

        
        /// <summary>
        /// 得到一个对象实体
        /// </summary>		
        public MELTERIA.Entity.Pub_DynamicQRCode GetModel(int dynamicQRCode)
        {
            string sql = @"select top 1 DynamicCode
                                        ,QRCode
                                        ,NumNo
                                        ,CardId
                                        ,CreateDateTime
                                        ,EffectiveDateTime 
                            from Pub_DynamicQRCode 
                            where DynamicCode=@DynamicCode ";
            using (IDbConnection conn = Common.GetConnection())
            {
                // FirstOrDefault returns null when the code is absent, so callers must check
                // before use.
                var model = conn.Query<MELTERIA.Entity.Pub_DynamicQRCode>(sql, new { DynamicCode = dynamicQRCode }).FirstOrDefault();
                return model;
            }
        }


        /// <summary>
        /// 根据编号获取实体
        /// </summary>
        public MELTERIA.Entity.Pub_DynamicQRCode GetModelByNumNo(string numNo)
        {
            string sql = @"select top 1 DynamicCode
                                        ,QRCode
                                        ,NumNo
                                        ,CardId
                                        ,CreateDateTime
                                        ,EffectiveDateTime 
                            from Pub_DynamicQRCode 
                            where NumNo=@NumNo ";
            using (IDbConnection conn = Common.GetConnection())
            {
                // With no ORDER BY, if several rows share a NumNo, top 1 returns whichever row the
                // server reads first.
                var model = conn.Query<MELTERIA.Entity.Pub_DynamicQRCode>(sql, new { NumNo = numNo }).FirstOrDefault();
                return model;
            }
        }

        #endregion  BasicMethod

    }
}
