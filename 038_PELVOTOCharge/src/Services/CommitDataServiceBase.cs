/*
 * Template for recording a finished charge. Log stores the request, result and parameters in
 * fields for the abstract steps and stamps CommitTime. It then runs discounts, deductions,
 * repeat-charge logging when the calculation was repeated, and the IO update inside one
 * transaction.
 */
using System;

namespace  PELVOTO.Charge.Services
{
    /// <summary>
    /// 计费提交数据服务基类
    /// </summary>
    public abstract class CommitDataServiceBase:ICommitDataService
    {
        protected RequestContext Context;
        protected CommitResult CommitResult;
        protected CommitParameters Parameters;

        protected abstract void BeginTrans();
        protected abstract DateTime CommitTime { get; }
        protected abstract void Commit();
        protected abstract void Rollback();

        public abstract void LogDiscounts();
        public abstract void LogDeducted();
        public abstract void LogRepeatCharge();
        public abstract void UpdateIO();

        public void Log(RequestContext context, CommitResult commitResult)
        {
            this.Context = context;
            this.CommitResult = commitResult;
            // The as cast leaves Parameters null when the request carries another Parameters type.
            this.Parameters =  context.Parameters as CommitParameters ;
            CommitResult.CommitTime = this.CommitTime;
            try 
            {
                BeginTrans();
                // 记录优免
                LogDiscounts();
                // 记录抵扣
                LogDeducted();
                // 是否为多线程重复计费
                if (commitResult.CalcResult.IsRepeated)
                {
                    this.LogRepeatCharge();
                }
                
                UpdateIO();
                Commit();
            }
            catch (Exception ex)
            {
                // A failure in any step, including Commit, rolls the transaction back before the
                // exception is rethrown to the caller.
                Rollback();
                throw ex;

            }
        }
    }
}
