using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Qualara.m1503;
using Xunit;

namespace Qualara.Tests.Reflex
{
    public class ReflexDecodeTests
    {
        [Theory]
        // vector words
        [InlineData("SVX 05 00200000", "STK VEC ? 05 00200000(bch:FAIL IGNORED)")]
        [InlineData("SV1A 00012345", "STK VEC 1 ALP (sum:45 V:3 msn:18 RR:0 FT:0)")]
        [InlineData("SV2B 00000015 00000003", "STK VEC 23 BIN (m:5 HI:0 fn:1 RD:0 r:0 P:0 Z:1 PF1 fw:0 ff:0 fc:0)")]
        [InlineData("SV4S 001C4011", "STK VEC 4 SEC (MR:1 rs:1 rf:8 Rc:7)")]
        // block information words: first, 5-bit frame, 6-bit frame and the 7-bit ones (f with fext 2 or 3)
        [InlineData("D0 00000A05", "BIW (First) (nb:5 na:10 SB:0 co:0 mi:0)")]
        [InlineData("D1 00000020", "BIW (00   ) (z:1 SH:0 ZT:0)")]
        [InlineData("D1 00000A3C", "BIW (1C  1) (lr:0 ll:5)")]
        [InlineData("D1 000192DD", "BIW (1D  2) (tz:5 MT:1 DS:0 cs:3)")]
        [InlineData("D1 000803DE", "BIW (1E  2) (pv:7 tzcompliant:0 EB:1 CR:0)")]
        [InlineData("D1 0000327D", "BIW (1D  3) (fs:100)")]
        [InlineData("D1 000004FE", "BIW (1E  3) (d:9)")]
        // decoder info
        [InlineData("DV 2A012345", "DEC (VEC) (Pri:1 Add:10 F_AD0 E:0 Dat:012345)")]
        [InlineData("DM 04C123450010200503", "DEC (MSG) (Dat:012345 F_AD:2 VFRAG:3 E:0 WORD:1/32 ADDR_I:3 MSN:5)")]
        [InlineData("DCAI 03 0001 0000002A", "DEC (CFG) IADDR 03 (value=0000000042 flag=01)")]
        [InlineData("DXPF", "DEC (INF) (Problem: Time Out)")]
        // status
        [InlineData("DS 00400001", "DEC (ST1) (CC:0000 Srv:00 Idx:1)")]
        [InlineData("DS 00400800", "DEC (ST2) (PLL:1 BR:0 Lvl:0 Ft:0 Cyc:0 Srv:0 Idx:1)")]
        [InlineData("DS 20400000", "DEC (ST3) (Tx:0 BR:0 Lvl:0 Ft:0 Cyc:0 Srv:0 Idx:1)")]
        [InlineData("sb0E743", "SYS BAT:3.7V (3 bars)")]
        // schedule
        [InlineData("SSc 05 03", "Current Frame 5(action:3)")]
        [InlineData("SSa 02 14", "autocollapse (frames 2 - 20)")]
        [InlineData("SSf 03 08F0D180", "Schedule (fn:3 freq:150000000Hz)")]
        public void DecodesEachWordFamily(string line, string text)
        {
            Assert.Equal(text, MachineCode.Decode(line).GetMessageString());
        }

        [Theory]
        [InlineData("Q?")]                  // no decoder for the prefix
        [InlineData("D1 0000000E")]         // BIW frame 14 has no class
        [InlineData("DS C0000000")]         // status word with its flag bits set
        [InlineData("SV9Z 00000000")]       // no vector parser takes it
        public void UnknownLineKeepsItsText(string line)
        {
            Assert.Equal("unknown " + line, MachineCode.Decode(line).GetMessageString());
        }

        [Fact]
        public void UpdateMarksTheFrameGrid()
        {
            var pb = new PictureBox { Width = 448, Height = 248 };
            var st = new clsReflexStatus("Qualara.ReflexStatusIcons.png", pb) { FrameText = new TextBox() };
            string map = "SSm 1" + new string('0', 127);
            foreach (string line in new[] {
                map,                // base frame 0
                "SSa 02 14",        // autocollapse frames 2..19
                "D1 000003A4",      // SCI frames 3, 35, 67, 99 (sf 3, sc 5), MSI frame 8
                "D1 00040AC6",      // IS frames 10, 74 and the next ones (if 10, ic 6, IP)
                "D1 0000001F",      // CRC word: paint
                "SSc 05 03" })      // current frame 5, action rc3; frames 0..4 passed
            {
                MachineCode.Decode(line).Update(st);
            }

            byte[] status = new byte[128];
            status[0] = 1;
            for (int i = 5; i < 20; i++) status[i] = 8;
            foreach (int i in new[] { 3, 35, 67, 99 }) status[i] |= 2;
            status[8] |= 2;
            foreach (int i in new[] { 10, 11, 74, 75 }) status[i] |= 4;
            byte[] action = new byte[128];
            for (int i = 0; i < 128; i++) action[i] = 0x11;  // every frame starts drawn as 0x11
            action[5] = 3;

            Assert.Equal(status, Drawn(st, "m_FrameStatus_Disp"));
            Assert.Equal(action, Drawn(st, "m_FrameAction_Disp"));
            Assert.Equal("5", st.FrameText.Text);
        }

        // What the grid last painted.
        static byte[] Drawn(clsReflexStatus st, string field)
        {
            return (byte[])typeof(clsReflexStatus).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(st);
        }
    }
}
