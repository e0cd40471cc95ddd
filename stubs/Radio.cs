// Stand-in for the radio at the far end of the serial port (a device, not rebuilt; see README). It
// keeps the 16-byte blocks of shared/NOTES.md "The protocol" (block part1/part2 at part1 * 0x100 +
// part2) and answers each frame from them. Tests replace Current, read Memory and set PowerOn.
using System;
using System.Text;

namespace ClientProgrammingSoftwave.Stubs
{
    public class Radio
    {
        public const string PortName = "COM1";
        public static Radio Current = new Radio();

        /// <summary>
        /// A radio switched off answers nothing.
        /// </summary>
        public bool PowerOn = true;

        readonly byte[] memory = new byte[0x200];

        /// <summary>
        /// Factory content: the first model, band 1, no password, two channels (438.5 MHz without
        /// tones and in scan, 439 MHz with CTCSS 88.5), unused channel blocks 0xFF.
        /// </summary>
        public Radio()
        {
            for (int i = 0x100; i < memory.Length; i++)
            {
                memory[i] = 0xff;
            }
            byte[] model = Encoding.GetEncoding("GBK").GetBytes(MainForm.DEVICE_TYPE_CODE[0]);
            Array.Copy(model, memory, Math.Min(model.Length, 4));
            memory[4] = 1;
            byte[] masks = { 0xff, 0xfe, 0xff, 0xfc };
            Array.Copy(masks, 0, memory, 0x0c, 4);
            byte[] baseConfig = { 0, 3, 3, 0, 0, 0, 0, 0, 0, 0, 0xe0, 0, 0, 0, 0, 0 };
            Array.Copy(baseConfig, 0, memory, 0x60, 16);
            byte[] channel0 = { 0x1a, 0x22, 0xfa, 0xa0, 0x1a, 0x22, 0xfa, 0xa0, 0x88, 0x00, 0xff, 0xff, 0xff, 0xff, 0, 0 };
            byte[] channel1 = { 0x1a, 0x2a, 0x9b, 0xc0, 0x1a, 0x2a, 0x9b, 0xc0, 0x88, 0x50, 0x03, 0x75, 0x03, 0x75, 0, 0 };
            Array.Copy(channel0, 0, memory, 0x100, 16);
            Array.Copy(channel1, 0, memory, 0x110, 16);
        }

        public byte[] Memory
        {
            get { return (byte[])memory.Clone(); }
        }

        /// <summary>
        /// The reply to one frame, or null for none.
        /// </summary>
        public byte[] Answer(byte[] frame)
        {
            if (!PowerOn || frame.Length < 4 || frame[0] != 'L' || frame[1] != 'T' || frame[2] != 0x32)
            {
                return null;
            }
            switch (frame[3])
            {
                case 0x01:
                    return Reply(0x01, 0);
                case 0x02:
                    if (frame.Length < 21 || Checksum(frame, 4) != frame[20])
                    {
                        return null;
                    }
                    bool accepted = true;
                    for (int i = 0; i < 16; i++)
                    {
                        accepted &= frame[4 + i] == memory[0x10 + i];
                    }
                    return new byte[] { (byte)'L', (byte)'T', 0x02, (byte)(accepted ? 0x0f : 0xf0) };
                case 0x03:
                    if (frame.Length < 6)
                    {
                        return null;
                    }
                    return Reply(0x03, frame[4] * 0x100 + frame[5], frame[4], frame[5]);
                case 0x04:
                    if (frame.Length < 23 || Checksum(frame, 6) != frame[22])
                    {
                        return null;
                    }
                    Array.Copy(frame, 6, memory, frame[4] * 0x100 + frame[5], 16);
                    return new byte[] { (byte)'L', (byte)'T', 0x04, 0x0f };
                case 0x05:
                case 0x06:
                    return new byte[] { (byte)'L', (byte)'T', frame[3] };
                default:
                    return null;
            }
        }

        /// <summary>
        /// 'L', 'T', type, the given head bytes, the block at address and its checksum.
        /// </summary>
        byte[] Reply(byte type, int address, params byte[] head)
        {
            byte[] reply = new byte[3 + head.Length + 17];
            reply[0] = (byte)'L';
            reply[1] = (byte)'T';
            reply[2] = type;
            head.CopyTo(reply, 3);
            Array.Copy(memory, address, reply, 3 + head.Length, 16);
            reply[reply.Length - 1] = Checksum(reply, 3 + head.Length);
            return reply;
        }

        static byte Checksum(byte[] data, int start)
        {
            int sum = 0;
            for (int i = start; i < start + 16; i++)
            {
                sum += data[i];
            }
            return (byte)sum;
        }
    }
}
