using Qualara.dciTarget.file;
using Qualara.dci;

namespace Qualara.m1503
{
    /// <summary>
    /// This class encodes test messages to the marauder
    /// </summary>
    public class Diagnostic
    {
        public enum LedColor
        {
            Black = 0,
            Red = 1,
            Green = 2,
            Yellow = 3,
            Blue = 4,
            Magenta = 5,
            Cyan = 6,
            White = 7,
            None = 8
        }
        /// <summary>
        /// Creates a PDU to set the RGB LED on the reflex LED to the specified color
        /// </summary>
        /// <param name="Color">LED Color</param>
        /// <returns>PDU</returns>
        public static byte[] LedControl(LedColor Color)
        {
            // Command 0 takes a color value from 0 to 8.
            byte[] Data = new byte[2] { 0, (byte)Color };
            return Data;
        }

        /// <summary>
        /// Creates a PDU to set the Red and Green LEDs on the dock
        /// </summary>
        /// <param name="Red"></param>
        /// <param name="Green"></param>
        /// <returns></returns>
        public static byte[] DockLed(bool Red, bool Green)
        {
            // Command 1 takes one on/off byte for each dock LED, red first.
            byte[] Data = new byte[3] { 1, Red ? (byte)1 : (byte)0, Green ? (byte)1 : (byte)0 };
            return Data;
        }

        /// <summary>
        /// Creates a PDU to turn the Vibe motor on or off
        /// </summary>
        /// <param name="On"></param>
        /// <returns></returns>
        public static byte[] Vibrate(bool On)
        {
            // Command 2 takes one on/off byte.
            byte[] Data = new byte[2] { 2, On ? (byte)1 : (byte)0 };
            return Data;
        }

        public enum TxDataRate
        {
            tx800 = 0,
            tx1600 = 1,
            tx6400 = 2,
            tx9600 = 3
        }

        /// <summary>
        /// Creates a PDU to configure the radio for sending data for FCC compliance and sets the RF codes
        /// </summary>
        /// <param name="On">true will turn on radio, false will shutoff radio</param>
        /// <param name="Freq">Center Frequency</param>
        /// <param name="Rate">ds bits per second</param>
        /// <returns>Returns a PDU as an array of bytes</returns>
        public static byte[] TxTest(bool On, uint Freq, TxDataRate Rate)
        {
            // Header bytes 0x40 and 0x10, then the on/off byte and the rate, then the frequency
            // low byte first. For example, 0x01020304 is sent as 04 03 02 01.
            byte[] b = { 0x40, 0x10, 
                            On ? (byte)1 : (byte)0, (byte)Rate,
                            (byte)((Freq >> 0) & 0xff), (byte)((Freq >> 8) & 0xff), 
                            (byte)((Freq >> 16) & 0xff), (byte)((Freq >> 24) & 0xff)
                            };

            return b;
        }
    }
}
