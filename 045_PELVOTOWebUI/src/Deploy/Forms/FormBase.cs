/*
 * Base page for pop-up forms shown inside a window component of a parent page. On load it checks
 * an access code and throws a 401 if the check fails. Otherwise it registers a script that sizes,
 * titles and shows that parent window, using the subclass's Width and Height and the page Title.
 * Other helpers register one-time client scripts for closing the owner window, alerting a message
 * and re-running mini.parse. Find and Travel walk the control tree, and SetValidation uses Travel
 * to copy a model's regex rules onto matching text boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.WebUI;
using System.Text;
using System.Collections;
using TordeNia.CardSystem.Function.Utils;
using System.Data;
using TordeNia.CardSystem.Role.Entity;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Role;
using PELVOTO.DeviceDeploy;
using System.Security.Cryptography;
using PELVOTO.DeviceDeploy.Models;

namespace PELVOTO.WebUI.Deploy.Forms
{
    public abstract class FormBase : BasePage
    {
        /// <summary>
        /// Width and Height are written unchanged into the setWidth and setHeight calls of the
        /// script built by RegistPopWindowScript.
        /// </summary>
        protected abstract int Width { get; }
        protected abstract int Height { get; }
        public void PopClose()
        {
            // The "pop_close" key keeps the block from being emitted twice when PopClose is called
            // more than once in a request.
            if (!Page.ClientScript.IsClientScriptBlockRegistered("pop_close"))
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("<script type=\"text/javascript\">");
                // If CloseOwnerWindow already exists when the script runs, it is called at once.
                // Otherwise the call waits until the document is ready and then for a further 10
                // ms timeout.
                builder.Append("if (window.CloseOwnerWindow){\r\n                                    window.CloseOwnerWindow('close');\r\n                                }\r\n                                else{\r\n                                    $(document).ready(function(){window.setTimeout(function(){CloseOwnerWindow('close');},10)})\r\n                                }\r\n                                ");
                builder.Append("</script>");
                this.Page.ClientScript.RegisterClientScriptBlock(base.GetType(), "pop_close", builder.ToString());
            }
        }

        public void MessageBox(string message)
        {
            // Newlines, carriage returns and double quotes are escaped so the text can sit inside
            // the double-quoted alert literal. For example, a text break becomes the two
            // characters \n inside the script.
            message = message.Replace("\n", "\\n").Replace("\r", "\\r").Replace("\"", "\\\"");
            // Once the "messagebox" key is seen as registered, later calls in the same request do
            // nothing, so only the first message is shown.
            if (!Page.ClientScript.IsClientScriptBlockRegistered("messagebox"))
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("<script type=\"text/javascript\">");
                builder.Append("$(function(){");
                // mini.parse runs before the alert, both inside the document-ready callback.
                builder.AppendFormat("mini.parse();alert(\"{0}\");", message);
                builder.Append("})");
                builder.Append("</script>");
                // Registering through ScriptManager also delivers the block on partial postbacks.
                // addScriptTags is false because the script tags were added by hand above.
                ScriptManager.RegisterClientScriptBlock(this, base.GetType(), "messagebox", builder.ToString(), false);
            }
        }

        public void MiniParse()
        {
            string script = "mini.parse();";
            // Here addScriptTags is true, so ScriptManager wraps the bare statement in script tags
            // itself.
            ScriptManager.RegisterClientScriptBlock(this, base.GetType(), "mini-parse", script, true);
        }

        public void MessageBoxResult(string prefix, bool result)
        {
            // Appends the success word when result is true and the failure word when it is false,
            // e.g. prefix "保存" with true gives "保存成功".
            MessageBox(prefix + (result ? "成功" : "失败"));
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises the Load event, so the page's Load handlers run before the access
            // check below.
            base.OnLoad(e);
            // When IsAccess rejects the fixed code string, the HttpException ends the request
            // before any window script is registered.
            if (!IsAccess("11010100"))
            {
                throw new HttpException(401, "没有权限");
            }
            RegistPopWindowScript();
        }

        /// <summary>
        /// Virtual, so a form can replace or skip the parent-window sizing.
        /// </summary>
        protected virtual void RegistPopWindowScript()
        {
            if (!Page.ClientScript.IsClientScriptBlockRegistered("init"))
            {
                StringBuilder builder = new StringBuilder();
                // Doubled braces are literal braces for AppendFormat, and {0}, {1} and {2} receive
                // Width, Height and Title. The parent's component list is reversed, so the first
                // 'window' found is the last one in the original order. Returning false stops
                // $.each after that one window.
                const string format = @"
                    var comps = this.parent.mini.getComponents().reverse();
                    var win=null;
                    $.each(comps, function (i, v) {{
                        if (v.type && v.type == 'window') {{                            
                            v.setWidth({0});
                            v.setHeight({1});
                            v.setTitle('{2}');                            
                            v.show();
                            win=v;                            
                            return false;
                        }}
                    }});
                    ";
                builder.Append("<script type=\"text/javascript\">");
                builder.AppendFormat(format, Width, Height, Title);
                builder.Append("</script>");
                Page.ClientScript.RegisterClientScriptBlock(base.GetType(), "init", builder.ToString());
            }
        }

        // 查找子控件并返回匹配ID的控件
        // 如果找到上层的子控件后（不管其他匹配的子控件），将停止往下遍历
        private IEnumerable<Control> FindHierarchy(Control control, string id)
        {
            // If FindControl finds the id at this level, or the control has no children, the
            // branch yields one element, which may be null. Otherwise every child is searched
            // recursively and the results are flattened. A branch therefore stops descending at
            // its first match, while sibling branches are still searched.
            Control target = null;
            Control result = control.FindControl(id);
            target = result;
            return result != null || !control.HasControls() ? Enumerable.Repeat(target, 1) : control.Controls.Cast<Control>().SelectMany(i => FindHierarchy(i, id));
        }

        //对Find方法重新定义，主要是为了涵盖非容器子控件
        protected IEnumerable<Control> Find(Control control, string id)
        {
            // The lazy sequence is enumerated twice, once by Count and again by the caller through
            // Where, so the tree is walked twice. The nulls yielded by leaves that had no match
            // are filtered out.
            var targets = FindHierarchy(control, id);
            if (targets != null && targets.Count() > 0)
            {
                return targets.Where(i => i != null);
            }
            return null;
        }

        //递归遍历控件
        protected void Travel(Control control, Action<Control> action)
        {
            // Pre-order walk: the action runs on a control before any of its children.
            if (control != null)
                action(control);
            if (control.HasControls())
            {
                foreach (var c in control.Controls)
                {
                    Travel(c as Control, action);
                }
            }
        }

        //通用的添加校验
        protected virtual void SetValidation(ModelBase model)
        {
            // Each rule's Property is compared with control IDs, so a rule applies only where a
            // control's ID equals the property name.
            var regs = model.GetRegExps();
            if (regs != null)
            {
                // Visits every control under the page form. FirstOrDefault takes the first rule
                // when several rules share the same property.
                Travel(Form, c =>
                {
                    var reg = regs.FirstOrDefault(i => i.Property == c.ID);
                    if (reg != null)
                    {
                        // Controls other than TextBox are ignored even when their ID matches a
                        // rule.
                        if (c is TextBox)
                        {
                            var txt = c as TextBox;
                            txt.Attributes.Add("exp", reg.RegExp);
                            txt.Attributes.Add("msg", reg.Message);
                            // The rule is rendered as HTML attributes exp, msg and require, where
                            // the bool becomes "True" or "False".
                            txt.Attributes.Add("require", reg.IsRequired.ToString());
                        }
                    }
                });
            }
        }
    }
}
