/*
 * Serves HTML fragments for a menu-style page. On each non-postback request, Page_Load loads the
 * full resource list, reads a method name from the "method" request value and calls that public
 * method through reflection. Each method picks a subset of resources, by parent id, module flag,
 * toolbar flag or PIDS path. Unless the role's AutoID is 1, it keeps only resources the current
 * role's purview references. It then keeps those marked IsShowInMenu, orders them by OrderNum and
 * writes the markup straight to the response. The markup wires clicks to client functions such as
 * RunPage, RunModule and RunFun.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using TordeNia.CardSystem.Role.Entity;
using System.Text;

namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
    public class LoadIcon : BasePage
    {
        /// <summary>
        /// Holds every resource and is filled in Page_Load before the requested method runs; all
        /// the methods read from it, and LoadFunctionIcon may replace it.
        /// </summary>
        private IList<Pub_Role_Resource> listall;
        /// <summary>
        /// Scratch lists shared by LoadIndexLeft and LoadModuleLeft: list holds the candidate
        /// resources, listuser those left after the purview and menu filters.
        /// </summary>
        private IList<Pub_Role_Resource> list;
        private IList<Pub_Role_Resource> listuser;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                listall = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetListByCache();
                string Method = Request["method"];
                Type t = typeof(LoadIcon);
                // Only public instance methods declared on LoadIcon itself and taking no
                // parameters can be found; an unknown name yields null, while a missing name makes
                // GetMethod throw.
                System.Reflection.MethodInfo action = t.GetMethod(Method, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
 
                // This check sits outside the try, so an unmatched name surfaces as an exception
                // from the page rather than as an empty response.
                if (action == null) throw new Exception("method is null");

                try
                {
                    // Exceptions from the invoked method arrive wrapped by reflection and are
                    // discarded here; because each method writes once at its end, a method that
                    // fails partway usually writes nothing.
                    action.Invoke(this, null);
                }
                catch (Exception e1)
                {
                }
                finally
                {

                }
            }
        }
        /// <summary>
        /// 系统资源
        /// </summary>
        public void LoadIndexLeft()
        {
         
            StringBuilder strHTML = new StringBuilder();
            // Takes the direct, non-module children of the single resource whose Code is
            // "10000000". If no resource has that code, moduleEntity is null, the filter throws,
            // Page_Load discards the error and nothing is written.
            Pub_Role_Resource moduleEntity = listall.SingleOrDefault(a => a.Code == "10000000");
            list = listall.Where(a => a.PID == moduleEntity.AutoID).Where(a => a.IsModule == false).ToList();
            if (list != null)
            {
                // A role whose AutoID is 1 sees every candidate; any other role sees only the
                // candidates its purview entries reference.
                if(pageMember.role.AutoID==1)
                {
                    listuser = list;
                }
                else
                {
                    listuser = new List<Pub_Role_Resource>();
                    try
                    {
                        // Each purview entry is matched by ResourceID and entries matching nothing
                        // are skipped. An entry repeated in purview adds its resource twice. If
                        // SingleOrDefault throws because two candidates share an AutoID, the catch
                        // ends the loop and keeps what was added so far.
                        foreach (Pub_Role_Resource_Relation entity in pageMember.role.purview)
                        {
                            Pub_Role_Resource item = list.SingleOrDefault(a => a.AutoID == entity.ResourceID);
                            if (item != null && item.AutoID > 0)
                                listuser.Add(item);
                        }
                    }
                    catch { 
                    
                    }
                }
                // Sorting after the purview pass means purview order has no effect on display
                // order.
                listuser = listuser.Where(a => a.IsShowInMenu).OrderBy(b => b.OrderNum).ToList();
                int i = 0;
                foreach (Pub_Role_Resource entity in listuser)
                {
                    // Falls back to a placeholder image by assigning it onto the resource object
                    // itself.
                    if(string.IsNullOrWhiteSpace(entity.Icon32))
                    {
                        entity.Icon32 = "/images/nopic35.35.png";
                    }
                    string action = GetAction(entity, i);

                    string oncontextmenu="";
                    if(pageMember.role.AutoID==1)
                    {
                        // Only role 1 gets a mousedown hook passing the resource id and T of the
                        // name to onLeft.
                        oncontextmenu = "onmousedown=\"onLeft(" + entity.AutoID.ToString() + ",'" + T(entity.FullName) + "');\"";
                    }
                    // The counter i gives each block the unique ids leftlist{i} and leftinfo{i},
                    // matching the index GetAction passes to SetLeftInfoClasss.
                    strHTML.Append(string.Format("<div    id=\"leftlist" + i.ToString() + "\" " + oncontextmenu + " class=\"leftinfo\"><center><a class=\"mini-button mini-button-iconTop mini-button-plain\" href=\"javascript:void(0)\" onclick=\"{0}\"><span class=\"mini-button-text \"  id=\"leftinfo" + i.ToString() + "\"><img src=\"{1}\" border=\"0\" /><div>{2}</div></span></a></center></div>", action, entity.Icon32, T(entity.FullName)));
                    i++;
                }
                if(i>0)
                {
                    // When at least one item was written, the response ends with a pipe and the
                    // first item's AutoID, e.g. ...</div>|42; with no items the response is empty.
                    strHTML.Append(string.Format("|{0}", listuser[0].AutoID));
                }
                
            }
            Response.Write(strHTML.ToString());
        }

        /// <summary>
        /// Builds the onclick script for a left-side item. With no URL it calls RunFun and then
        /// SetLeftInfoClasss, so AutoID 5 at index 2 gives RunFun(5);SetLeftInfoClasss(2);. With a
        /// URL it opens the page through RunPage with the name, URL, width and height.
        /// </summary>
        private string GetAction(Pub_Role_Resource entity,int i)
        {
            string action = string.Format("RunFun({0});SetLeftInfoClasss(" + i.ToString() + ");", entity.AutoID);
            if (!string.IsNullOrWhiteSpace(entity.URL))
            {
                action = string.Format("RunPage('{0}','{1}',{2},{3});", T(entity.FullName), entity.URL, entity.OpenWidth, entity.OpenHeight);
            }
            return action;
        }
        public void LoadToolBar()
        {
            // Wrapping PIDS in commas makes the match whole-token: PIDS 1,163,20 becomes
            // ,1,163,20, and is excluded, while 1,1630 becomes ,1,1630, and is kept.
            WriteToolBar(listall.Where(a => a.IsToolBar == true && ("," + a.PIDS + ",").IndexOf(",163,") < 0).ToList());
        }
        public void LoadToolBarModule()
        {
            // A missing ID converts to 0.
            int AutoID = Convert.ToInt32(Request["ID"]);
            // Keeps the same toolbar set as LoadToolBar, plus toolbar resources containing 163
            // whose PIDS also hold the requested ID as a whole token; for ID 7, PIDS 163,7 is
            // kept.
            WriteToolBar(listall.Where(a => a.IsToolBar == true && (("," + a.PIDS + ",").IndexOf(",163,") < 0 || ("," + a.PIDS + ",").IndexOf(string.Format(",{0},", AutoID)) > -1)).ToList());
        }

        /// <summary>
        /// Renders toolbar buttons with the same role 1 bypass, purview filter and menu ordering as
        /// the other methods, using Icon16 drawn at 16 pixels and RunPage on click.
        /// </summary>
        private void WriteToolBar(IList<Pub_Role_Resource> tempList)
        {
            StringBuilder strHTML = new StringBuilder();
            if (tempList != null)
            {
                IList<Pub_Role_Resource> list;
                if(pageMember.role.AutoID==1)
                {
                    list = tempList;
                }
                else
                {
                    list = new List<Pub_Role_Resource>();
                    try
                    {
                        foreach (Pub_Role_Resource_Relation entity in pageMember.role.purview)
                        {
                            Pub_Role_Resource item = tempList.SingleOrDefault(a => a.AutoID == entity.ResourceID);
                            if (item != null && item.AutoID > 0)
                                list.Add(item);
                        }
                    }              
                    catch {
                    
                    }
                }
                list = list.Where(a => a.IsShowInMenu).OrderBy(b => b.OrderNum).ToList();
                int i = 0;
                foreach (Pub_Role_Resource entity in list)
                {
                    if (string.IsNullOrWhiteSpace(entity.Icon16))
                    {
                        entity.Icon16 = "/images/nopictop.png";
                    }
                    string oncontextmenu = "";
                    if (pageMember.role.AutoID == 1)
                    {
                        // Role 1 gets an onRight mousedown hook, the same one used by non-module
                        // function icons.
                        oncontextmenu="onmousedown=\"onRight(" + entity.AutoID.ToString() + ",'" + T(entity.FullName) + "');\"";
                    }
                    strHTML.Append(string.Format("<a  " + oncontextmenu + "  id=\"toolbar" + i.ToString() + "\"  class=\"mini-button mini-button-iconTop mini-button-plain\" href=\"javascript:void(0)\" onclick=\"RunPage('{1}','{2}',{3},{4});\"><span class=\"mini-button-text \"><img src=\"{0}\" border=\"0\" width=\"16px\" height=\"16px\"/><div>{1}</div></span></a>", entity.Icon16, T(entity.FullName), entity.URL, entity.OpenWidth, entity.OpenHeight));
                    i++;
                }
            }
            Response.Write(strHTML.ToString());
        }
        /// <summary>
        /// 中间功能图标
        /// </summary>
        public void LoadFunctionIcon()
        {
            StringBuilder strHTML = new StringBuilder();
            // A missing AutoID request value makes ToString throw; Page_Load swallows the error,
            // leaving an empty response.
            int AutoID = Convert.ToInt32(Request["AutoID"].ToString());
            if (AutoID == 256)
            {
                // For AutoID 256 only, listall is replaced with the result of GetList instead of
                // GetListByCache before the children are selected.
                listall = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetList();
            }
            IList<Pub_Role_Resource> tempList = listall.Where(a => a.PID == AutoID).ToList();
            if (tempList != null)
            {
                IList<Pub_Role_Resource> list;
                if (pageMember.role.AutoID == 1)
                {
                    list = tempList;
                }
                else
                {
                    list = new List<Pub_Role_Resource>();
                    try
                    {
                        foreach (Pub_Role_Resource_Relation entity in pageMember.role.purview)
                        {
                            Pub_Role_Resource item = tempList.SingleOrDefault(a => a.AutoID == entity.ResourceID);
                            if (item != null && item.AutoID > 0)
                                list.Add(item);
                        }
                    
                    }
                    catch {
                    
                    }
                }
                list = list.Where(a => a.IsShowInMenu).OrderBy(b => b.OrderNum).ToList();
                int i = 0;
                foreach (Pub_Role_Resource entity in list)
                {
                    if (string.IsNullOrWhiteSpace(entity.Icon48))
                    {
                        entity.Icon48 = "/images/nopic60.60.png";
                    }
                    // Module entries open through RunModule with the resource id and carry no
                    // right-click hook; other entries open their URL through RunPage and get a
                    // centerdl{AutoID} container id.
                    if (entity.IsModule)
                    {
                        strHTML.Append(string.Format("<dl class=\"centerdl\"><div ><center><a class=\"mini-button mini-button-iconTop mini-button-plain\" href=\"javascript:void(0)\" onclick=\"RunModule('{0}','{1}',{2},{3});\"><span class=\"mini-button-text \"><img src=\"{4}\" border=\"0\" /><div>{5}</div></span></a></center></div></dl>", T(entity.FullName), entity.AutoID, entity.OpenWidth, entity.OpenHeight, entity.Icon48, T(entity.FullName)));
                    }
                    else
                    {
                        string oncontextmenu = "";
                        if (pageMember.role.AutoID == 1)
                        {
                            oncontextmenu="onmousedown=\"onRight(" + entity.AutoID.ToString() + ",'" + T(entity.FullName) + "');\"";
                        }
                        strHTML.Append(string.Format("<dl class=\"centerdl\" id=\"centerdl" + entity.AutoID.ToString() + "\"><div ><center><a " + oncontextmenu + "  id=\"info" + i.ToString() + "\" class=\"mini-button mini-button-iconTop mini-button-plain\" href=\"javascript:void(0)\" onclick=\"RunPage('{0}','{1}',{2},{3});\"><span class=\"mini-button-text \"><img src=\"{4}\" border=\"0\" /></span></a><div>{5}</div></center></div></dl>", T(entity.FullName), entity.URL, entity.OpenWidth, entity.OpenHeight, entity.Icon48, T(entity.FullName)));
                    }
                    i++;
                }
            }
            Response.Write(strHTML.ToString());
        }
        /// <summary>
        /// 加载模块
        /// </summary>
        public void LoadModule()
        {
            StringBuilder strHTML = new StringBuilder();
            // Takes every module resource regardless of parent, then applies the same role and
            // purview filtering.
            IList<Pub_Role_Resource> tempList = listall.Where(a => a.IsModule == true).ToList();
            if (tempList != null)
            {
                IList<Pub_Role_Resource> list;
                if (pageMember.role.AutoID == 1)
                {
                    list = tempList;
                }
                else
                {
                    list = new List<Pub_Role_Resource>();
                    try
                    {
                        foreach (Pub_Role_Resource_Relation entity in pageMember.role.purview)
                        {
                            Pub_Role_Resource item = tempList.SingleOrDefault(a => a.AutoID == entity.ResourceID);
                            if (item != null && item.AutoID > 0)
                                list.Add(item);
                        }
                    }
                    catch {
                    
                    }
                }
                list = list.Where(a => a.IsShowInMenu).OrderBy(b => b.OrderNum).ToList();
                int i = 0;
                foreach (Pub_Role_Resource entity in list)
                {
                    if (string.IsNullOrWhiteSpace(entity.Icon48))
                    {
                        entity.Icon48 = "/images/nopic60.60.png";
                    }
                    // Each module renders as a hoverable block whose class swaps between
                    // d_overModul and d_outModul; clicking it calls RunModule with the name, id
                    // and size.
                    strHTML.Append(string.Format("<dl class=\"centerdl\"><div  onmouseout=\"this.className='d_outModul'\"  onmouseover=\"this.className='d_overModul'\"  onclick=\"RunModule('{0}',{1},{2},{3});\"><center><div class=\"ModuleICON\"><div >", T(entity.FullName), entity.AutoID, entity.OpenWidth, entity.OpenHeight));
                    strHTML.Append(string.Format("<img src=\"{0}\"/>", entity.Icon48));
                    strHTML.Append("</div><div class=\"ModuleText\">" + T(entity.FullName) + "</div></div></center></div></dl>");
                    i++;
                }
            }
            Response.Write(strHTML.ToString());
        }

        public void LoadModuleLeft()
        {

            StringBuilder strHTML = new StringBuilder();
            int AutoID = Convert.ToInt32(Request["AutoID"].ToString());
            // Candidates are the direct children of the requested AutoID plus every resource
            // flagged IsCommon, whatever its parent.
            list = listall.Where(a => a.PID == AutoID||a.IsCommon==true).ToList();
            if (list != null)
            {
                if(pageMember.role.AutoID==1)
                {
                    listuser = list;
                }
                else
                {
                    listuser = new List<Pub_Role_Resource>();
                    try
                    {
                        foreach (Pub_Role_Resource_Relation entity in pageMember.role.purview)
                        {
                            Pub_Role_Resource item = list.SingleOrDefault(a => a.AutoID == entity.ResourceID);
                            if (item != null && item.AutoID > 0)
                                listuser.Add(item);
                        }
                    }
                    catch {
                    
                    }
                }
                listuser = listuser.Where(a => a.IsShowInMenu).OrderBy(b => b.OrderNum).ToList();
                // When LoginModuleEntity.HasAll is set, all IsCommon entries are dropped
                // afterwards, including ones that are also children of the requested id.
                if (LoginModuleEntity.HasAll)
                {
                    listuser = listuser.Where(a => a.IsCommon == false).ToList();
                }
                int i = 0;
                foreach (Pub_Role_Resource entity in listuser)
                {
                    if (string.IsNullOrWhiteSpace(entity.Icon32))
                    {
                        entity.Icon32 = "/images/nopic35.35.png";
                    }
                    string action = GetAction(entity, i);
                    string oncontextmenu="";
                    if (pageMember.role.AutoID == 1)
                    {
                        oncontextmenu = "onmousedown=\"onLeft(" + entity.AutoID.ToString() + ",'" + T(entity.FullName) + "');\"";
                    }
                    strHTML.Append(string.Format("<div    id=\"leftlist" + i.ToString() + "\" "+ oncontextmenu + "   class=\"leftinfo\"><center><a class=\"mini-button mini-button-iconTop mini-button-plain\" href=\"javascript:void(0)\" onclick=\"{0}\"><span class=\"mini-button-text  \"  id=\"leftinfo" + i.ToString() + "\" ><img src=\"{1}\" border=\"0\" /><div>{2}</div></span></a></center></div>", action, entity.Icon32, T(entity.FullName)));
                    i++;
                }
                if(i>0)
                {
                    // Ends with the same trailing pipe and first AutoID as LoadIndexLeft, taken
                    // after the IsCommon removal.
                    strHTML.Append(string.Format("|{0}", listuser[0].AutoID));
                }
                
            }
            Response.Write(strHTML.ToString());
        }
    }
}
