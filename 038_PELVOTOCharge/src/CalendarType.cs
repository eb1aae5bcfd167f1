/*
 * Lists three calendar day kinds, numbered from one upward.
 */
namespace PELVOTO.Charge
{
    public enum CalendarType
    {
        Normal = 1,
        Weekend = 2,
        Holiday = 3
    }
}
