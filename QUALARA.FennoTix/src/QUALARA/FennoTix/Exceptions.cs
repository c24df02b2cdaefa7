using System;

namespace QUALARA.FennoTix
{
    /// <summary>A failure reported by the Dorteren system; FailCode is its native result code.</summary>
    public class DorterenException : Exception
    {
        private long m_FailCode;

        public DorterenException(long failCode, string message) : base(message)
        {
            m_FailCode = failCode;
        }

        public long FailCode
        {
            get { return m_FailCode; }
        }
    }

    /// <summary>Thrown by a client call that the native side answered with a nonzero code.</summary>
    public class GeneralException : DorterenException
    {
        public GeneralException(long failCode) : this(failCode, "Dorteren call failed with code 0x" + failCode.ToString("X8")) { }

        public GeneralException(long failCode, string message) : base(failCode, message) { }
    }

    /// <summary>A Message I failure; its code is the reply sent for the transaction.</summary>
    public class CmiException : DorterenException
    {
        public CmiException(CmiErrorCode code) : base((long)code, code.ToString()) { }
    }
}
