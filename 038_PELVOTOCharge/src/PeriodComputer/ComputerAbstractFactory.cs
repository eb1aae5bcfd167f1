namespace PELVOTO.Charge.PeriodComputer
{
    /// <summary>
    /// Supplies both the ordinary fee computer and the one used when the same stay is charged
    /// again.
    /// </summary>
    public abstract class ComputerAbstractFactory
    {
        /// <summary>
        /// 创建一个费用计算器实例
        /// </summary>
        /// <returns></returns>
        public abstract ComputerBase CreateComputer();

        /// <summary>
        /// 创建一个重复计费专用计算器实例
        /// </summary>
        /// <returns></returns>
        public abstract ComputerBase CreateRepeatComputer();
    }
}
