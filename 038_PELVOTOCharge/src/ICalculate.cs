/*
 * Declares a single calculation that turns parameters into a CalcResult.
 */
namespace PELVOTO.Charge
{
    public interface ICalculate
    {
        CalcResult Calculate(Parameters args);
    }
}
