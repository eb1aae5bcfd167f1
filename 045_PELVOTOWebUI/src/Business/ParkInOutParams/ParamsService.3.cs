using System;
using Microsoft.SqlServer.Server;
using PELVOTO.Parameters;
using PELVOTO.WebUI.Base;

namespace PELVOTO.WebUI.Business.ParkInOutParams
{
	public partial class ParamsService : DefaultService
    {
        
    }

    public static class StringExtension
    {
        public static T To<T>(this object obj)
        {
            var str = obj.ToString();

            if (typeof(T) == typeof(Int32))
            {
                Object ret = null;
                try
                {
                    ret = Int32.Parse(str);
                }
                catch (Exception)
                {
                    ret = 0;
                }
                return (T)ret;
            }
            else if (typeof(T) == typeof(Int64))
            {
                Object ret = null;
                try
                {
                    ret = Int64.Parse(str);
                }
                catch (Exception)
                {
                    ret = 0L;
                }
                return (T)ret;
            }
            else if (typeof(T) == typeof(decimal))
            {
                Object ret = null;
                try
                {
                    ret = Decimal.Parse(str);
                }
                catch (Exception)
                {
                    ret = 0m;
                }
                return (T)ret;
            }
            else if (typeof(T) == typeof(string))
            {
                Object ret = str;
                return (T)ret;
            }
            else if (typeof(T) == typeof(bool))
            {
                Object ret = Boolean.Parse(str);
                return (T)ret;
            }
            
            throw new NotSupportedException("type not support");
        }
    }
}
