using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// 有关程序集的一般信息由以下
// 控制。更改这些特性值可修改
// 与程序集关联的信息。

[assembly: AssemblyTitle("PELVOTO.DeviceDeploy")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("示例软件有限公司")]
[assembly: AssemblyProduct("PELVOTO.DeviceDeploy")]
[assembly: AssemblyCopyright("Copyright ©  2012-2014")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// 将 ComVisible 设置为 false 使此程序集中的类型
//不对 COM 组件可见。  如果需要从 COM 访问此程序集中的类型，
//请针对该类型将 ComVisible 属性设置为 true。
[assembly: ComVisible(false)]

// 如果此项目向 COM 公开，则下列 GUID 用于类型库的 ID
[assembly: Guid("3CD45BE2-A0CD-48EE-89B3-3CFBD3FB266D")]

// 程序集的版本信息由下面四个值组成: 
//
//      主版本
//      次版本 
//      内部版本号
//      修订号
//
[assembly: AssemblyVersion("6.6.0.12")]
[assembly: AssemblyFileVersion("6.6.0.12")]
