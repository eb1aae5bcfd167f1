/*
 * Selects how dates are written: default formatting or ISO 8601.
 */
namespace TordeNia.CardSystem.Report.Result
{
    public enum DateFormat
    {
        Default,

        ISO8601
    }
}
