using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// 有关程序集的一般信息由以下
// 控制。更改这些特性值可修改
// 与程序集关联的信息。
[assembly: AssemblyTitle("PELVOTO.DeviceDeploy.DAL")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("示例软件有限公司")]
[assembly: AssemblyProduct("PELVOTO.DeviceDeploy.DAL")]
[assembly: AssemblyCopyright("Copyright ©  2012-2014")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// 将 ComVisible 设置为 false 使此程序集中的类型
//不对 COM 组件可见。  如果需要从 COM 访问
//程序集中的类型，请将此类型的 ComVisible 特性设置为 true。
[assembly: ComVisible(false)]

// 如果此项目向 COM 公开，则下列 GUID 用于类型库的 ID
[assembly: Guid("8803d2ca-cff3-44d9-a25a-ccf80d4bcf39")]

// 程序集的版本信息由下面四个值组成: 
//
//      主版本
//      次版本 
//      内部版本号
//      修订号
//
[assembly: AssemblyVersion("6.6.0.12")]
[assembly: AssemblyFileVersion("6.6.0.12")]
