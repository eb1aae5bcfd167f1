/*
 * Lists four request sources, numbered one to four.
 */
namespace PELVOTO.Charge
{
    public enum SourceType
    {
        Controller = 1,
        Center = 2,
        ATM = 3,
        Mobile = 4
    }
}
