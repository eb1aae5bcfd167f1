/*
 * Handles payment confirmation. It recalculates the charge from the confirmation parameters,
 * checks that the result matches the times and amounts in the request, and only then logs it. As
 * in CalculateBase, every failure is reported through Status and StatusDescription on the returned
 * CommitResult.
 */
using System;

namespace PELVOTO.Charge
{
    /// <summary>
    /// 用户确认付款之后的处理
    /// </summary>
    public abstract class CommitBase : ICommit
    {
        /// <summary>
        /// 请求上下文
        /// </summary>
        protected RequestContext Context;

        /// <summary>
        /// 确认请求的参数
        /// </summary>
        protected CommitParameters Parameters;

        /// <summary>
        /// 用户确认付款时重新校验计费结果
        /// </summary>
        protected abstract CalcResult Calculate(Parameters args);

        /// <summary>
        /// 记录
        /// </summary>
        /// <param name="result"></param>
        protected abstract void Log(CommitResult result);

        /// <summary>
        /// 入口
        /// </summary>
        /// <param name="args">确认请求参数</param>
        public virtual CommitResult Commit(CommitParameters args)
        {
            this.Context = new RequestContext();
            this.Context.Parameters = args;
            // The same args serve as the context's parameters and as the typed copy that Valid
            // compares against.
            this.Parameters = args;

            CommitResult result = new CommitResult();
            try
            {
                // Set before anything can fail, so failed results also carry a commit time.
                result.CommitTime = DateTime.Now;
                CalcResult calcResult = this.Calculate(Context.Parameters);
                // Integer division groups codes by hundreds: 200 passes, while 500 gives 5 and 0
                // gives 0, and both are rethrown with the calculation's status.
                if (calcResult.Status / 100 != 2)
                    throw new ResultException(calcResult.Status, calcResult.StatusDescription);

                // This is assigned before validation, so a mismatch still returns the recalculated
                // result.
                result.CalcResult = calcResult;
                // The base Valid throws a plain Exception instead of returning false, so its
                // mismatches come out as 500 with the message; 511 comes only from an override
                // that returns false.
                if (!this.Valid(result.CalcResult))
                    throw new ResultException(511, "计算结果与请求不符");

                // Logging happens only after recalculation and validation both succeed.
                this.Log(result);
                result.Status = 200;
                result.StatusDescription = "确认付款正常返回";
            }
            catch (ResultException ex)
            {
                result.Status = ex.Status;
                result.StatusDescription = ex.Description;
            }
            catch (Exception ex)
            {
                result.StatusDescription = ex.Message;
                result.Status = 500;
            }

            return result;
        }

        /// <summary>
        /// 校验计费请求和确认请求是否一致
        /// </summary>
        protected virtual bool Valid(CalcResult result)
        {
            // Times are compared after RemoveSecond, so 10:00:05 and 10:00:59 count as equal.
            if (result.OriginInTime.RemoveSecond() != Parameters.OriginInTime.RemoveSecond()) throw new Exception("入场时间不一致");
            if (result.CalcBeginTime.RemoveSecond() != Parameters.CalcBeginTime.RemoveSecond()) throw new Exception("计费开始时间不一致");
            if (result.CalcEndTime.RemoveSecond() != Parameters.CalcEndTime.RemoveSecond()) throw new Exception("计费时间不一致");
            // Decimal amounts must match exactly; TotalAmount and DiscountTimeSpan are not
            // compared.
            if (result.Amount != Parameters.Amount) throw new Exception("折前金额不一致");
            if (result.DiscountAmount != Parameters.DiscountAmount)
                throw new Exception("折扣金额不一致");

            return true;
        }
    }
}
