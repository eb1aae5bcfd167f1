/*
 * Plain holder pairing a string ID with a string time, with no serialization attributes and no
 * logic.
 */
namespace tordenia.os.Custom.PELVODEX.Upload
{
    public class PELVODEXHealthInfo
    {
        private string id;
        public string ID
        {
            get { return this.id; }
            set { this.id = value; }
        }

        private string time;
        public string Time
        {
            get { return this.time; }
            set { this.time = value; }
        }
    }
}
