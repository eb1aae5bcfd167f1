/*
 * Hands out data-access objects for the role, card and park modules by reflection, so callers only
 * see interfaces from TordeNia.CardSystem.Role.Interface. Each public Create method joins the
 * configured assembly name with a fixed class name, passes that full type name to CreateObject,
 * and casts the result to its interface. CreateObject asks DataCache first and only loads the
 * assembly and builds an instance on a miss, then stores it under the type name. Load and
 * construction failures are swallowed, so callers should be ready for a null result.
 */
using System;
using System.Configuration;
using System.Reflection;
using TordeNia.CardSystem.Role.Interface;
using TordeNia.CardSystem.Function;

namespace TordeNia.CardSystem.Role.Factory
{
    /// <summary>
    /// Abstract Factory Pattern for creation of Data Access Layer instances for different database types
    /// </summary>
    public sealed class DataAccess
    {     

        /// <summary>
        /// Read once, when the type is first used, so a config change needs a new app domain. The
        /// value is used both as the assembly to load and as the namespace prefix of every class,
        /// so the implementing classes must sit in a namespace equal to the assembly name. If the
        /// key is missing, Assembly.Load gets null, throws, and the Create methods return null
        /// unless the cache already holds that key.
        /// </summary>
        private static readonly string AssemblyPath = ConfigurationManager.AppSettings["RoleDAL"];

        /// <summary>
        /// Every member is static, so an instance holds no state and is never needed to use the
        /// factory.
        /// </summary>
        public DataAccess()
        {
        }
        /// <summary>
        /// 创建一个不使用Cache的对象实例
        /// </summary>
        /// <param name="AssemblyPath"></param> 程序集的名称
        /// <param name="classNamespace"></param>类的名称
        /// <returns></returns>
        private static object CreateObjectNoCache(string AssemblyPath, string classNamespace)
        {
            // Builds a fresh instance on every call and bypasses DataCache entirely.
            try
            {
                object objType = Assembly.Load(AssemblyPath).CreateInstance(classNamespace);
                return objType;
            }
            catch
            {
                // Any failure, such as an assembly that cannot be found or a constructor that
                // throws, becomes null, so the caller cannot tell which step failed.
                return null;
            }
        }
        /// <summary>
        /// 创建对象实例
        /// </summary>
        private static object CreateObject(string AssemblyPath,string classNamespace)
        {
            // The key is the full type name alone, not the assembly name.
            object objType = DataCache.GetCache(classNamespace);
            // Reflection runs only on a miss. On a hit the cached object is handed back, so
            // repeated Create calls for one class can return the same shared instance.
            if (objType == null)
            {
                // If loading or construction throws, nothing is cached and objType stays null, so
                // the next call retries the whole load.
                try
                {
                    // If the type name is not found in the assembly, CreateInstance returns null
                    // rather than throwing, and that null is what reaches SetCache and the caller.
                    objType = Assembly.Load(AssemblyPath).CreateInstance(classNamespace);
                    DataCache.SetCache(classNamespace, objType);
                }
                catch (Exception)
                {
                }
            }
            return objType;
        }

        /// <summary>
        /// Every factory below follows the same three steps. The class name string must match the
        /// implementing class exactly, including case, because it serves both as the reflection
        /// lookup and as the cache key.
        /// </summary>
        public static IPub_Dict_Category CreatePub_Dict_Category()
        {

        // With RoleDAL set to, say, Sample.DAL, the type requested here is
        // Sample.DAL.Pub_Dict_Category.
        string ClassNamespace = AssemblyPath + "." + "Pub_Dict_Category";
		object objType = CreateObject(AssemblyPath,ClassNamespace);
		// A null result casts to null. An object that exists but does not implement the interface
		// throws InvalidCastException here, which is not caught.
		return (IPub_Dict_Category)objType;

        }        
        public static IPub_Dict_Info CreatePub_Dict_Info()
        {

        string ClassNamespace = AssemblyPath + "." + "Pub_Dict_Info";
		object objType = CreateObject(AssemblyPath,ClassNamespace);
		return (IPub_Dict_Info)objType;

        }        
        public static IPub_Operator CreatePub_Operator()
        {

        string ClassNamespace = AssemblyPath + "." + "Pub_Operator";
		object objType = CreateObject(AssemblyPath, ClassNamespace);
		return (IPub_Operator)objType;

        }        
        public static IPub_OperatorRole CreatePub_OperatorRole()
        {

        string ClassNamespace = AssemblyPath + "." + "Pub_OperatorRole";
		object objType = CreateObject(AssemblyPath, ClassNamespace);
		return (IPub_OperatorRole)objType;

        }        
        public static IPub_Role_Info CreatePub_Role_Info()
        {

        string ClassNamespace = AssemblyPath + "." + "Pub_Role_Info";
		object objType = CreateObject(AssemblyPath, ClassNamespace);
		return (IPub_Role_Info)objType;

        }        
        public static IPub_Role_Resource CreatePub_Role_Resource()
        {

        string ClassNamespace = AssemblyPath + "." + "Pub_Role_Resource";
		object objType = CreateObject(AssemblyPath, ClassNamespace);
		return (IPub_Role_Resource)objType;

        }        
        public static IPub_Role_Resource_Relation CreatePub_Role_Resource_Relation()
        {

        string ClassNamespace = AssemblyPath + "." + "Pub_Role_Resource_Relation";
		object objType = CreateObject(AssemblyPath, ClassNamespace);
		return (IPub_Role_Resource_Relation)objType;

        }        
        public static ISys_OperLog CreateSys_OperLog()
        {

        string ClassNamespace = AssemblyPath + "." + "Sys_OperLog";
		object objType = CreateObject(AssemblyPath, ClassNamespace);
		return (ISys_OperLog)objType;

        }        
        public static IPub_HR_User CreatePub_HR_User()
        {

        string ClassNamespace = AssemblyPath + "." + "Pub_HR_User";
		object objType = CreateObject(AssemblyPath, ClassNamespace);
		return (IPub_HR_User)objType;

        }        
        
