/*
 * Two plain property bags with public parameterless constructors: one carries cno, usr and psw,
 * the other carries cno and tn.
 */
namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELLoginParm
    {
        public DORVIRELLoginParm() { }
        public string cno { get; set; }
        public string usr { get; set; }
        public string psw { get; set; }
    }

    public class DORVIRELLoginoutParm
    {
        public DORVIRELLoginoutParm() { }
        public string cno { get; set; }
        public string tn { get; set; }
    }
}
