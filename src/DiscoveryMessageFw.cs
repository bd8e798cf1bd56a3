using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CYNOLOR
{
    /// <summary>
    /// The GetBytes layout is 4 + 4 + 8 + 4 + 2 + 2 + 2 + 2 = 28 bytes. That total matches length
    /// only if the normalized strings are ASCII, one UTF-8 byte per character.
    /// </summary>
    public class DiscoveryMessageFw 
    {
        public string version { get; set; }       /* 4 bytes SFK[\0] message version */
        public uint length { get; set; }			/* 4 bytes message size (DiscoveryMessage_t) Comment: Value is 28*/
        public string sender { get; set; } /* DiscoveryMessageSender_t Comment: Holds the MAC address of the sender*/
        public uint seq_time { get; set; }  /* 4 bytes to mark a message sequence */
        public UInt16 command { get; set; }  /* command DiscoveryCommand_t can by any of DisCoMD_t*/
        public UInt16 extra { get; set; } /* Comment: Can excluded when sending the mesage from camera to PC*/
        public UInt16 clidata1 { get; set; }  /* Comment: Can excluded when sending the mesage from camera to PC*/
        public UInt16 clidata2 { get; set; }  /* Comment: Can excluded when sending the mesage from camera to PC*/   

        public DiscoveryMessageFw() 
        {

            this.version = "SFK\0";
            this.length = 28;  /* Value is 28*/
            this.sender = "";
            this.seq_time = (uint)UdpHelperFunctions.SwapBytes(1) << 16; // default used only
            this.command = UdpHelperFunctions.SwapBytes(1); /* discovery request command */
            this.extra = 1;         /*  Can excluded when sending the mesage from camera to PC*/
            this.clidata1 = 0;      /*  Can excluded when sending the mesage from camera to PC*/
            // Next(0xffff) yields 0 to 0xfffe. A new Random per message is seeded from the clock,
            // so messages built in quick succession can share this value.
            this.clidata2 = UdpHelperFunctions.SwapBytes((UInt16)new Random().Next(0xffff)); /*  Can excluded when sending the mesage from camera to PC*/
        
        }

        public byte[] GetBytes() {
            List<byte> discoveryMessageBytes = new List<byte>();

            discoveryMessageBytes.AddRange(Encoding.UTF8.GetBytes(UdpHelperFunctions.NormalizeLength(this.version, 4)));
            // BitConverter writes each field in the machine's byte order.
            discoveryMessageBytes.AddRange(BitConverter.GetBytes(this.length));
            discoveryMessageBytes.AddRange(Encoding.UTF8.GetBytes(UdpHelperFunctions.NormalizeLength(this.sender, 8)));
            discoveryMessageBytes.AddRange(BitConverter.GetBytes(this.seq_time));
            discoveryMessageBytes.AddRange(BitConverter.GetBytes(this.command));
            discoveryMessageBytes.AddRange(BitConverter.GetBytes(this.extra));
            discoveryMessageBytes.AddRange(BitConverter.GetBytes(this.clidata1));
            discoveryMessageBytes.AddRange(BitConverter.GetBytes(this.clidata2));

            return discoveryMessageBytes.ToArray();
        }

    }
}
