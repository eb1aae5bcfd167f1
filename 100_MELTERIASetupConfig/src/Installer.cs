/*
 * Acts as the setup program's custom install step, reading the targetsite, targetvdir and
 * targetdir values that the install engine passes in Context.Parameters. Install registers ASP.NET
 * script maps for the site and grants the IIS_IUSRS group full control on the park\deploy\forms,
 * upload and log folders under the target directory. It then shows the configuration window
 * modally on its own STA thread and blocks until that window closes. OnAfterInstall grants the
 * forms and upload permissions a second time. Every step except the site-name check sits in its
 * own empty catch, so one failure never stops the steps after it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Windows;
using System.Threading;
using MELTERIA.Setup.Config.ViewModels;

namespace MELTERIA.Setup.Config
{
  /// <summary>
  /// RunInstaller(true) lets the install tooling find and run this class as an installer.
  /// </summary>
  [RunInstaller(true)]
  public class Installer : System.Configuration.Install.Installer
  {
    public Installer()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Disposes the designer container created in InitializeComponent, but only on an explicit
    /// Dispose and not from a finalizer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


    #region Component Designer generated code
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
    }
    #endregion

    /// <summary>
    /// Runs after Install has finished, which includes the configuration window being closed.
    /// </summary>
    protected override void OnAfterInstall(System.Collections.IDictionary savedState)
    {
      base.OnAfterInstall(savedState);

      // A null targetdir makes Path.Combine throw ArgumentNullException, which the empty catch
      // below discards.
      string targetDir = Context.Parameters["targetdir"];
      string user = "IIS_IUSRS";

      try
      {
        var parkFormsDir = Path.Combine(targetDir, "park\\deploy\\forms");
        AddFullControlPermissionToDir(parkFormsDir, "IIS_IUSRS");
      }
      catch { }

      try
      {
        var uploadDir = Path.Combine(targetDir, "upload");
        AddFullControlPermissionToDir(uploadDir, user);
      }
      catch { }
    }

    public override void Install(System.Collections.IDictionary stateSaver)
    {
      base.Install(stateSaver);
      string targetSite = Context.Parameters["targetsite"];
      string targetVDir = Context.Parameters["targetvdir"];
      string targetDir = Context.Parameters["targetdir"];

      string user = "IIS_IUSRS";
      // The site name is the only required parameter, and InstallException reports the failure to
      // the install framework.
      if (targetSite == null)
      {
        throw new InstallException("IIS Site Name Not Specified!");
      }

      // Strips the metabase prefix, so "/LM/W3SVC/1" becomes "W3SVC/1", the form the aspnet_regiis
      // argument below expects.
      if (targetSite.StartsWith("/LM/"))
        targetSite = targetSite.Substring(4);

      // Register the ASP.Net Script Maps at the server level
      try
      {
        RegisterScriptMaps(targetSite, targetVDir);
      }
      catch { }

      // change the user permission 
      try
      {
        var parkFormsDir = Path.Combine(targetDir, "park\\deploy\\forms");
        AddFullControlPermissionToDir(parkFormsDir, "IIS_IUSRS");
      }
      catch { }

      try
      {
        var uploadDir = Path.Combine(targetDir, "upload");
        AddFullControlPermissionToDir(uploadDir, user);
      }
      catch { }

      try
      {
        var uploadDir = Path.Combine(targetDir, "log");
        AddFullControlPermissionToDir(uploadDir, user);
      }
      catch { }

      // Starts unsignalled, so WaitOne blocks the installer thread until the window thread calls
      // Set after ShowDialog returns.
      AutoResetEvent reset = new AutoResetEvent(false);

      // WPF windows need an STA thread, and ShowDialog runs its own message loop on that thread.
      Thread thread = new Thread(() =>
      {
        MainWindow window = new MainWindow();
        window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
        window.Activate();
        window.ShowDialog();
        reset.Set();
      });
      thread.SetApartmentState(ApartmentState.STA);
      thread.Start();
      // Install does not return until the user closes the configuration window.
      reset.WaitOne();
    }

    /// <summary>
    /// Registers script maps at the IIS-level.
    /// </summary>
    private void RegisterScriptMaps(string targetSite, string targetVDir)
    {
      // Runs the .NET 4 aspnet_regiis under %SystemRoot% with "-s", so for example "W3SVC/1" gives
      // the argument -s "W3SVC/1/ROOT/". Process.Start returns without waiting for the tool to
      // exit.
      var sysRoot = Environment.GetEnvironmentVariable("SystemRoot");
      Process.Start(new ProcessStartInfo()
      {
        FileName = Path.Combine(sysRoot, "Microsoft.NET\\Framework\\v4.0.30319\\aspnet_regiis.exe"),
        Arguments = String.Format(
          "-s \"{0}/ROOT/\"", targetSite.Replace("\"", ""), targetVDir),
        CreateNoWindow = true,
        UseShellExecute = false
      });
    }

    /// <summary>
    /// Adds full control permission to directory
    /// </summary>
    /// <param name="dir"></param>
    /// <param name="user"></param>
    static void AddFullControlPermissionToDir(string dir, string user)
    {
      // Reads the existing ACL, adds the allow rule and writes the ACL back, with
      // ContainerInherit|ObjectInherit making subfolders and files inherit the rule. It throws if
      // the directory does not exist.
      var dirSec = Directory.GetAccessControl(dir);
      dirSec.AddAccessRule(
      new FileSystemAccessRule(
        user,
        FileSystemRights.FullControl,
        InheritanceFlags.ContainerInherit |
        InheritanceFlags.ObjectInherit,
        PropagationFlags.None,
        AccessControlType.Allow));
      Directory.SetAccessControl(dir, dirSec);
    }

    /// <summary>
    /// Adds full control permission to file
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="user"></param>
    static void AddFullControlPermissionToFile(string filename, string user)
    {
      // Files have no children, so this rule carries no inheritance flags.
      var fileSec = File.GetAccessControl(filename);
      fileSec.AddAccessRule(
      new FileSystemAccessRule(
        user,
        FileSystemRights.FullControl,
        AccessControlType.Allow));
      File.SetAccessControl(filename, fileSec);
    }
}



}
