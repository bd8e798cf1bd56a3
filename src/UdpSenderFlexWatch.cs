/*
 * Builds FW discovery and set-IP datagrams and turns FW answers into CameraInfo records. A set-IP
 * starts from the 91-byte answer in message.DiscoveryAckByteArray. Its length, MAC, command,
 * address and DHCP fields are overwritten, then the MD5Zenderia digest is written at byte 91.
 * Received decodes discovery answers and set-IP answers alike and keeps each answer's first 91
 * bytes as DiscoveryAckMessage. A set-IP answer from the MAC of the pending request completes it
 * through Answered, before the listed record is updated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace CYNOLOR
{
    /// <summary>
    /// FW discovery and set-IP. Numbers are written as DiscoveryMessageFw.GetBytes writes them,
    /// addresses as 4 bytes in network order.
    /// </summary>
    public class UdpSenderFlexWatch : UdpSender
    {
        public UdpSenderFlexWatch(FormMain form, int localPort, int remotePort, List<CameraInfo> cameras, object lockCameras)
            : base(form, localPort, remotePort, cameras, lockCameras)
        {
            // noAnswer is the message the base class shows when a set-IP gets no answer within 5
            // s; FW cameras get an extra hint.
            noAnswer += " The password may be wrong.";
        }

        protected override byte[] DiscoveryBytes()
        {
            return new DiscoveryMessageFw().GetBytes();
        }

        // The camera's discovery answer with the new settings, then the digest of those 91 bytes
        // and the password.
        protected override byte[] SetIpBytes(SetIpMessage message)
        {
            // The 91 copied bytes plus 32 for the digest. Array.Copy throws if
            // DiscoveryAckByteArray is null or shorter than 91.
            byte[] bytes = new byte[123];
            Array.Copy(message.DiscoveryAckByteArray, bytes, 91);
            // Bytes 4-7 get 123 in the machine's byte order.
            BitConverter.GetBytes((uint)bytes.Length).CopyTo(bytes, 4);
            // The MAC text goes back to 6 bytes at 8-13. A MAC with separators other than ':'
            // throws FormatException in Convert.ToByte.
            message.Mac.Split(':').Select(h => Convert.ToByte(h, 16)).ToArray().CopyTo(bytes, 8);
            // Swapping makes command 3 go out as 00 03 on a little-endian machine. It matches how
            // Received compares answer commands.
            BitConverter.GetBytes(UdpHelperFunctions.SwapBytes(3)).CopyTo(bytes, 20);
            // Addresses go at 22, 26, 30, 34 and 38, the offsets Received reads them from. An
            // empty field, as the dialog allows for DNS, goes out as 0.0.0.0.
            UdpHelperFunctions.IpBytes(message.Ip).CopyTo(bytes, 22);
            UdpHelperFunctions.IpBytes(message.Mask).CopyTo(bytes, 26);
            UdpHelperFunctions.IpBytes(message.Gateway).CopyTo(bytes, 30);
            UdpHelperFunctions.IpBytes(message.Dns1).CopyTo(bytes, 34);
            UdpHelperFunctions.IpBytes(message.Dns2).CopyTo(bytes, 38);
            // 1 means DHCP, as Received reads it back.
            bytes[42] = (byte)(message.DhcpEnabled ? 1 : 0);

            // A null password counts as empty.
            byte[] password = Encoding.UTF8.GetBytes(message.Password ?? "");
            MemoryStream context = MD5Zenderia.MD5Init();
            // Only the 91 settings bytes and then the password enter the digest.
            MD5Zenderia.MD5Update(context, bytes, 91);
            MD5Zenderia.MD5Update(context, password, password.Length);
            MD5Zenderia.MD5Final(context).CopyTo(bytes, 91);
            return bytes;
        }

        // A discovery answer (command 2), or the answer to a set-IP (command 4) with the new settings.
        protected override void Received(byte[] data)
        {
            // The command field is read in machine order and compared with swapped constants: 00
            // 02 on the wire reads as 0x0200 on little-endian, equal to SwapBytes(2). Data shorter
            // than 22 bytes throws here, and the base Receive loop drops it.
            UInt16 command = BitConverter.ToUInt16(data, 20);
            if (command != UdpHelperFunctions.SwapBytes(2) && command != UdpHelperFunctions.SwapBytes(4))
                return;

            // The serial number is the NUL-cut ASCII text at 75-90.
            string serialNumber = UdpHelperFunctions.Text(data, 75, 16);
            CameraInfo ci = new CameraInfo
            {
                SourceProtocol = SourceProtocol.FW,
                Mac = UdpHelperFunctions.Mac(data, 8),
                HI_MAC_address = (UInt16)UdpHelperFunctions.BigEndian(data, 8, 2),
                LO_MAC_address = UdpHelperFunctions.BigEndian(data, 10, 4),
                Ip = UdpHelperFunctions.Ip(data, 22),
                Mask = UdpHelperFunctions.Ip(data, 26),
                Gateway = UdpHelperFunctions.Ip(data, 30),
                Dns1 = UdpHelperFunctions.Ip(data, 34),
                Dns2 = UdpHelperFunctions.Ip(data, 38),
                ConfigurationMode = data[42] == 1 ? ConfigurationMode.DHCP : ConfigurationMode.Static,
                Model = UdpHelperFunctions.Text(data, 43, 16),
                FirmwareVersion = UdpHelperFunctions.Text(data, 59, 16),
                SerialNumber = serialNumber,
                InitialSerialNumber = serialNumber,
                DiscoveryAckMessage = data.Take(91).ToArray()
            };
            // pending is read once, so the check and Answered see the same request. Answered
            // clears it with CompareExchange, so this answer and the 5 s timeout can't both
            // report.
            SetIpMessage message = pending;
            if (command == UdpHelperFunctions.SwapBytes(4) && message != null && message.Mac == ci.Mac)
                Answered();
            // Set-IP answers carry the new settings, so the list shows them without a new
            // discovery.
            AddOrUpdate(ci);
        }
    }
}
