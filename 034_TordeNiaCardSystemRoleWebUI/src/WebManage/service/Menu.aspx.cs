/*
 * Builds the navigation menu for the signed-in operator and writes it as a JavaScript-style array
 * of nodes with id, text, pid and url. Page_Load picks the visible resources, and GedPID walks up
 * the parent links. Both share the list and listuser fields, so list must be loaded before GedPID
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Role.Entity;

namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
    public class Menu : BasePage
    {
        /// <summary>
        /// All resources from the cache; GedPID looks up parents here.
        /// </summary>
        IList<Entity.Pub_Role_Resource> list;
        /// <summary>
        /// Resources the operator may see, filled by Page_Load and GedPID.
        /// </summary>
        IList<Entity.Pub_Role_Resource> listuser;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = BLL.Pub_Role_Resource.Instance().GetListByCache();
            if (list != null)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("[");
                // Role 1 gets every resource without its grants being checked.
                if (this.pageMember.role.AutoID == 1)
                {
                    listuser = list;
                }
                else
                {
                    listuser = new List<Entity.Pub_Role_Resource>();
                    // Any exception during the walk is swallowed, and the menu is built from what
                    // was gathered so far.
                    try
                    {
                        foreach (Entity.Pub_Role_Resource_Relation ent in this.pageMember.role.purview)
                        {
                            GedPID(list.SingleOrDefault(a => a.AutoID == ent.ResourceID));
                        }
                    }
                    catch { }
                }
                // Hidden resources are dropped only after their ancestors were added, so a hidden
                // parent is removed while its children stay with their pid.
                listuser = listuser.Where(a => a.IsShowInMenu).OrderBy(b => b.OrderNum).ToList<Entity.Pub_Role_Resource>();
                int i = 0;
                foreach (Entity.Pub_Role_Resource entity in listuser)
                {
                    // i counts the items written so far, so a comma goes before every item except
                    // the first.
                    if (i > 0)
                    {
                        sb.Append(",");
                    }
                    sb.Append("{id: \""+entity.AutoID.ToString()+"\",   text: \""+entity.FullName+"\", pid: \""+entity.PID.ToString()+"\",url:\""+entity.URL+"\"}");
                    i++;
                }
                sb.Append("]");
                Response.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Adds a resource and then each ancestor by PID until PID is 0. Example: a grant of 5 (PID
        /// 2), where 2 has PID 0, adds 5 then 2. A second grant of 6 under 2 adds only 6, because
        /// the IndexOf check skips 2.
        /// </summary>
        void GedPID(Entity.Pub_Role_Resource entity)
        {
            if (listuser.IndexOf(entity) < 0)
            {
                listuser.Add(entity);
            }
            if (entity.PID != 0)
            {
                GedPID(list.SingleOrDefault(a => a.AutoID == entity.PID));
            }
        }
    
    }
}
