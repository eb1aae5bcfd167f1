using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Tests.Shared
{
    /// <summary>
    /// The page and handler classes a site's assembly builds from the sources under src, each with the path it is served under
    /// (relative to the site folder), as ../shared/runs/pages.sh lists them: a class in X.aspx.cs / X.ashx.cs / X.asmx.cs is
    /// X.aspx / .ashx / .asmx; a page or handler class from a plainly named file (Service.cs) is served by the markup that names
    /// it, else under its folder and class name, .aspx on a page base and .ashx on a handler base. Abstract classes, bases of
    /// other classes, master pages, the application class, classes Web.config maps and user controls (not served) are left out.
    /// </summary>
    public static class BuiltPages
    {
        public static List<KeyValuePair<string, Type>> Of(Assembly built, string src, string site)
        {
            var named = new Dictionary<string, string>();
            foreach (string f in Directory.GetFiles(site, "*.as?x", SearchOption.AllDirectories).Concat(Directory.GetFiles(site, "Web.config", SearchOption.AllDirectories)))
            {
                if (Regex.IsMatch(f, @"[\\/](bin|obj)[\\/]")) continue;
                foreach (Match m in Regex.Matches(File.ReadAllText(f), "(?:Inherits|Class|type)=\"([\\w.]+)"))
                    if (!named.ContainsKey(m.Groups[1].Value)) named[m.Groups[1].Value] = f;
            }
            Type[] types;
            try { types = built.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            var bases = new HashSet<Type>(types.Select(t => t.BaseType).Where(t => t != null));

            var pages = new List<KeyValuePair<string, Type>>();
            foreach (string file in Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories))
            {
                string relative = file.Substring(src.Length + 1).Replace('\\', '/');
                if (relative.StartsWith("bin/") || relative.StartsWith("obj/")) continue;
                string code = File.ReadAllText(file);
                string ns = Regex.Match(code, @"^\s*namespace\s+([\w.]+)", RegexOptions.Multiline).Groups[1].Value;
                bool markupNamed = Regex.IsMatch(relative, @"\.(aspx|ashx|asmx)\.cs$");
                foreach (Match c in Regex.Matches(code, @"^\s*(?:(?:public|internal|sealed|abstract|partial)\s+)*class\s+(\w+)\s*:", RegexOptions.Multiline))
                {
                    Type type = built.GetType(ns + "." + c.Groups[1].Value);
                    if (type == null || type.IsAbstract || typeof(System.Web.HttpApplication).IsAssignableFrom(type) || typeof(System.Web.UI.MasterPage).IsAssignableFrom(type))
                        continue;
                    if (markupNamed)
                    {
                        Add(pages, new KeyValuePair<string, Type>(relative.Substring(0, relative.Length - 3), type));
                        break;
                    }
                    if (!(typeof(System.Web.IHttpHandler).IsAssignableFrom(type) || IsWebService(type)) || bases.Contains(type)) continue;
                    string markup;
                    if (named.TryGetValue(type.FullName, out markup))
                    {
                        if (!markup.EndsWith("Web.config"))
                            Add(pages, new KeyValuePair<string, Type>(markup.Substring(site.Length + 1).Replace('\\', '/'), type));
                    }
                    else
                    {
                        string folder = Path.GetDirectoryName(relative).Replace('\\', '/');
                        string name = type.Name + (typeof(System.Web.UI.Page).IsAssignableFrom(type) ? ".aspx" : ".ashx");
                        Add(pages, new KeyValuePair<string, Type>(folder.Length == 0 ? name : folder + "/" + name, type));
                    }
                }
            }
            return pages;
        }

        static void Add(List<KeyValuePair<string, Type>> pages, KeyValuePair<string, Type> page)
        {
            if (!pages.Any(p => p.Key == page.Key)) pages.Add(page);
        }

        static bool IsWebService(Type type)
        {
            for (; type != null; type = type.BaseType)
                if (type.FullName == "System.Web.Services.WebService") return true;
            return false;
        }
    }
}
