/*
 * Runs as the setup's installer class to configure an ASP.NET site. Install registers ASP.NET
 * script maps with aspnet_regiis, grants IIS_IUSRS full control of the log folder under the target
 * directory, and adds site ID "171" to LoginModule.AllowSiteID1 in the web.config one level above
 * the target directory. It then shows a WPF window on a separate thread and waits for it to close.
 * Uninstall removes "171" from that setting again. Each configuration step catches its own
 * exceptions, so one failing step does not stop the later ones or abort the setup.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Configuration;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using TordeNia.Common.Configuration;

namespace ALROREN.AM.Setup.Setting
{
    [RunInstaller(true)]
    public class Installer : System.Configuration.Install.Installer
    {
        protected override void Dispose(bool disposing)
        {
            // components is created in the constructor via InitializeComponent, so it is normally
            // non-null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        public Installer()
        {
            InitializeComponent();
        }

        protected override void OnAfterInstall(IDictionary savedState)
        {
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);

            #region do siteupdate all with failure pass

            string targetDir = Context.Parameters["targetdir"];

            try
            {
                // The trailing separator is trimmed so GetDirectoryName returns the parent folder:
                // "C:\site\app\" becomes "C:\site\app" and then "C:\site", giving
                // "C:\site\web.config". Any error is swallowed, so uninstall still completes.
                SetSiteConfig(Path.Combine(Path.GetDirectoryName(targetDir.TrimEnd(Path.DirectorySeparatorChar)), @"web.config"), install: false);
            }
            catch (Exception ex)
            {

            }

            #endregion
        }

        //Override the 'Install' method
        public override void Install(IDictionary stateSaver)
        {
            //Be sure to call the 'base' class's 'Install' method!
            base.Install(stateSaver);

            string targetsite = Context.Parameters["targetsite"];
            // Only the site name is required; targetvdir and targetdir are read without checks.
            if (targetsite == null)
                throw new InstallException("IIS Site Name Not Specified!");

            // Drops the IIS metabase prefix, so "/LM/W3SVC/1" becomes "W3SVC/1" before it is
            // passed to aspnet_regiis.
            if (targetsite.StartsWith("/LM/"))
                targetsite = targetsite.Substring(4);

            string targetVDir = Context.Parameters["targetvdir"];

            string targetDir = Context.Parameters["targetdir"];

            string user = "IIS_IUSRS";

            #region reg iis maps

            try
            {
                RegisterScriptMaps(targetsite, targetVDir);
            }
            catch (Exception ex)
            {
            }

            #endregion

            #region add ntfsFullControl permission to log folder

            try
            {
                // Directory.GetAccessControl throws if this folder does not exist; the catch below
                // absorbs that.
                string logsDir = Path.Combine(targetDir, "log");
                AddFullControlPermissionToDir(logsDir, user);
            }
            catch (Exception ex)
            {
            }

            #endregion

            #region do siteupdate all with failure pass

            // This is the same parent-folder derivation that Uninstall uses, so both touch the
            // same web.config.
            string webConfigPath = Path.GetDirectoryName(targetDir.TrimEnd(Path.DirectorySeparatorChar));

            try
            {
                SetSiteConfig(Path.Combine(webConfigPath, @"web.config"),install: true);
            }
            catch (Exception ex)
            {

            }

            #endregion

            #region show gui to input more information

            // WPF windows need an STA thread, so the dialog runs on its own thread. Install blocks
            // on the event until State signals that the window has closed.
            var s = new State { reset = new AutoResetEvent(false) };
            var newWindowThread = new Thread(s.ThreadStartingPoint);
            newWindowThread.SetApartmentState(ApartmentState.STA);
            newWindowThread.Start();
            s.reset.WaitOne();

            #endregion
        }

        void SetSiteConfig(string path, bool install)
        {
            dynamic c = new AppConfigDynamic(path);
            string allowSiteID1 = c.LoginModule.AllowSiteID1;
            // An empty or whitespace-only value yields an empty list. Blank entries such as the
            // middle one in "12,,34" are dropped.
            var sites = allowSiteID1.Split(',');
            var allowSiteID1Items = (string.IsNullOrWhiteSpace(allowSiteID1)) ? null : sites;
            var allowSiteID1Items2 = allowSiteID1Items == null ? new System.Collections.Generic.List<string>() : allowSiteID1Items.Where(i => !string.IsNullOrWhiteSpace(i)).ToList();

            // The ID is added only once, so "12,34" becomes "12,34,171", and running install again
            // leaves it unchanged.
            if (install && !allowSiteID1Items2.Contains("171"))
            {
                allowSiteID1Items2.Add("171");
            }

            if (!install && allowSiteID1Items2.Count > 0 && allowSiteID1Items2.Contains("171"))
            {
                // List.Remove deletes only the first matching entry.
                allowSiteID1Items2.Remove("171");
            }

            // The value is joined back with commas and written to disk by Save.
            c.LoginModule.AllowSiteID1 = String.Join(",", allowSiteID1Items2);
            (c as AppConfigDynamic).Save();
        }

        private void RegisterScriptMaps(string targetSite, string targetVDir)
        {
            //iis script maps registration for .NET in IIS 7/9

            var windir = Environment.GetEnvironmentVariable("SystemRoot");

            // The process is started without waiting for it to finish or checking its exit code.
            // Quotes are stripped from the site name, so the argument reads -s "W3SVC/1/ROOT/".
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo()
            {
                FileName = Path.Combine(windir, @"Microsoft.NET\Framework\v4.0.30319\aspnet_regiis.exe"),
                Arguments = string.Format("-s \"{0}/ROOT/\"", targetSite.Replace("\"", string.Empty), targetVDir),
                CreateNoWindow = true,
                UseShellExecute = false
            });
        }

        static void AddFullControlPermissionToDir(string dir, string user)
        {
            System.Security.AccessControl.DirectorySecurity sec = System.IO.Directory.GetAccessControl(dir);

            // The container and object inherit flags make the rule apply to subfolders and files
            // as well as the folder itself.
            sec.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(user,
                System.Security.AccessControl.FileSystemRights.FullControl,
                System.Security.AccessControl.InheritanceFlags.ContainerInherit | System.Security.AccessControl.InheritanceFlags.ObjectInherit,
                System.Security.AccessControl.PropagationFlags.None,
                System.Security.AccessControl.AccessControlType.Allow));

            System.IO.Directory.SetAccessControl(dir, sec);
        }

        /// <summary>
        /// Unlike the directory version, this sets a rule on a single file with no inheritance
        /// flags.
        /// </summary>
        static void AddFullControlPermissionToFile(string filename, string user)
        {
            // Get a FileSecurity object that represents the
            // current security settings.
            System.Security.AccessControl.FileSecurity fSecurity = System.IO.File.GetAccessControl(filename);

            // Add the FileSystemAccessRule to the security settings.
            fSecurity.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(user,
                System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow));

            // Set the new access settings.
            System.IO.File.SetAccessControl(filename, fSecurity);
        }

        /// <summary>
        /// Holds the event shared between the installer thread and the UI thread.
        /// </summary>
        private sealed class State
        {
            public AutoResetEvent reset;

            public void ThreadStartingPoint()
            {
                MainWindow w = new MainWindow();
                w.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                w.Activate();
                w.ShowDialog();

                // This signal fires only after ShowDialog returns, which releases the WaitOne in
                // Install.
                reset.Set();
            }
        }

    }

}
