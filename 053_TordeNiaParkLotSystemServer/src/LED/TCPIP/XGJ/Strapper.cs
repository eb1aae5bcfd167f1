/*
 * IsInit calls Init while the static _IsInit flag is still false, under the shared objINit lock,
 * then sets the flag so later calls skip it. Init has an empty try block, so calling it has no
 * effect.
 */
using System;
using TordeNia.ParkLotSystem.Server.LED.TCPIP;

namespace TordeNia.ParkLotSystem.Server.LED.TCPIP.XGJ
{
    public class Strapper
	{
        private static bool _IsInit = false;

        public static object objINit = new object();
        public static void IsInit()
        {
            if (_IsInit == false)
            {
                lock (objINit)
                {
                    Init();
                    _IsInit = true;
                }


            }
        }

        public Strapper()
        {      
        }


        public static void Init()
        {
            try
            {
            }
            catch (Exception ex)
            {
            }
        }

    }
}
