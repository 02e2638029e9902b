/*
 * Describes firewall notification events, one record per connection with process, layer, protocol,
 * ports, remote address, direction and location, plus a list wrapper.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto
{
    public class FirewallNotificationData 
    {
        public int FilterId { get; set; }
        public string ProcessName { get; set; }
        public int LayerId { get; set; }
        public int Protocol { get; set; }
        public string RemoteIpAddress { get; set; }
        public int RemotePort { get; set; }
        public int LocalPort { get; set; }
        public string Direction { get; set; }
        public int Location { get; set; }
    }

    public class FirewallNotificationsList
    {
        /// <summary>
        /// The lowercase name serializes as firewallNotifications by default, with no
        /// JsonPropertyName attribute.
        /// </summary>
        public List<FirewallNotificationData> firewallNotifications { get; set; }
    }
}
