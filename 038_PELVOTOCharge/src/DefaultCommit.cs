/*
 * The default confirmation. It uses the injected calculator for the recalculation step and the
 * injected commit data service for logging, and it disposes both when it is disposed.
 */
using System;

namespace PELVOTO.Charge
{
    /// <summary>
    /// 确认付款默认实现
    /// </summary>
    /// <remarks>
    /// 将计费请求和确认请求的参数重新组织起来，计算出与确认请求的相同的计费结果
    /// </remarks>
    public class DefaultCommit : CommitBase, IDisposable
    {
        private Services.ICommitDataService _commitDataService;
        private ICalculate _calc;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="calc"></param>
        /// <param name="commitService"></param>
        public DefaultCommit(ICalculate calc, Services.ICommitDataService commitService)
        {
            this._calc = calc;
            this._commitDataService = commitService;
        }

        /// <summary>
        /// 确认付款进行计算
        /// </summary>
        /// <param name="args">参数</param>
        /// <returns>返回确认付款计算结果</returns>
        /// <remarks>
        /// 不更新数据，只验证计算
        /// </remarks>
        protected override CalcResult Calculate(Parameters args)
        {
            // Only CalculateBase exposes the Context read below; any other calculator throws,
            // which Commit reports as 500.
            if (!(_calc is CalculateBase))
                throw new Exception("暂只支持CalculateBase");

            CalcResult result = _calc.Calculate(args);
            // This copies the vehicle's IO context found during recalculation, so that Log hands
            // it to the data service.
            this.Context.IOContext = (_calc as CalculateBase).Context.IOContext;
            return result;
        }

        /// <summary>
        /// 记录
        /// </summary>
        /// <param name="result"></param>
        protected override void Log(CommitResult result)
        {
            _commitDataService.Log(this.Context, result);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // The injected calculator and service are disposed along with this object whenever
            // they implement IDisposable.
            if (_calc is IDisposable)
                (_calc as IDisposable).Dispose();

            if (_commitDataService is IDisposable)
                (_commitDataService as IDisposable).Dispose();
        }
    }


}
