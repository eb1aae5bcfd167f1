/*
 * Exposes the running assembly's version and the last-write time of its file, formatted as
 * yyyy-MM-dd HH:mm, for the page to render.
 */
using System;
using System.Reflection;
using System.IO;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI
{
    public partial class Version : BasePage
    {
        public string Ver { get; set; }
        public string Date { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            Ver = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            string f = Assembly.GetExecutingAssembly().Location;
            // Date stays null when the location is empty or the file does not exist, for example
            // for an assembly loaded from bytes.
            if (File.Exists(f))
            {
                FileInfo fi = new FileInfo(f);
                Date = fi.LastWriteTime.ToString("yyyy-MM-dd HH:mm");
            }
        }
    }
}
