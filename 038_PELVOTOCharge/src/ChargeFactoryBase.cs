/*
 * Abstract factory whose subclasses supply the calculate and commit objects used in charging.
 */
namespace PELVOTO.Charge
{
    /// <summary>
    /// 计费工厂的基类
    /// </summary>
    public abstract class ChargeFactoryBase
    {
        public abstract ICalculate CreateCalclate();

        public abstract ICommit CreateCommit();
    }
}
