using System;

namespace Qualara.m1503
{
    /// <summary>
    /// This class can be used to encode a PDU to change the logging mask on a marauder
    /// </summary>
    public class dci1503_LogMask
    {
        private UInt16 m_Mask;

        /// <summary>
        /// Bit numbers must be 0 to 15. Higher bits fall outside the 16-bit mask after the cast.
        /// </summary>
        private void SetBit(int bit, bool Value)
        {
            if (Value)
                m_Mask |= (UInt16)(1 << bit);
            else
                m_Mask &= (UInt16)~(1 << bit);
        }

        private bool GetBit(int bit)
        {
            if ((m_Mask & (1 << bit)) == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Bits 15, 14 and 13 choose the severity levels. Bits 0 to 5 choose the subsystems.
        /// </summary>
        public bool EnableDebug
        {
            get { return GetBit(15); }
            set { SetBit(15, value); }
        }

        public bool EnableInfo
        {
            get { return GetBit(14); }
            set { SetBit(14, value); }
        }

        public bool EnableError
        {
            get { return GetBit(13); }
            set { SetBit(13, value); }
        }

        public bool EnableSystem
        {
            get { return GetBit(0); }
            set { SetBit(0, value); }
        }

        public bool EnableFs
        {
            get { return GetBit(1); }
            set { SetBit(1, value); }
        }

        public bool EnableMsgDb
        {
            get { return GetBit(2); }
            set { SetBit(2, value); }
        }

        public bool EnableReflexControl
        {
            get { return GetBit(3); }
            set { SetBit(3, value); }
        }

        public bool EnableReflexMsg
        {
            get { return GetBit(4); }
            set { SetBit(4, value); }
        }

        public bool EnableUI
        {
            get { return GetBit(5); }
            set { SetBit(5, value); }
        }

        /// <summary>
        /// After the bits are set as desired, this method will encode a PDU that can be sent to a marauder to set the log
        /// bits as desired
        /// </summary>
        /// <returns></returns>
        public dci.dciPdu_ReqWriteData GetPdu()
        {
            // The mask is sent low byte first. For example, 0x8001 is sent as {0x01, 0x80}.
            Byte[] b = { (Byte)(this.m_Mask % 256), (Byte)(this.m_Mask / 256) };
            dci.dciPdu_ReqWriteData a = new dci.dciPdu_ReqWriteData();
            
            // The mask is written as 2 bytes at offset 0 of file 0x4001.
            a.File = 0x4001;
            a.Offset = 0;
            a.SetData(b);
            return a;
        }
    }
}
