/*
 * Builds GVCP DISCOVERY and FORCEIP commands and reads their acknowledgements. Command stamps
 * every request with the next req_id, and SetIpBytes keeps the FORCEIP's id in forceIpReqId.
 * Received uses that id to tell the matching FORCEIP ack (answer 0x0005) and call Answered.
 * Discovery acks (0x0003) become CameraInfo records, including a part number and two sub-camera
 * MACs packed into one text field.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace CYNOLOR
{
    /// <summary>
    /// GigE Vision (GVCP) discovery and FORCEIP. Every number on the wire is big-endian.
    /// </summary>
    public class UdpSenderGigeVision : UdpSender
    {
        /// <summary>
        /// The id of the last request built; it is 0 only before the first.
        /// </summary>
        UInt16 reqId;
        /// <summary>
        /// The id of the last FORCEIP. It is 0 until one is built, and Command never hands out 0.
        /// </summary>
        UInt16 forceIpReqId;

        public UdpSenderGigeVision(FormMain form, int localPort, int remotePort, List<CameraInfo> cameras, object lockCameras)
            : base(form, localPort, remotePort, cameras, lockCameras)
        {
        }

        protected override byte[] DiscoveryBytes()
        {
            // Flags 0x11 set the acknowledge-required bit and the broadcast-ack bit. Command
            // 0x0002 is DISCOVERY_CMD and takes no payload.
            return Command(0x11, 0x02, new byte[0]);
        }

        // IP, mask and gateway all 0.0.0.0 ask the camera to use DHCP.
        protected override byte[] SetIpBytes(SetIpMessage message)
        {
            // MAC at 2-7, then IP, mask and gateway at 20, 36 and 52, each the last 4 bytes of a
            // 16-byte field. Bytes not written stay 0.
            byte[] payload = new byte[56];
            // HostToNetworkOrder puts the MAC parts big-endian; the casts keep the bits, so MacHi
            // 0x0011 goes out as 00 11.
            BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)message.MacHi)).CopyTo(payload, 2);
            BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)message.MacLow)).CopyTo(payload, 4);
            if (!message.DhcpEnabled)
            {
                UdpHelperFunctions.IpBytes(message.Ip).CopyTo(payload, 20);
                UdpHelperFunctions.IpBytes(message.Mask).CopyTo(payload, 36);
                UdpHelperFunctions.IpBytes(message.Gateway).CopyTo(payload, 52);
            }
            // Flags 0x01 request an acknowledge; command 0x0004 is FORCEIP_CMD.
            byte[] bytes = Command(0x01, 0x04, payload);
            // This must follow Command, which has just advanced reqId for this request.
            forceIpReqId = reqId;
            return bytes;
        }

        // Command and payload length fit in the low byte of their 2 bytes; req_id is never 0.
        byte[] Command(byte flags, byte command, byte[] payload)
        {
            // Counts 1 to 65535, then wraps to 1: 5 % 65535 + 1 = 6, and 65535 % 65535 + 1 = 1.
            reqId = (UInt16)(reqId % 0xffff + 1);
            byte[] bytes = new byte[8 + payload.Length];
            bytes[0] = 0x42;
            bytes[1] = flags;
            bytes[3] = command;
            bytes[5] = (byte)payload.Length;
            // The req_id goes big-endian into bytes 6-7.
            bytes[6] = (byte)(reqId >> 8);
            bytes[7] = (byte)reqId;
            payload.CopyTo(bytes, 8);
            return bytes;
        }

        // The payload of an answer starts at byte 8.
        protected override void Received(byte[] data)
        {
            // Ack header: status at 0-1, answer code at 2-3, length at 4-5, ack id at 6-7. Data
            // too short throws, and the base Receive loop drops it.
            uint answer = UdpHelperFunctions.BigEndian(data, 2, 2);
            // A FORCEIP ack counts only if its id matches the latest FORCEIP, so a late ack of an
            // older one is ignored.
            if (answer == 0x0005 && UdpHelperFunctions.BigEndian(data, 6, 2) == forceIpReqId)
                Answered();
            // Everything but a discovery ack ends here, FORCEIP acks included.
            if (answer != 0x0003)
                return;

            // "part number;LPR MAC;overview MAC", or the part number alone
            string info = UdpHelperFunctions.Text(data, 176, 48);
            // Appending ";;" ensures at least three parts: "PN" gives PN, "", "", and "PN;aa;bb"
            // gives PN, aa, bb.
            string[] parts = (info + ";;").Split(';');
            // Without a ';', LprMac and OvMac stay null rather than empty.
            bool hasSubCameras = info.Contains(";");
            string serialNumber = UdpHelperFunctions.Text(data, 224, 16);
            // The payload fields sit 8 bytes in: MAC at 18-23, bit 0x2 of bytes 28-31 for DHCP,
            // then the addresses at 44, 60 and 76, each at the end of a 16-byte field.
            AddOrUpdate(new CameraInfo
            {
                SourceProtocol = SourceProtocol.GigeVision,
                HI_MAC_address = (UInt16)UdpHelperFunctions.BigEndian(data, 18, 2),
                LO_MAC_address = UdpHelperFunctions.BigEndian(data, 20, 4),
                Mac = UdpHelperFunctions.Mac(data, 18),
                ConfigurationMode = (UdpHelperFunctions.BigEndian(data, 28, 4) & 0x2) != 0 ? ConfigurationMode.DHCP : ConfigurationMode.Static,
                Ip = UdpHelperFunctions.Ip(data, 44),
                Mask = UdpHelperFunctions.Ip(data, 60),
                Gateway = UdpHelperFunctions.Ip(data, 76),
                Model = UdpHelperFunctions.Text(data, 112, 32),
                FirmwareVersion = UdpHelperFunctions.Text(data, 144, 32),
                PartNumber = parts[0],
                LprMac = hasSubCameras ? parts[1] : null,
                OvMac = hasSubCameras ? parts[2] : null,
                SerialNumber = serialNumber,
                InitialSerialNumber = serialNumber
            });
        }
    }
}
