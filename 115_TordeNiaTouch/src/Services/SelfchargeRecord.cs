/*
 * Stores a self-charge record so that a charge can be recovered later. It passes the whole model
 * to the data context's Insert and reports success as a flag.
 */
using TordeNia.Common.Data;
using TordeNia.CardSystem.Function;
using System.Data;
using TordeNia.Touch.Models;
namespace TordeNia.Touch.Services
{
    public class SelfchargeRecord : DataService
    {
        #region 构造函数

        public SelfchargeRecord(string conn, DbType type)
            : base(conn, type)
        {
           
        }
        #endregion
        #region  插入记录==用于找回收费
        /// <summary>
        /// 插入记录==用于找回收费
        /// </summary>
        /// <param name="SelfRecord"></param>
        /// <returns></returns>
        public override bool insertPark_Record(Park_SelfchargeRecord  SelfRecord)
        {
            var result = false;
            try
            {

                using (var context = CreateDbContext())
                {
                    // Insert maps the model itself, so which columns are written depends on the
                    // Park_SelfchargeRecord type and the context, not on SQL written here.
                    result = context.Insert(SelfRecord);
                }
                return result;
            }
            catch
            {
                // Any exception while creating the context or inserting is turned into false.
                return false;
            }
        }
        #endregion
    }
}