        /// <summary>
        /// The Park, Sys and Pub_Hr classes also come from the one RoleDAL assembly, so a class
        /// kept in any other assembly cannot be reached through this factory.
        /// </summary>
        public static IPark_UserGroupM CreatePark_UserGroupM()
        {

        string ClassNamespace = AssemblyPath + "." + "Park_UserGroupM";
        object objType = CreateObject(AssemblyPath, ClassNamespace);
        return (IPark_UserGroupM)objType;

        }  
        public static ISys_TypeList CreateSys_TypeList()
        {

        string ClassNamespace = AssemblyPath + "." + "Sys_TypeList";
        object objType = CreateObject(AssemblyPath, ClassNamespace);
        return (ISys_TypeList)objType;

        }  
        public static ISys_InfoSet CreateSys_InfoSet()
        {

        string ClassNamespace = AssemblyPath + "." + "Sys_InfoSet";
        object objType = CreateObject(AssemblyPath, ClassNamespace);
        return (ISys_InfoSet)objType;

        }
        public static IPub_Hr_Uptown CreatePub_Hr_Uptown()
        {

        string ClassNamespace = AssemblyPath + "." + "Pub_Hr_Uptown";
        object objType = CreateObject(AssemblyPath, ClassNamespace);
        return (IPub_Hr_Uptown)objType;

        }
        public static IPub_UptownStruct CreatePub_UptownStruct()
        {

        string ClassNamespace = AssemblyPath + "." + "Pub_UptownStruct";
        object objType = CreateObject(AssemblyPath, ClassNamespace);
        return (IPub_UptownStruct)objType;

        }
        public static IPub_Hr_Room CreatePub_Hr_Room()
        {

        string ClassNamespace = AssemblyPath + "." + "Pub_Hr_Room";
        object objType = CreateObject(AssemblyPath, ClassNamespace);
        return (IPub_Hr_Room)objType;

        }
        public static IPub_HR_Post CreatePub_HR_Post()
        {

        string ClassNamespace = AssemblyPath + "." + "Pub_HR_Post";
        object objType = CreateObject(AssemblyPath, ClassNamespace);
        return (IPub_HR_Post)objType;

        }
        public static IPub_HR_IdentityType CreatePub_HR_IdentityType()
        {

        string ClassNamespace = AssemblyPath + "." + "Pub_HR_IdentityType";
        object objType = CreateObject(AssemblyPath, ClassNamespace);
        return (IPub_HR_IdentityType)objType;

        }
        public static IPub_HR_Duty CreatePub_HR_Duty()
        {

        string ClassNamespace = AssemblyPath + "." + "Pub_HR_Duty";
        object objType = CreateObject(AssemblyPath, ClassNamespace);
        return (IPub_HR_Duty)objType;

        }
        public static IPub_HR_Dept CreatePub_HR_Dept()
        {

        string ClassNamespace = AssemblyPath + "." + "Pub_HR_Dept";
        object objType = CreateObject(AssemblyPath, ClassNamespace);
        return (IPub_HR_Dept)objType;
        
        }
        public static IPub_HR_Change CreatePub_HR_Change()
        {
        string ClassNamespace = AssemblyPath + "." + "Pub_HR_Change";
        object objType = CreateObject(AssemblyPath, ClassNamespace);
        return (IPub_HR_Change)objType;
        }
        public static IPub_Hr_Cell CreatePub_Hr_Cell()
        {

        string ClassNamespace = AssemblyPath + "." + "Pub_Hr_Cell";
        object objType = CreateObject(AssemblyPath, ClassNamespace);
        return (IPub_Hr_Cell)objType;

        }
        public static IPub_Hr_Building CreatePub_Hr_Building()
        {

        string ClassNamespace = AssemblyPath + "." + "Pub_Hr_Building";
        object objType = CreateObject(AssemblyPath, ClassNamespace);
        return (IPub_Hr_Building)objType;

        }
        public static IPub_Bank CreatePub_Bank()
        {

        string ClassNamespace = AssemblyPath + "." + "Pub_Bank";
        object objType = CreateObject(AssemblyPath, ClassNamespace);
        return (IPub_Bank)objType;

        }
        public static IPub_Hr_FloorSet CreatePub_Hr_FloorSet()
        {

        string ClassNamespace = AssemblyPath + "." + "Pub_Hr_FloorSet";
        object objType = CreateObject(AssemblyPath, ClassNamespace);
        return (IPub_Hr_FloorSet)objType;

        }
        public static ICommon CreateCommon()
        {

        // Joined like the others, so the assembly must contain a type named Common directly under
        // the namespace matching its assembly name.
        string ClassNamespace = AssemblyPath + "." + "Common";
        object objType = CreateObject(AssemblyPath, ClassNamespace);
        return (ICommon)objType;

        }
        public static IPark_TempInsideCar CreatePark_TempInsideCar()
        {

        string ClassNamespace = AssemblyPath + "." + "Park_TempInsideCar";
        object objType = CreateObject(AssemblyPath, ClassNamespace);
        return (IPark_TempInsideCar)objType;

        }
        public static IPark_CarRegistration CreatePark_CarRegistration()
        {

        string ClassNamespace = AssemblyPath + "." + "Park_CarRegistration";
		// As with every factory here, a failure before the cast reaches the caller only as a null
		// return.
		object objType = CreateObject(AssemblyPath,ClassNamespace);
		return (IPark_CarRegistration)objType;
        }
        
    }
}
