/*
 * Implements ITranslate by handing every T lookup to a ReportTranslate instance that each
 * LangTranslate creates once in its constructor.
 */
using TordeNia.Common.Localization;

namespace PELVOTO.WebUI.Base
{
    public class LangTranslate : ITranslate
    {
        private ITranslate inner;

        public LangTranslate()
        {
            inner = new ReportTranslate();
        }

        public string T(string text)
        {
            return inner.T(text);
        }
    }
}
