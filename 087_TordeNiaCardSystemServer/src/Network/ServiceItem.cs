/*
 * Describes one configured HTTP route (name, base address, address template and controller) and
 * tracks a status flag. Start and Stop change only Status; they open or close no server
 * themselves.
 */
using System;

namespace TordeNia.CardSystem.Server.Network
{
    public class ServiceItem
    {
        public string Name { get; set; }
        public ServiceStatus Status { get; set; }
        public string BaseAddress { get; set; }
        public string Address { get; set; }
        public string MappingController { get; set; }
        public ServiceType Type { get; set; }

        public ServiceItem()
        { }

        /// <summary>
        /// Leaves BaseAddress and MappingController null.
        /// </summary>
        public ServiceItem(string name, string address, ServiceType type)
        {
            this.Name = name;
            this.Address = address;
            this.Type = type;
        }

        public ServiceItem(string name, string baseAddress, string address, string mappingController, ServiceType type)
        {
            this.Name = name;
            this.BaseAddress = baseAddress;
            this.Address = address;
            this.MappingController = mappingController;
            this.Type = type;
        }

        public void Start()
        {
            // Only HttpService items switch to Start; other types keep their current status.
            if (this.Type == ServiceType.HttpService)
            {
                this.Status = ServiceStatus.Start;
            }
        }

        public void Stop()
        {
            this.Status = ServiceStatus.Stop;
        }
    }
}
