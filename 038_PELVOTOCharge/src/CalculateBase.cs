/*
 * Runs one charge calculation as a fixed pipeline: subclasses supply the steps, and Calculate runs
 * them in order, sharing state through the Context and CalcResult fields that each call replaces.
 * Failures inside the steps come back as a status code and description on the returned result
 * instead of an exception.
 */
using System;
using PELVOTO.Charge.PeriodComputer;

namespace PELVOTO.Charge
{
    /// <summary>
    /// 计费
    /// </summary>
    public abstract class CalculateBase : ICalculate
    {
        /// <summary>
        /// 请求上下文
        /// </summary>
        public RequestContext Context;

        /// <summary>
        /// 计费结果
        /// </summary>
        protected CalcResult CalcResult;

        /// <summary>
        /// 计算器
        /// </summary>
        protected ComputerBase Computer;

        /// <summary>
        /// 构建IO上下文
        /// </summary>
        /// <remarks>通过查找器寻找出场内车的IO上下文</remarks>
        protected abstract IOContext CreateIOContext();

        /// <summary>
        /// 计算计费开始时间
        /// </summary>
        protected abstract void ProcessBeginTime();

        /// <summary>
        /// 构建计算器
        /// </summary>
        protected abstract ComputerBase BuildComputer();

        /// <summary>
        /// 计算
        /// </summary>
        protected abstract void Compute();

        /// <summary>
        /// 打折
        /// </summary>
        protected abstract void Discount();

        /// <summary>
        /// 计费后处理
        /// </summary>
        protected abstract void PostProcess();

        /// <summary>
        /// 计费总入口
        /// </summary>
        /// <param name="args"></param>
        public virtual CalcResult Calculate(Parameters args)
        {
            // A fresh context and result are made on each call, so the instance keeps only its
            // latest calculation, and Context stays readable after the call returns.
            Context = new RequestContext();
            Context.Parameters = args;
            CalcResult result = new CalcResult();
            this.CalcResult = result;
            result.Status = 0;
            // args is read before the try, so a null args throws to the caller rather than
            // producing a 500 result. The end time is trimmed with RemoveSecond, which matches the
            // minute-level comparison in CommitBase.Valid.
            result.CalcEndTime = args.CalcEndTime.RemoveSecond();

            try
            {
                IOContext ioContext = CreateIOContext();
                // Not finding the vehicle is reported as 500 by the general catch.
                if (ioContext == null)                
                    throw new Exception("找不到场内车");
                
                Context.IOContext = ioContext;

                // The steps run strictly in this order, all after Context.IOContext is set, and an
                // exception in any of them skips the rest.
                Computer = BuildComputer();

                ProcessBeginTime();

                Compute();

                Discount();

                PostProcess();

                // 200 is set only once every step has returned.
                result.Status = 200;
                result.StatusDescription = "计费正常返回";

                if (this.Computer is IDisposable) (this.Computer as IDisposable).Dispose();
            }
            catch (ResultException ex)
            {
                // A ResultException keeps its own status and description, for example the 511
                // raised in CommitBase.
                result.Status = ex.Status;
                result.StatusDescription = ex.Description;
            }
            catch (Exception ex)            
            {
                // Any other exception becomes a 500 carrying its message.
                result.Status = 500;
                result.StatusDescription = ex.Message;
            }

            return result;
        }
    }
}
