/*
 * A record of one camera, filled from a GigE Vision or FW discovery answer. UdpSender.AddOrUpdate
 * matches records by Mac and copies the network fields of a later answer onto the record already
 * listed. That listed record keeps its own Id, so its ObjectId stays the same across
 * rediscoveries.
 */
using System;
using System.Drawing;
using System.Net;

namespace CYNOLOR
{
    public class CameraInfo
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public string ObjectId { get { return Id.ToString(); } }
        public string ParentObjectId { get; set; } = "none";
        public SourceProtocol SourceProtocol { get; set; }
        public string Mac { get; set; }
        public string LprMac { get; set; }
        public string OvMac { get; set; }
        public string SerialNumber { get; set; }
        public string InitialSerialNumber { get; set; }
        public string PartNumber { get; set; }
        public string Model { get; set; }
        public string FirmwareVersion { get; set; }
        public ConfigurationMode ConfigurationMode { get; set; }
        public string Ip { get; set; }
        public string Mask { get; set; }
        public string Gateway { get; set; }
        public string Dns1 { get; set; }
        public string Dns2 { get; set; }
        /// <summary>
        /// These are the first 2 and last 4 bytes of the MAC, read big-endian: 00:11:22:33:44:55
        /// gives 0x0011 and 0x22334455.
        /// </summary>
        public UInt16 HI_MAC_address { get; set; }
        public uint LO_MAC_address { get; set; }
        public Image Image { get; set; }
        public byte[] DiscoveryAckMessage { get; set; }

        // The IP as a number, so that 127.0.0.10 sorts after 127.0.0.9.
        public uint IpAddress
        {
            get { return UdpHelperFunctions.BigEndian(IPAddress.Parse(Ip).GetAddressBytes(), 0, 4); }
        }
    }
}
