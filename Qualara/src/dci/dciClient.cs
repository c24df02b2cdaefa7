namespace Qualara.dci
{
    /// <summary>
    /// Outcome of one dci file transaction between the station and the device.
    /// </summary>
    public enum dciTranResultType
    {
        Success,                             // The file transaction was successful
        Timeout,                             // The transaction timed out
        SectorViolation,                     // The has reached the end of the file is erased is now at the first free sector boundary
        ValidationFail,                      // The data failed a validation test
        WriteFail,                           // The write failed
        FileNotErased,                       // The file was not erased
        FileNotFound,		                 // The specified file is not found in the file manager
        Break,			                     // A file transaction was aborted
        SessionMismatch,                     // The session Id in the packet does not match the session Id in progress
        IllegalFileOp,                       // An illegal file operation attempted
        IllegalFileId,                       // An illegal file id
        UnknownError,
        InsufficientResources,
        ProtocolViolation,                   // Packet received not in a legal format
        BadPassword,                         // An invalid password was received
        EndofFile,                           // Attempt to read beyond the end-of-file
        DataInvalid,                         // The data check failed (file not loaded correctly)
    }

    public interface IdciClient
    {
        void Connect(dciProxy.ConnectStateType State);
        void Event(dciPdu_EvtFileStreamData Pdu);
        void Event(dciPdu_EvtTargetAlive Pdu);
   }
}
