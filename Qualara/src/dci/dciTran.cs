namespace Qualara.dci
{
    /// <summary>
    /// One request and its response, run by dciProxy: it takes the request packet from
    /// GenReqPacket, then calls one of the Respond forms.
    /// </summary>
    public abstract class dciTran
    {
        private dciPdu m_Pdu;
        private byte m_OpCode;

        protected dciTran(dciPdu Pdu)
        {
            m_Pdu = Pdu;
        }

        public dciPacket GenReqPacket(byte SeqN, uint Session, int Max)
        {
            dciPacket Packet = new dciPacket(Max);
            m_Pdu.Session = Session;
            m_Pdu.Encode(Packet);
            Packet.SeqN = SeqN;
            Packet.AddCheck();
            m_OpCode = Packet.PduOpCode;
            return Packet;
        }

        /// <summary>
        /// The response: a result other than 0 fails the transaction with that result; a packet
        /// that does not decode as the response fails it with ProtocolViolation.
        /// </summary>
        public void Respond(dciPacket Packet)
        {
            dciPdu_RspGeneral Rsp = new dciPdu_RspGeneral((byte)(m_OpCode | 0x80));
            dciPdu Pdu = RspPdu(Rsp);
            try
            {
                Rsp.Decode(Packet);
                if (Rsp.Result == 0)
                {
                    Pdu.Decode(Packet);
                }
            }
            catch (System.IO.InvalidDataException)
            {
                Fail(dciTranResultType.ProtocolViolation);
                return;
            }
            if (Rsp.Result == 0)
            {
                Complete(Pdu);
            }
            else if (System.Enum.IsDefined(typeof(dciTranResultType), (int)Rsp.Result))
            {
                Fail((dciTranResultType)Rsp.Result);
            }
            else
            {
                Fail(dciTranResultType.UnknownError);
            }
        }

        /// <summary>
        /// No response: Timeout, Break or ProtocolViolation from the proxy.
        /// </summary>
        public void Respond(dciTranResultType Result)
        {
            Fail(Result);
        }

        /// <summary>
        /// The PDU a successful response decodes into; General is the one already decoded.
        /// </summary>
        protected abstract dciPdu RspPdu(dciPdu_RspGeneral General);
        /// <summary>
        /// Hands the decoded response to the subclass's typed Complete.
        /// </summary>
        protected abstract void Complete(dciPdu Pdu);
        protected abstract void Fail(dciTranResultType Result);
    }
}
