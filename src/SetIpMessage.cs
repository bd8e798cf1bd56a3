using System;

namespace CYNOLOR
{
    /// <summary>
    /// A set-IP request: Address is the camera's current IP, used to reach it; Ip is the new one.
    /// </summary>
    public class SetIpMessage
    {
        public Guid Id { get; set; }
        public string Address { get; set; }
        public string Ip { get; set; }
        public string Mask { get; set; }
        public string Gateway { get; set; }
        public string Dns1 { get; set; }
        public string Dns2 { get; set; }
        public UInt16 MacHi { get; set; }
        public uint MacLow { get; set; }
        public string Mac { get; set; }
        public string Password { get; set; }
        public bool DhcpEnabled { get; set; }
        public byte[] DiscoveryAckByteArray { get; set; }
        public DateTime TimeCreated { get; set; }
    }
}
