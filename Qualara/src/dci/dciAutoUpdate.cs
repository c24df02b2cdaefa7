/*
 * Runs a firmware-update and provisioning session for one dock port as a state machine in
 * dciAutoUpdate, with the current step held in m_State. Events arrive from the dci proxy's
 * connection callbacks, from completed or failed transactions, from the image cache, from the wait
 * timer and from the monitor. Each one enters through an Event_ method that re-queues itself as a
 * Message on the actor when called off the actor's thread, so every state change runs on that one
 * thread. A typical pass starts a session, reads the ESN, reads the file directory, then erases,
 * writes, flushes and validates the boot or application image, or writes programming parameters,
 * or reads and erases the non-volatile log. It ends in FinishUpdate, which sets the LED and
 * reports to the monitor. Start must run before any queued event is acted on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Timers;
using Qualara.dci;
using System.IO;
using Qualara.m1503;



namespace Qualara.dci
{
    class dciAutoUpdate : DockMan.IQualaraDevHandlerAdv, IQualaraDeviceHandler, IdciClient, ICliSubscriber
    {
        
        /// <summary>
        /// Values of m_State. NewState arms the one-shot wait timer on entry to some of them
        /// (WaitInsert, WaitReady, WaitExecuteBoot, WaitExecuteProg, ShowSuccessLed) and clears
        /// per-device data on entry to Empty. The shown code never compares them numerically, so
        /// only their identity matters.
        /// </summary>
        public enum auStateType
        {
            WaitFiles = 0,
            Empty,
            WaitInsert,
            Starting,
            Starting2,
            Checking,
            ReadingEsn,
            ReadingFalseEsn,
            WaitReady,
            ExecutingBoot,
            WaitingNewEsn,
            WritingEsn,
            FlushingEsn,
            ReadingNVLog,
            SendingNVLog,
            ErasingNVLog,
            WaitingProgInfo,
            ReadingProgInfo,
            WritingProgInfo,
            WritingExtendedCfgInfo,
            WritingSPLInfo,
            WritingSettingsInfo,
            FlushingProgInfo,
            WaitExecuteBoot,
            ExecutingProg,
            WaitExecuteProg,
            WaitingProgConfirm,
            ErasingProg,
            WritingProg,
            FlushingProg,
            ValidatingProg,
            WaitingBootConfirm,
            ErasingBoot,
            WritingBoot,
            FlushingBoot,
            ValidatingBoot,
            ShowFailLed,
            ShowSuccessLed,
            WritingSuccessLed,
            Failed,
            Complete,
            Fault,
            Removed,
            Init
        };

        /// <summary>
        /// Maps a state to the human-readable status text that NewState and NewProgress send to the
        /// monitor. Several states share one text: both Starting states read "starting session",
        /// and every programming-info write step reads "writing programming information". Progress
        /// is used only by the two writing states. The default branch only catches values outside
        /// the enum.
        /// </summary>
        static public string StateText(auStateType State, uint Progress)
        {
            switch (State)
            {
                case auStateType.WaitFiles:         return "waiting for image files";
                case auStateType.Empty:             return "empty";
                case auStateType.WaitInsert:        return "device detected";
                case auStateType.Starting:          return "starting session";
                case auStateType.Starting2:         return "starting session";
                case auStateType.ReadingEsn:        return "reading ESN";
                case auStateType.ReadingFalseEsn:   return "reading ESN";
                case auStateType.WaitingNewEsn:     return "waiting for ESN";
                case auStateType.WritingEsn:        return "writing ESN";
                case auStateType.FlushingEsn:       return "flushing ESN";
                case auStateType.ReadingNVLog:      return "Reading Non-volatile Log";
                case auStateType.SendingNVLog:      return "Sending Non-volatile Log";
                case auStateType.ErasingNVLog:      return "Erasing Non-volatile Log";
                case auStateType.ReadingProgInfo:   return "Reading programming information";
                case auStateType.WaitingProgInfo:   return "waiting for programming information";
                case auStateType.WritingProgInfo:   return "writing programming information";
                case auStateType.WritingExtendedCfgInfo: return "writing programming information";
                case auStateType.WritingSPLInfo:    return "writing programming information";
                case auStateType.WritingSettingsInfo: return "writing programming information";
                case auStateType.FlushingProgInfo:  return "flushing programming information";
                case auStateType.Checking:          return "checking version level";
                case auStateType.WaitReady:         return "waiting on device to start";
                case auStateType.ExecutingBoot:     return "starting bootloader";
                case auStateType.WaitExecuteBoot:   return "starting bootloader";
                case auStateType.ExecutingProg:     return "starting application";
                case auStateType.WaitExecuteProg:   return "starting application";
                case auStateType.WaitingProgConfirm:return "Confirming Program Updating";
                case auStateType.ErasingProg:       return "erasing application";
                // Progress is a byte address shown in thousands with one decimal and at least
                // three integer digits. For example, Progress 32768 gives 32.768, formatted
                // "032.8", so the text is "writing application (032.8K)".
                case auStateType.WritingProg:       return "writing application (" + (Progress / 1000.0).ToString("000.0") + "K)";
                case auStateType.FlushingProg:      return "flushing writes";
                case auStateType.ValidatingProg:    return "validating application";
                case auStateType.WaitingBootConfirm:return "Confirming Bootloader Updating";
                case auStateType.ErasingBoot:       return "erasing bootloader";
                case auStateType.WritingBoot:       return "writing bootloader (" + (Progress / 1000.0).ToString("000.0") + "K)";
                case auStateType.FlushingBoot:      return "flushing writes";
                case auStateType.ValidatingBoot:    return "validating bootloader";
                case auStateType.ShowSuccessLed:    return "device current";
                case auStateType.WritingSuccessLed: return "device current";
                case auStateType.Complete:          return "device current";
                case auStateType.ShowFailLed:       return "update failed";
                case auStateType.Failed:            return "update failed";
                case auStateType.Fault:             return "system fault";
                case auStateType.Removed:           return  "dock removed";
                case auStateType.Init:              return "dock initializing";
                default:                            return "unknown";
            }
        }

        /// <summary>
        /// Compact state name without progress. Starting2, ReadingNVLog, SendingNVLog,
        /// ErasingNVLog, ReadingProgInfo, WritingExtendedCfgInfo, WritingSPLInfo and
        /// WritingSettingsInfo have no case here, so they return "Unknown". ReadingFalseEsn shares
        /// "ReadingESN" with ReadingEsn.
        /// </summary>
        static public string StateTextShort(auStateType State)
        {
            switch (State)
            {
                case auStateType.WaitFiles:         return "WaitFiles";
                case auStateType.Empty:             return "Empty";
                case auStateType.WaitInsert:        return "WaitInsert";
                case auStateType.Starting:          return "Starting";
                case auStateType.ReadingEsn:        return "ReadingESN";
                case auStateType.ReadingFalseEsn:   return "ReadingESN";
                case auStateType.WaitingNewEsn:     return "WaitingNewESN";
                case auStateType.WritingEsn:        return "WritingESN";
                case auStateType.FlushingEsn:       return "FlushingESN";
                case auStateType.WaitingProgInfo:   return "WaitingProgInfo";
                case auStateType.WritingProgInfo:   return "WritingProgInfo";
                case auStateType.FlushingProgInfo:  return "FlushingProgInfo";
                case auStateType.Checking:          return "Check";
                case auStateType.WaitReady:         return "WaitReady";
                case auStateType.ExecutingBoot:     return "ExecutingBoot";
                case auStateType.WaitExecuteBoot:   return "WaitExecuteBoot";
                case auStateType.ExecutingProg:     return "ExecutingProg";
                case auStateType.WaitExecuteProg:   return "WaitExecuteProg";
                case auStateType.WaitingProgConfirm:return "WaitingProgConfirm";
                case auStateType.ErasingProg:       return "ErasingProg";
                case auStateType.WritingProg:       return "WritingProg";
                case auStateType.FlushingProg:      return "FlushingProg";
                case auStateType.ValidatingProg:    return "ValidatingProg";
                case auStateType.WaitingBootConfirm:return "WaitingBootConfirm";
                case auStateType.ErasingBoot:       return "ErasingBoot";
                case auStateType.WritingBoot:       return "WritingBoot";
                case auStateType.FlushingBoot:      return "FlushingBoot";
                case auStateType.ValidatingBoot:    return "ValidatingBoot";
                case auStateType.ShowSuccessLed:    return "ShowSuccessLed";
                case auStateType.WritingSuccessLed: return "WritingSuccessLed";
                case auStateType.Complete:          return "Complete";
                case auStateType.ShowFailLed:       return "ShowFailLed";
                case auStateType.Failed:            return "Failed";
                case auStateType.Fault:             return "Fault";
                case auStateType.Removed:           return "Removed";
                case auStateType.Init:              return "Init";
                default:                            return "Unknown";
            }
        }

        /// <summary>
        /// An event queued onto the actor. Each constructor fills the action plus at most one
        /// payload, and the other fields keep their defaults. Execute later calls the owner's
        /// matching Event_ method on the actor thread, where InThisThread is true, so that method
        /// does the work instead of queueing again.
        /// </summary>
        private class Message : messageQ.IMessage
        {
            /// <summary>
            /// One value per Event_ entry point that can be re-posted. Execute's switch is the only
            /// place an action is turned back into a call, so a new action needs a case there too.
            /// </summary>
            public enum ActionType
            {
                Start,
                Stop,
                NewBoot,
                NewProg,
                DeviceDone,
                DeviceFail,
                DeviceInsert,
                DeviceRemove,
                EraseComplete,
                EraseFail,
                ExecuteComplete,
                ExecuteFail,
                FlushComplete,
                FlushFail,
                PortClose,
                ReadDirComplete,
                ReadDirFail,
                ReadComplete,
                ReadFail,
                StartComplete,
                StartFail,
                ValidateComplete,
                ValidateFail,
                WaitComplete,
                UpdateDeviceLed,
                UpdateDevice,
                UpdateCancel,
                WriteComplete,
                WriteFail,
                EvtTargetAlive,
                NewEsnValue,
                NewEsnCancel,
                NewEsnLed,
                NewProgValue,
                NewProgCancel,
                NVLogResponse,
                NewProgLed,
                NewMessage
            };

            ActionType m_Action;

            public dciAutoUpdate m_Owner;
            /// <summary>
            /// Session number the event was addressed to. The monitor-driven Event_ methods compare
            /// it with the current dciSession and ignore the call when they differ, so a reply
            /// meant for an earlier session has no effect.
            /// </summary>
            uint m_Session;
            cliFile m_File;
            dciPdu_RspGeneral m_RspPduGeneral;
            dciPdu_RspReadDir m_RspPduReadDir;
            dciPdu_RspStartSession m_RspPduStartSession;
            dciPdu_EvtTargetAlive m_EvtPduTargetAlive;
            m1503.dci1503_MsgDb_RxMsgRow m_Msg;
            dciTranResultType m_Result;
            String m_Esn;
            cliFile.ImageTagType m_Type;
            Qualara.DockServer.DevProgrammingInfo m_ProgInfo;
            String m_SettingsFile;
            bool m_Success;

            public Message(dciAutoUpdate Owner, ActionType Action)
            {
                m_Owner = Owner;
                m_Action = Action;
            }
            /// <summary>
            /// Used for ESN values and, with a null Esn, for the LED, cancel and programming-cancel
            /// actions that need only the session number.
            /// </summary>
            public Message(dciAutoUpdate Owner, uint Session, String Esn, ActionType Action)
            {
                m_Owner = Owner;
                m_Session = Session;
                m_Esn = Esn;
                m_Action = Action;
            }
            public Message(dciAutoUpdate Owner, uint Session, cliFile.ImageTagType Type, ActionType Action)
            {
                m_Owner = Owner;
                m_Session = Session;
                m_Type = Type;
                m_Action = Action;
            }
            /// <summary>
            /// Carries the programming values and optional settings file path that
            /// Event_NewProgrammingValue stores for the read-modify-write of the device
            /// configuration.
            /// </summary>
            public Message(dciAutoUpdate Owner, uint Session, Qualara.DockServer.DevProgrammingInfo ProgInfo, String SettingsFile, ActionType Action)
            {
                m_Owner = Owner;
                m_Session = Session;
                m_ProgInfo = ProgInfo;
                m_SettingsFile = SettingsFile;
                m_Action = Action;
            }
            /// <summary>
            /// Carries the monitor's answer to a delivered non-volatile log chunk.
            /// Event_NVLogUpdate uses it to decide between reading the next chunk and finishing.
            /// </summary>
            public Message(dciAutoUpdate Owner, uint Session, bool Success, ActionType Action)
            {
                m_Owner = Owner;
                m_Session = Session;
                m_Action = Action;
                m_Success = Success;
            }
            public Message(dciAutoUpdate Owner, ActionType Action, cliFile File)
            {
                m_Owner = Owner;
                m_Action = Action;
                m_File = File;
            }
            public Message(dciAutoUpdate Owner, ActionType Action, dciPdu_RspGeneral Pdu)
            {
                m_Owner = Owner;
                m_Action = Action;
                m_RspPduGeneral = Pdu;
            }
            public Message(dciAutoUpdate Owner, ActionType Action, dciPdu_RspReadDir Pdu)
            {
                m_Owner = Owner;
                m_Action = Action;
                m_RspPduReadDir = Pdu;
            }
            public Message(dciAutoUpdate Owner, ActionType Action, dciPdu_EvtTargetAlive Pdu)
            {
                m_Owner = Owner;
                m_Action = Action;
                m_EvtPduTargetAlive = Pdu;
            }
            public Message(dciAutoUpdate Owner, ActionType Action, m1503.dci1503_MsgDb_RxMsgRow Msg)
            {
                m_Owner = Owner;
                m_Action = Action;
                m_Msg = Msg;
            }
            public Message(dciAutoUpdate Owner, ActionType Action, dciPdu_RspStartSession Pdu)
            {
                m_Owner = Owner;
                m_Action = Action;
                m_RspPduStartSession = Pdu;
            }
            /// <summary>
            /// Failure results capture the session current at creation time, although the Fail
            /// handlers they reach take only the result value.
            /// </summary>
            public Message(dciAutoUpdate Owner, ActionType Action, dciTranResultType Result)
            {
                m_Owner = Owner;
                m_Session = Owner.dciSession;
                m_Action = Action;
                m_Result = Result;
            }

            void messageQ.IMessage.Execute()
            {
                // Until Start sets m_Running, and again after Stop_Impl clears it, every action
                // except Start is dropped here. Events that arrive while the handler is stopped
                // are lost, not held for later.
                if (m_Owner.IsRunning || (m_Action == ActionType.Start))
                {
                    switch (m_Action)
                    {
                        case ActionType.Start: m_Owner.Start_Impl(); break;
                        case ActionType.Stop: m_Owner.Stop_Impl(); break;
                        case ActionType.NewBoot: m_Owner.Event_NewBoot(m_File);   break;
                        case ActionType.NewProg: m_Owner.Event_NewProg(m_File);   break;
                        case ActionType.DeviceDone: m_Owner.Event_DeviceDone();   break;
                        case ActionType.DeviceFail: m_Owner.Event_DeviceFail();   break;
                        case ActionType.DeviceInsert: m_Owner.Event_DeviceInsert();   break;
                        case ActionType.DeviceRemove: m_Owner.Event_DeviceRemove();   break;
                        case ActionType.EraseComplete: m_Owner.Event_EraseComplete(m_RspPduGeneral);   break;
                        case ActionType.EraseFail: m_Owner.Event_EraseFail(m_Result);   break;
                        case ActionType.ExecuteComplete: m_Owner.Event_ExecuteComplete(m_RspPduGeneral);   break;
                        case ActionType.ExecuteFail: m_Owner.Event_ExecuteFail(m_Result);   break;
                        case ActionType.FlushComplete: m_Owner.Event_FlushComplete(m_RspPduGeneral);   break;
                        case ActionType.FlushFail: m_Owner.Event_FlushFail(m_Result);   break;
                        case ActionType.PortClose: m_Owner.Event_PortClose();   break;
                        case ActionType.ReadDirComplete: m_Owner.Event_ReadDirComplete(m_RspPduReadDir);   break;
                        case ActionType.ReadDirFail: m_Owner.Event_ReadDirFail(m_Result);   break;
                        case ActionType.StartComplete: m_Owner.Event_StartComplete(m_RspPduStartSession);   break;
                        case ActionType.StartFail: m_Owner.Event_StartFail(m_Result);   break;
                        case ActionType.ValidateComplete: m_Owner.Event_ValidateComplete(m_RspPduGeneral);   break;
                        case ActionType.ValidateFail: m_Owner.Event_ValidateFail(m_Result);   break;
                        case ActionType.WaitComplete: m_Owner.Event_WaitComplete();   break;
                        case ActionType.UpdateDeviceLed: m_Owner.Event_UpdateDeviceLed(m_Session);  break;
                        case ActionType.UpdateDevice: m_Owner.Event_UpdateDevice(m_Session, m_Type);  break;
                        case ActionType.UpdateCancel: m_Owner.Event_UpdateCancel(m_Session, m_Type);  break;
                        case ActionType.WriteComplete: m_Owner.Event_WriteComplete(m_RspPduGeneral);   break;
                        case ActionType.WriteFail: m_Owner.Event_WriteFail(m_Result);   break;
                        case ActionType.EvtTargetAlive: m_Owner.Event_EvtDeviceAlive(m_EvtPduTargetAlive);   break;
                        case ActionType.NewEsnCancel: m_Owner.Event_NewEsnCancel(m_Session);   break;
                        case ActionType.NewEsnValue: m_Owner.Event_NewEsnValue(m_Session, m_Esn);   break;
                        case ActionType.NewProgValue: m_Owner.Event_NewProgrammingValue(m_Session, m_ProgInfo, m_SettingsFile); break;
                        case ActionType.NewProgCancel: m_Owner.Event_NewProgrammingCancel(m_Session); break;
                        case ActionType.NVLogResponse: m_Owner.Event_NVLogUpdate(m_Session, m_Success); break;
                        case ActionType.NewProgLed: m_Owner.Event_NewProgrammingLed(m_Session); break;
                        case ActionType.ReadComplete: m_Owner.Event_ReadComplete(m_RspPduGeneral); break;
                        case ActionType.ReadFail: m_Owner.Event_ReadFail(m_Result); break;
                        case ActionType.NewEsnLed: m_Owner.Event_NewEsnLed(m_Session); break;
                        case ActionType.NewMessage: m_Owner.Event_NewMessageRx(m_Msg); break;
                    }
                }
            }
        };

        /// <summary>
        /// Binds a start-session transaction to this handler. Complete and Fail call the matching
        /// Event_ method directly from whatever thread the transaction layer uses, and that method
        /// re-posts itself to the actor. Each auTran class below follows the same pattern for its
        /// own request type.
        /// </summary>
        private sealed class auTranStartSession : dciTran_StartSession
        {
            private dciAutoUpdate m_Owner;

            public auTranStartSession(dciAutoUpdate Owner, dciPdu_ReqStartSession Pdu)
                : base(Pdu)
            {
                m_Owner = Owner;
            }

            protected override void Complete(dciPdu_RspStartSession Pdu)
            {
                m_Owner.Event_StartComplete(Pdu);
            }

            protected override void Fail(dciTranResultType Result)
            {
                m_Owner.Event_StartFail(Result);
            }
        }

        /// <summary>
        /// The directory reply drives Event_ReadDirComplete, the central decision step that
        /// compares device image versions with the cached images.
        /// </summary>
        private sealed class auTranReadDir : dciTran_ReadDir
        {
            private dciAutoUpdate m_Owner;

            public auTranReadDir(dciAutoUpdate Owner, dciPdu_ReqReadDir Pdu)
                : base(Pdu)
            {
                m_Owner = Owner;
            }

            protected override void Complete(dciPdu_RspReadDir Pdu)
            {
                m_Owner.Event_ReadDirComplete(Pdu);
            }

            protected override void Fail(dciTranResultType Result)
            {
                m_Owner.Event_ReadDirFail(Result);
            }
        }

        /// <summary>
        /// An execute request's reply only moves the machine into a wait state. The real
        /// continuation comes from the device's alive event or from the wait timeout.
        /// </summary>
        private sealed class auTranExecuteFile : dciTran_ExecuteFile
        {
            private dciAutoUpdate m_Owner;

            public auTranExecuteFile(dciAutoUpdate Owner, dciPdu_ReqExecuteFile Pdu)
                : base(Pdu)
            {
                m_Owner = Owner;
            }

            protected override void Complete(dciPdu_RspGeneral Pdu)
            {
                m_Owner.Event_ExecuteComplete(Pdu);
            }

            protected override void Fail(dciTranResultType Result)
            {
                m_Owner.Event_ExecuteFail(Result);
            }
        }

        private sealed class auTranEraseFile : dciTran_EraseFile
        {
            private dciAutoUpdate m_Owner;

            public auTranEraseFile(dciAutoUpdate Owner, dciPdu_ReqEraseFile Pdu)
                : base(Pdu)
            {
                m_Owner = Owner;
            }

            protected override void Complete(dciPdu_RspGeneral Pdu)
            {
                m_Owner.Event_EraseComplete(Pdu);
            }

            protected override void Fail(dciTranResultType Result)
            {
                m_Owner.Event_EraseFail(Result);
            }
        }

        /// <summary>
        /// Both callbacks are empty, so an erase sent this way never advances or fails the state
        /// machine, and nothing waits for its reply.
        /// </summary>
        private sealed class auTranEraseFileBlind : dciTran_EraseFile
        {
            private dciAutoUpdate m_Owner;

            public auTranEraseFileBlind(dciAutoUpdate Owner, dciPdu_ReqEraseFile Pdu)
                : base(Pdu)
            {
                m_Owner = Owner;
            }

            protected override void Complete(dciPdu_RspGeneral Pdu)
            {
            }

            protected override void Fail(dciTranResultType Result)
            {
            }
        }

        /// <summary>
        /// Flush replies drive Event_FlushComplete, which either returns to the directory check
        /// after an ESN write or moves on to validating an image.
        /// </summary>
        private sealed class auTranFlushFile : dciTran_FlushFile
        {
            private dciAutoUpdate m_Owner;

            public auTranFlushFile(dciAutoUpdate Owner, dciPdu_ReqFlushFile Pdu)
                : base(Pdu)
            {
                m_Owner = Owner;
            }

            protected override void Complete(dciPdu_RspGeneral Pdu)
            {
                m_Owner.Event_FlushComplete(Pdu);
            }

            protected override void Fail(dciTranResultType Result)
            {
                m_Owner.Event_FlushFail(Result);
            }
        }

        private sealed class auTranValidateFile : dciTran_ValidateFile
        {
            private dciAutoUpdate m_Owner;

            public auTranValidateFile(dciAutoUpdate Owner, dciPdu_ReqValidateFile Pdu)
                : base(Pdu)
            {
                m_Owner = Owner;
            }

            protected override void Complete(dciPdu_RspGeneral Pdu)
            {
                m_Owner.Event_ValidateComplete(Pdu);
            }

            protected override void Fail(dciTranResultType Result)
            {
                m_Owner.Event_ValidateFail(Result);
            }
        }

        /// <summary>
        /// Non-blind write. Its completion drives Event_WriteComplete, which advances image
        /// chunking, the ESN flush, the programming-info write chain or the success-LED clear,
        /// depending on m_State.
        /// </summary>
        private sealed class auTranWriteData : dciTran_WriteData
        {
            private dciAutoUpdate m_Owner;

            public auTranWriteData(dciAutoUpdate Owner, dciPdu_ReqWriteData Pdu)
                : base(Pdu)
            {
                m_Owner = Owner;
            }

            protected override void Complete(dciPdu_RspGeneral Pdu)
            {
                m_Owner.Event_WriteComplete(Pdu);
            }

            protected override void Fail(dciTranResultType Result)
            {
                m_Owner.Event_WriteFail(Result);
            }
        }

        /// <summary>
        /// Used for LED writes. Replies are ignored, so an LED change never advances or fails the
        /// session, while the paired non-blind write sent after it drives the next step.
        /// </summary>
        private sealed class auTranWriteDataBlind : dciTran_WriteData
        {
            private dciAutoUpdate m_Owner;

            public auTranWriteDataBlind(dciAutoUpdate Owner, dciPdu_ReqWriteData Pdu)
                : base(Pdu)
            {
                m_Owner = Owner;
            }

            protected override void Complete(dciPdu_RspGeneral Pdu)
            {
            }

            protected override void Fail(dciTranResultType Result)
            {
            }
        }

        /// <summary>
        /// Read replies reach Event_ReadComplete, which uses m_State to tell ESN, alternate-ESN,
        /// programming-info and non-volatile-log reads apart.
        /// </summary>
        private sealed class auTranReadData : dciTran_ReadData
        {
            private dciAutoUpdate m_Owner;

            public auTranReadData(dciAutoUpdate Owner, dciPdu_ReqReadData Pdu)
                : base(Pdu)
            {
                m_Owner = Owner;
            }

            protected override void Complete(dciPdu_RspGeneral Pdu)
            {
                m_Owner.Event_ReadComplete(Pdu);
            }

            protected override void Fail(dciTranResultType Result)
            {
                m_Owner.Event_ReadFail(Result);
            }
        }

        /// <summary>
        /// Keeps the file number from the request so the callbacks can pass it on. Both stream
        /// callbacks only write to the console.
        /// </summary>
        private sealed class auTranStreamFile : dciTran_StartStream
        {
            private dciAutoUpdate m_Owner;
            /// <summary>
            /// Taken from the request at construction because the reply PDU passed to Complete does
            /// not carry it.
            /// </summary>
            private int m_File;

            public auTranStreamFile(dciAutoUpdate Owner, dciPdu_ReqStartStream Pdu)
                : base(Pdu)
            {
                m_Owner = Owner;
                m_File = Pdu.File;
            }

            protected override void Complete(dciPdu_RspGeneral Pdu)
            {
                m_Owner.Event_StreamComplete(m_File, Pdu);
            }

            protected override void Fail(dciTranResultType Result)
            {
                m_Owner.Event_StreamFail(m_File, Result);
            }
        }

        /// <summary>
        /// Shared by all handlers and incremented with Interlocked in the constructor, so handlers
        /// built concurrently still get distinct numbers starting at 1. The monitor uses this
        /// number to tell docks apart.
        /// </summary>
        static int m_InstanceCount = 0;
        static byte[] m_DCommand_Led = { 0, 1 };

        /// <summary>
        /// Changed only through NewState, which keeps the wait timer, the per-device reset and the
        /// monitor's status text in step with it.
        /// </summary>
        private auStateType m_State;
        /// <summary>
        /// Mirrors the proxy's connected or disconnected report, so a repeated insert or remove
        /// event does nothing.
        /// </summary>
        private bool m_Inserted;
        private String m_PortName;
        private dciProxy m_dciProxy;
        /// <summary>
        /// One-shot timer (AutoReset false). NewState sets its interval and starts it for each
        /// waiting state. Any other state stops it.
        /// </summary>
        private System.Timers.Timer m_WaitTimer;
        /// <summary>
        /// True only when the proxy reported Ready in the constructor. Start refuses to run without
        /// it.
        /// </summary>
        private bool m_Ready;
        /// <summary>
        /// Device file targeted by the current erase, write, flush and validate chain. Throughout
        /// the class, 0x1001 is paired with the boot image map and 0x2001 with the application
        /// image map.
        /// </summary>
        private UInt16 m_FileID;
        /// <summary>
        /// Image being written. WriteNext walks its segments in order, starting from Rewind.
        /// </summary>
        private cliFile m_CurFile;
        /// <summary>
        /// Segment currently being sent. It becomes null once the image has no more segments, which
        /// ends the write loop.
        /// </summary>
        private cliFile.SegmentType m_CurrentSegment;
        /// <summary>
        /// Bytes of m_CurrentSegment already queued for writing. WriteNext resets it to 0 when it
        /// moves to a new segment.
        /// </summary>
        private int m_SegmentOffset;
        /// <summary>
        /// Largest data size per write request, set to 4096 bytes in the constructor. Longer
        /// segments are split into chunks of this size.
        /// </summary>
        private int m_MaxWriteSize;
        /// <summary>
        /// Latest cached image per model number. Event_NewProg and Event_NewBoot replace an entry
        /// when a newer delivery arrives.
        /// </summary>
        private Dictionary<UInt32, cliFile> m_MapProgFiles;
        private Dictionary<UInt32, cliFile> m_MapBootFiles;
        private ICliPublisher m_Cache;
        private ILogger m_Logger;
        private bool m_Running;
        private bool m_Disposed;
        private QualaraDeviceCodeType m_DeviceCode;
        /// <summary>
        /// Directory entries for the boot and application files from the last directory read.
        /// Event_ValidateComplete overwrites their Version after a successful write so later checks
        /// see the new image.
        /// </summary>
        private FileInfo m_fiCurBoot;
        private FileInfo m_fiCurProg;
        /// <summary>
        /// File the device reported as running at session start. Comparing its File with 0x1001 or
        /// 0x2001 tells whether the bootloader or the application is active.
        /// </summary>
        private FileInfo m_fiCurExec;
        /// <summary>
        /// Product number from the start-session reply. It is the key into both image maps.
        /// </summary>
        private UInt32 m_Model;
        private int m_InstanceNum;
        private string m_DockEsn;
        /// <summary>
        /// Device ESN as read from the device or supplied by the monitor. It is cleared on insert
        /// and on entering Empty.
        /// </summary>
        private string m_DevEsn;
        /// <summary>
        /// Alternate ESN read in the ReadingFalseEsn step. It may end up null when that read fails
        /// or its data is too short.
        /// </summary>
        private string m_FakeDevEsn;
        private string m_Description;
        /// <summary>
        /// Set when the monitor declines an update of that image type, so the directory check stops
        /// offering it. Reset on insert and on entering Empty.
        /// </summary>
        private bool m_SkipBootloader;
        private bool m_SkipFirmware;
        /// <summary>
        /// Read position in the non-volatile log. It grows by each chunk's byte count.
        /// </summary>
        private UInt32 m_NVLogOffsetPos;
        /// <summary>
        /// Parameter set built in the ReadingProgInfo step and then serialized piece by piece
        /// through the programming-info write chain.
        /// </summary>
        M1503Parameters.clsReFLEXParameters m_ReFlexParams;
        Qualara.DockServer.DevProgrammingInfo m_DataToProgram;
        string m_SettingsFileToProgram;
        private Actor m_Actor;
        /// <summary>
        /// Once set by Stop(true), status, attach and removal notifications to the monitor stop.
        /// Calls made by the Event_ handlers still happen.
        /// </summary>
        private bool m_SuppressMonitorUpdate;
        private DockMan.IQualaraDevHandlerMonAdv m_Monitor;


        /// <summary>
        /// Builds the proxy for the port and, only if it reports Ready, marks the handler
        /// startable, numbers it and announces it to the monitor. If the port is not ready the
        /// constructor returns early. m_Ready stays false, so Start does nothing, and m_InstanceNum
        /// stays 0.
        /// </summary>
        public dciAutoUpdate(String PortName, string Esn, QualaraDeviceCodeType DeviceCode, ICliPublisher Cache, Actor Actor, DockMan.IQualaraDevHandlerMonAdv Monitor, ILogger Logger)
        {
            m_Actor = Actor;
            m_DeviceCode = DeviceCode;
            m_Cache = Cache;
            m_MapProgFiles = new Dictionary<UInt32, cliFile>();
            m_MapBootFiles = new Dictionary<UInt32, cliFile>();
            m_Ready = false;
            m_PortName = PortName;
            m_Running = false;
            m_Logger = Logger;
            m_MaxWriteSize = 4096;
            m_Monitor = Monitor;
            m_DockEsn = Esn;
            m_Description = QualaraDeviceSet.CodeText(DeviceCode);
            m_State = auStateType.Starting;
            // The Elapsed handler runs on a timer thread, which is why waitTimeout goes through
            // Event_WaitComplete and its re-posting instead of touching state directly.
            m_WaitTimer = new System.Timers.Timer();
            m_WaitTimer.Interval = 1000.0;
            m_WaitTimer.Stop();
            m_WaitTimer.AutoReset = false;
            m_WaitTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.waitTimeout);
            // The proxy receives this object as its client, so its Connect and Event callbacks
            // arrive through the IdciClient methods at the end of the class.
            m_dciProxy = new dciProxy(m_Actor, this, m_PortName);
            if (!m_dciProxy.Ready)
                return;
            m_Ready = true;
            // add mediator device to list
            m_InstanceNum = System.Threading.Interlocked.Increment(ref m_InstanceCount);
            if (!m_SuppressMonitorUpdate) m_Monitor.DeviceAttached((uint)m_InstanceNum, m_DockEsn, m_Description);
        }

        private bool IsRunning
        {
            get { return m_Running; }
        }

        /// <summary>
        /// The proxy's current session number. StartSession and the start retry advance it, and the
        /// monitor receives it with each request so that later replies can be matched against it.
        /// </summary>
        public uint dciSession
        {
            get { return m_dciProxy.Session; }
        }
        /// <summary>
        /// Guarded by m_Disposed so that a second call does nothing. It releases the proxy and the
        /// timer, nulls them, and suppresses finalization. It is private and is reached from the
        /// finalizer.
        /// </summary>
        private void Dispose()
        {
            if (!m_Disposed)
            {
                m_Disposed = true;
                if (m_dciProxy != null)
                {
                    m_dciProxy.Dispose();
                    m_dciProxy = null;
                }
                if (m_WaitTimer != null)
                {
                    m_WaitTimer.Dispose();
                    m_WaitTimer = null;
                }
                GC.SuppressFinalize(this);
            }
        }

        ~dciAutoUpdate()
        {
            Dispose();
        }

        /// <summary>
        /// Runs on the actor thread from the Start message. For the two dock device codes it
        /// subscribes to both image types for models 1503 and 11503, the two models CheckFilesReady
        /// looks for. Other codes get subscriptions only once a session reports its model.
        /// WaitFiles is set before the proxy starts, so connect events that follow find the handler
        /// waiting for images.
        /// </summary>
        private void Start_Impl()
        {
            switch (m_DeviceCode)
            {
                case QualaraDeviceCodeType.M1503_BasicDock:
                case QualaraDeviceCodeType.M1503_AdvancedDock:
                    m_Cache.Subscribe(this, 1503, cliFile.ImageTagType.Prog);
                    m_Cache.Subscribe(this, 1503, cliFile.ImageTagType.Boot);
                    m_Cache.Subscribe(this, 11503, cliFile.ImageTagType.Prog);
                    m_Cache.Subscribe(this, 11503, cliFile.ImageTagType.Boot);
                    break;
            }
            NewState(auStateType.WaitFiles);
            m_dciProxy.Start();
        }

        /// <summary>
        /// Ignored when the port failed in the constructor or the handler is already running.
        /// m_Running is set here, before the Start message is queued, so a second call made before
        /// the actor runs cannot queue another Start.
        /// </summary>
        public void Start()
        {
            if (m_Ready && !m_Running)
            {
                m_Running = true;
                m_Actor.Start();
                m_Actor.AddQ(new Message(this, Message.ActionType.Start));
            }
        }

        /// <summary>
        /// Enters Removed, which most event handlers test before acting, then stops the proxy and
        /// the actor. After m_Running is cleared, Execute drops every queued action except Start.
        /// </summary>
        private void Stop_Impl()
        {
            if (m_Running)
            {
                NewState(auStateType.Removed);
                m_dciProxy.Stop();
                m_Actor.Stop();
                m_Running = false;
            }
        }

        /// <summary>
        /// The suppression flag is set at once on the calling thread, so monitor notifications stop
        /// even before the queued Stop runs. Close later checks the same flag.
        /// </summary>
        public void Stop(bool SuppressMonitorUpdates)
        {
            if (SuppressMonitorUpdates)
            {
                m_SuppressMonitorUpdate = true;
            }
            m_Actor.AddQ(new Message(this, Message.ActionType.Stop));
        }

        /// <summary>
        /// Reports m_Running, which is true from Start until the queued Stop or a port close has
        /// been processed.
        /// </summary>
        public bool IsActive()
        {
            return(m_Running);
        }

        // from IQualaraDevHandlerAdv
        public void Close()
        {
            // Reports removal under the instance number given at attach time, unless Stop(true)
            // suppressed monitor updates.
            if (!m_SuppressMonitorUpdate) m_Monitor.DeviceRemoved((uint)m_InstanceNum);
        }

        /// <summary>
        /// Entry points the monitor uses to answer requests made with UpdateAvailable, GetEsn,
        /// CheckProgramming and DevSendNVLog. Each forwards to an Event_ method that queues onto
        /// the actor and returns at once. The session number passed in is checked there against the
        /// current one.
        /// </summary>
        public void UpdateDeviceSignal(uint dciSession)
        {
            Event_UpdateDeviceLed(dciSession);
        }

        public void UpdateDevice(uint dciSession, cliFile.ImageTagType Type)
        {
            Event_UpdateDevice(dciSession, Type);
        }

        public void UpdateCancel(uint dciSession, cliFile.ImageTagType Type)
        {
            Event_UpdateCancel(dciSession, Type);
        }

        public void NewEsnCancel(uint dciSession)
        {
            Event_NewEsnCancel(dciSession);
        }

        public void NewEsnSignal(uint dciSession)
        {
            Event_NewEsnLed(dciSession);
        }

        public void NewEsnValue(uint dciSession, string Esn)
        {
            Event_NewEsnValue(dciSession, Esn);
        }
        public void NewProgValues(uint dciSession, Qualara.DockServer.DevProgrammingInfo ProgInfo, string SettingsPath)
        {
            Event_NewProgrammingValue(dciSession, ProgInfo, SettingsPath);
        }

        public void NewProgCancel(uint dciSession)
        {
            Event_NewProgrammingCancel(dciSession);
        }


        public void NewProgSignal(uint dciSession)
        {
            Event_NewProgrammingLed(dciSession);
        }

        public void NVLogUpdate(uint dciSession, bool Success)
        {
            Event_NVLogUpdate(dciSession, Success);
        }

        /// <summary>
        /// Timer thread callback. It reaches the state machine only through Event_WaitComplete's
        /// re-posting.
        /// </summary>
        private void waitTimeout(Object sender, ElapsedEventArgs e)
        {
            Event_WaitComplete();
        }

        /// <summary>
        /// Sends the running status text with a byte position. WriteNext calls it before each chunk
        /// so the monitor shows how far the image write has got.
        /// </summary>
        private void NewProgress(uint Progress)
        {
            if (!m_SuppressMonitorUpdate) m_Monitor.StatusUpdate((uint)m_InstanceNum, m_DevEsn, m_FakeDevEsn, StateText(m_State, Progress));
        }

        /// <summary>
        /// Single point of state change. It always logs to the console. When the state actually
        /// changes, it also configures the wait timer for the new state and reports the new status
        /// text to the monitor.
        /// </summary>
        private void NewState(auStateType NewState)
        {
            Console.WriteLine(m_DockEsn + ": Session: " + dciSession + " State: " + NewState);
            // Re-entering the current state does nothing beyond the console line. The timer is not
            // restarted and the monitor gets no new status.
            if (NewState != m_State)
            {
                m_State = NewState;
                // Timer lengths per waiting state: 60 s of success LED before it is cleared, 10 s
                // after insertion before a session is forced, 15 s after an execute request before
                // a session is forced, and 1 s between directory reads while files are not ready.
                if (m_State == auStateType.ShowSuccessLed)
                {
                    m_WaitTimer.Interval = 60000;
                    m_WaitTimer.Start();
                }
                else if (m_State == auStateType.WaitInsert)
                {
                    m_WaitTimer.Interval = 10000;
                    m_WaitTimer.Start();
                }
                else if (m_State == auStateType.WaitExecuteBoot)
                {
                    m_WaitTimer.Interval = 15000;
                    m_WaitTimer.Start();
                }
                else if (m_State == auStateType.WaitExecuteProg)
                {
                    m_WaitTimer.Interval = 15000;
                    m_WaitTimer.Start();
                }
                else if (m_State == auStateType.WaitReady)
                {
                    m_WaitTimer.Interval = 1000;
                    m_WaitTimer.Start();
                }
                else if (m_State == auStateType.Complete)
                {
                    m_WaitTimer.Stop();
                }
                else if (m_State == auStateType.Empty)
                {
                    m_WaitTimer.Stop();
                    m_DevEsn = "";
                    m_FakeDevEsn = "";
                    m_SkipBootloader = false;
                    m_SkipFirmware = false;
                    m_NVLogOffsetPos = 0;
                }
                else m_WaitTimer.Stop();
                if (!m_SuppressMonitorUpdate)
                {
                    // The alternate-ESN read step is not shown to the monitor. Its status stays on
                    // the ESN text until the directory check begins.
                    if(m_State != auStateType.ReadingFalseEsn)
                        m_Monitor.StatusUpdate((uint)m_InstanceNum, m_DevEsn, m_FakeDevEsn, StateText(m_State, 0));
                }
            }
        }

        /// <summary>
        /// Stops the timer first so that an alive event and a timeout cannot both start a session.
        /// It advances the session number before sending, so monitor replies carrying the old
        /// number no longer match dciSession. The request carries a fixed password.
        /// </summary>
        private void StartSession()
        {
            m_WaitTimer.Stop();

            dciPdu_ReqStartSession Session = new dciPdu_ReqStartSession();
            m_dciProxy.AdvanceSession();
            Session.Pw = "1111111111";
            auTranStartSession Tran = new auTranStartSession(this, Session);
            m_dciProxy.AddQ(Tran);
            NewState(auStateType.Starting);
        }

        /// <summary>
        /// Queues the next chunk of m_CurFile and returns true, or returns false when every segment
        /// has been sent. First rewinds the image. Worked example with a 4096-byte limit and a
        /// single 10000-byte segment at address 0x8000: calls write 4096 bytes at 0x8000, 4096 at
        /// 0x9000 and 1808 at 0xA000. The fourth call finds the offset equal to the length, fetches
        /// the next segment, gets null and returns false.
        /// </summary>
        private bool WriteNext(bool First)
        {
            if (First)
            {
                m_CurFile.Rewind();
                m_CurrentSegment = m_CurFile.Next();
                m_SegmentOffset = 0;
            }
            // The progress value is reported before the chunk is queued, so it shows the position
            // about to be written, not the amount confirmed.
            NewProgress((uint)(m_SegmentOffset + m_CurrentSegment.Address));
            // A finished segment is replaced by the next one, which can be null at the end of the
            // image.
            if (m_SegmentOffset == m_CurrentSegment.Length)
            {
                m_CurrentSegment = m_CurFile.Next();
                m_SegmentOffset = 0;
            }
            if (m_CurrentSegment == null)
                return false;

            int WriteSize = m_MaxWriteSize;
            // Clips the last chunk of a segment so a write never crosses the segment end.
            if ((m_SegmentOffset + WriteSize) > m_CurrentSegment.Length)
                WriteSize = m_CurrentSegment.Length - m_SegmentOffset;
            dciPdu_ReqWriteData Pdu = new dciPdu_ReqWriteData();
            Pdu.File = m_FileID;
            // Device offset is the segment's load address plus the bytes already sent from it. The
            // source position adds the segment's own offset into its data buffer.
            Pdu.Offset = (uint)(m_CurrentSegment.Address + m_SegmentOffset);
            Pdu.SetData(m_CurrentSegment.Data, m_CurrentSegment.Offset + m_SegmentOffset, WriteSize);
            m_SegmentOffset += WriteSize;
            auTranWriteData Tran = new auTranWriteData(this, Pdu);
            m_dciProxy.AddQ(Tran);
            return true;
        }

        /// <summary>
        /// Images count as ready when both boot and application images exist for the same model,
        /// either 1503 or 11503. Coming out of WaitFiles, the handler goes to WaitInsert if a
        /// device is connected, where the timer or an alive event starts a session, and to Empty
        /// otherwise. A device idle after a finished update re-reads its ESN on the existing
        /// session, which re-runs the whole version check against the new images.
        /// </summary>
        private void CheckFilesReady()
        {
            if ((m_MapBootFiles.ContainsKey(1503) && m_MapProgFiles.ContainsKey(1503)) 
                || (m_MapBootFiles.ContainsKey(11503) && m_MapProgFiles.ContainsKey(11503)))
            {
                if (m_State == auStateType.WaitFiles)
                {
                    if (m_Inserted)
                    {
                        NewState(auStateType.WaitInsert);
                        m_WaitTimer.Start();
                    }
                    else NewState(auStateType.Empty);
                }
                else if ((m_State == auStateType.ShowSuccessLed)
                        || (m_State == auStateType.ShowFailLed)
                        || (m_State == auStateType.Complete))
                {
                    NewState(auStateType.ReadingEsn);
                    dciPdu_ReqReadData Pdu = new dciPdu_ReqReadData();
                    Pdu.File = 0x3001;
                    Pdu.Offset = 0;
                    Pdu.Length = 0x10;
                    auTranReadData Tran = new auTranReadData(this, Pdu);
                    m_dciProxy.AddQ(Tran);
                }
            }
        }

        // dci Session Events
        private void Event_EvtDeviceAlive(dciPdu_EvtTargetAlive Pdu)
        {
            // An alive event reporting session 0 while waiting for insertion or for a restart
            // after an execute starts a session immediately instead of waiting for the timeout. In
            // every other state, or with a non-zero session, the event is ignored.
            if (m_Actor.InThisThread())
            {
                if ((m_State == auStateType.WaitExecuteBoot) && (Pdu.Session == 0))
                    StartSession();
                if ((m_State == auStateType.WaitExecuteProg) && (Pdu.Session == 0))
                    StartSession();
                if ((m_State == auStateType.WaitInsert) && (Pdu.Session == 0))
                {
                    StartSession();
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.EvtTargetAlive, Pdu));
            }
        }

        /// <summary>
        /// Reached when the proxy reports OpenFailed. It marks the dock failed unless it has
        /// already been removed.
        /// </summary>
        private void Event_DeviceFail()
        {
            if (m_Actor.InThisThread())
            {
                if (m_State != auStateType.Removed)
                {
                    NewState(auStateType.Failed);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.DeviceFail));
            }
        }


        /// <summary>
        /// Moves to Removed, the state most event handlers treat as inert.
        /// </summary>
        private void Event_DeviceDone()
        {
            if (m_Actor.InThisThread())
            {
                if (m_State != auStateType.Removed)
                {
                    NewState(auStateType.Removed);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.DeviceDone));
            }
        }



        /// <summary>
        /// Reached when the proxy reports OpenConnected. A second insert without a removal in
        /// between is ignored. Per-device data is cleared here, and the state moves to WaitInsert
        /// unless images are still missing, in which case CheckFilesReady moves it on once both
        /// images arrive.
        /// </summary>
        private void Event_DeviceInsert()
        {
            if (m_Actor.InThisThread())
            {
                if (m_State != auStateType.Removed)
                {
                    if (!m_Inserted)
                    {
                        m_Inserted = true;
                        m_dciProxy.RaiseDci(true);
                        m_DevEsn = "";
                        m_FakeDevEsn = "";
                        m_SkipBootloader = false;
                        m_SkipFirmware = false;
                        if (m_State != auStateType.WaitFiles)
                        {
                            NewState(auStateType.WaitInsert);
                        }
                    }
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.DeviceInsert));
            }
        }

        /// <summary>
        /// Reached when the proxy reports OpenDisconnected. It clears m_Inserted and returns to
        /// Empty, whose entry in NewState wipes the device data, unless the handler is still
        /// waiting for images.
        /// </summary>
        private void Event_DeviceRemove()
        {
            if (m_Actor.InThisThread())
            {
                if (m_State != auStateType.Removed)
                {
                    if (m_Inserted)
                    {
                        m_Inserted = false;
                        m_dciProxy.RaiseDci(false);
                        if (m_State != auStateType.WaitFiles)
                        {
                            NewState(auStateType.Empty);
                        }
                    }
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.DeviceRemove));
            }
        }
        /// <summary>
        /// A closed port stops the handler on the actor thread, the same path as a queued Stop.
        /// </summary>
        private void Event_PortClose()
        {
            if (m_Actor.InThisThread())
            {
                Stop_Impl();
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.PortClose));
            }
        }
        /// <summary>
        /// Streamed message rows go straight to the monitor with the current session and device
        /// ESN, in any state.
        /// </summary>
        private void Event_NewMessageRx(m1503.dci1503_MsgDb_RxMsgRow Msg)
        {
            if (m_Actor.InThisThread())
            {
                m_Monitor.MessageReceived(dciSession, m_DevEsn, Msg);
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.NewMessage, Msg));
            }
        }
        /// <summary>
        /// The execute reply only moves to the matching wait state, which arms a 15 s timer.
        /// Whichever comes first, an alive event with session 0 or the timeout, starts a fresh
        /// session. That session rereads the ESN and directory with the newly running file.
        /// </summary>
        public void Event_ExecuteComplete(dciPdu_RspGeneral Pdu)
        {
            if (m_Actor.InThisThread())
            {
                if (m_State == auStateType.ExecutingBoot)
                {
                    NewState(auStateType.WaitExecuteBoot);
                }
                else if (m_State == auStateType.ExecutingProg)
                {
                    NewState(auStateType.WaitExecuteProg);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.ExecuteComplete, Pdu));
            }
        }

        /// <summary>
        /// A failed execute ends the update as failed unless no device is present or the handler
        /// was removed.
        /// </summary>
        private void Event_ExecuteFail(dciTranResultType Result)
        {
            if (m_Actor.InThisThread())
            {
                if ((m_State != auStateType.Empty) && (m_State != auStateType.Removed))
                {
                    FinishUpdate(false);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.ExecuteFail, Result));
            }
        }

        public void Event_WaitComplete()
        {
            // Only the listed states react. A timeout that lands after the state has moved on is
            // ignored.
            if (m_Actor.InThisThread())
            {
                switch (m_State)
                {
                    case auStateType.WaitInsert:
                    case auStateType.WaitExecuteBoot:
                    case auStateType.WaitExecuteProg:
                        Console.WriteLine(m_DockEsn + ": Session: " + dciSession + " Starting Timeout " + m_State);
                        StartSession();
                        break;
                    // While directory entries report not-ready, the directory is read again after
                    // each 1 s wait until they are ready or the read fails.
                    case auStateType.WaitReady:
                        NewState(auStateType.Checking);
                        dciPdu_ReqReadDir Pdu = new dciPdu_ReqReadDir();
                        auTranReadDir Tran = new auTranReadDir(this, Pdu);
                        m_dciProxy.AddQ(Tran);
                        break;
                    // After the success LED has shown for 60 s, it is cleared with a non-blind
                    // write, whose completion moves WritingSuccessLed to Complete.
                    case auStateType.ShowSuccessLed:
                        dciPdu_ReqWriteData ClearTranPdu = new dciPdu_ReqWriteData();
                        ClearTranPdu.File = 0x4200;
                        ClearTranPdu.Offset = 0;
                        ClearTranPdu.SetData(Diagnostic.LedControl(Diagnostic.LedColor.None));
                        dciTran ClearTran = new auTranWriteData(this, ClearTranPdu);
                        m_dciProxy.AddQ(ClearTran);
                        NewState(auStateType.WritingSuccessLed);
                        break;
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.WaitComplete));
            }
        }

        /// <summary>
        /// Records the running file and the model from the reply. If either image for that model is
        /// missing from the cache, the handler subscribes to it and waits in WaitFiles. Otherwise
        /// it reads 16 bytes from file 0x3001, the device's ESN, to begin the check.
        /// </summary>
        private void Event_StartComplete(dciPdu_RspStartSession Pdu)
        {
            if (m_Actor.InThisThread())
            {
                if (m_State != auStateType.Removed)
                {
                    m_fiCurExec = Pdu.ExecFile;
                    m_Model = Pdu.Product;
                    Console.WriteLine(m_DockEsn + ": Session: " + dciSession + " Started, ModelID: " + m_Model);
                    // CheckFilesReady only recognises models 1503 and 11503, so for any other
                    // model a delivery of both images does not by itself restart the session.
                    if((!m_MapBootFiles.ContainsKey(m_Model)) || (!m_MapProgFiles.ContainsKey(m_Model)))
                    {
                        NewState(auStateType.WaitFiles);
                        m_Cache.Subscribe(this, m_Model, cliFile.ImageTagType.Prog);
                        m_Cache.Subscribe(this, m_Model, cliFile.ImageTagType.Boot);
                        return;
                    }
                    NewState(auStateType.ReadingEsn);
                    dciPdu_ReqReadData Pdu2 = new dciPdu_ReqReadData();
                    Pdu2.File = 0x3001;
                    Pdu2.Offset = 0;
                    Pdu2.Length = 0x10;
                    auTranReadData Tran = new auTranReadData(this, Pdu2);
                    m_dciProxy.AddQ(Tran);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.StartComplete, Pdu));
            }
        }

        /// <summary>
        /// Tries one restart before giving up. A failure while in Starting sends a new request
        /// under a new session number and moves to Starting2. A failure in Starting2, or in any
        /// later state, ends with FinishUpdate(false). With no device present, or after removal,
        /// nothing happens.
        /// </summary>
        private void Event_StartFail(dciTranResultType Result)
        {
            if (m_Actor.InThisThread())
            {
                Console.WriteLine(m_DockEsn + ": FAIL: " + dciSession + " Start Failed: " + Result + "(" + m_State + ")");
                if ((m_State != auStateType.Empty) && (m_State != auStateType.Removed) && (m_State != auStateType.Starting))
                {
                    FinishUpdate(false);
                }
                else if ((m_State != auStateType.Empty) && (m_State != auStateType.Removed))
                {
                    Console.WriteLine(m_DockEsn + ": FAIL: " + dciSession + " Start Failed: " + Result + "(" + m_State + ") - Trying again");
                    dciPdu_ReqStartSession ReTryPdu = new dciPdu_ReqStartSession();
                    m_dciProxy.AdvanceSession();
                    ReTryPdu.Pw = "1111111111";
                    auTranStartSession ReTryTran = new auTranStartSession(this, ReTryPdu);
                    m_dciProxy.AddQ(ReTryTran);
                    NewState(auStateType.Starting2);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.StartFail, Result));
            }
        }
        /// <summary>
        /// Central decision after every directory read. If either entry is missing, the update
        /// fails. If either is not ready, the handler waits and rereads. If either is invalid, it
        /// rewrites without asking, from the bootloader. If versions differ, it asks the monitor to
        /// confirm, from the bootloader. If everything is current, it runs the application and then
        /// offers programming. For example, with the application running, device boot version 5,
        /// cached boot version 6 and equal application versions, the handler executes 0x1001, waits
        /// for the restart and starts a new session. The next pass finds the bootloader running and
        /// moves to WaitingBootConfirm.
        /// </summary>
        private void Event_ReadDirComplete(dciPdu_RspReadDir Pdu)
        {
            if (m_Actor.InThisThread())
            {
                if (m_State != auStateType.Removed)
                {
                    m_fiCurBoot = Pdu.FindEntry(0x1001);
                    m_fiCurProg = Pdu.FindEntry(0x2001);
                    // Missing entries end the update as failed, whatever the versions.
                    if ((m_fiCurBoot == null) || (m_fiCurProg == null))
                    {
                        FinishUpdate(false);
                    }
                    else if (m_fiCurBoot.FlagNotReady || m_fiCurProg.FlagNotReady)
                    {
                        NewState(auStateType.WaitReady);
                    }
                    else if (m_fiCurBoot.FlagInvalid || m_fiCurProg.FlagInvalid)
                    {
                        // Invalid images are only written while the bootloader is running, so an
                        // application that is running is first replaced by executing 0x1001. The
                        // restart leads back here through a new session.
                        if (m_fiCurExec.File != 0x1001)
                        {
                            dciPdu_ReqExecuteFile Pdu2 = new dciPdu_ReqExecuteFile();
                            Pdu2.File = 0x1001;
                            auTranExecuteFile Tran = new auTranExecuteFile(this, Pdu2);
                            m_dciProxy.AddQ(Tran);
                            NewState(auStateType.ExecutingBoot);
                        }
                        else
                        {
                          
                            dciPdu_ReqEraseFile Pdu2 = new dciPdu_ReqEraseFile();
                            auStateType EraseState;
                            // The boot image takes priority when it is older than the cached one
                            // or is itself invalid. Otherwise the application image is rewritten.
                            // No monitor confirmation is requested on this path.
                            if((m_fiCurBoot.Version < m_MapBootFiles[m_Model].Version) || m_fiCurBoot.FlagInvalid)
                            {
                                m_CurFile = m_MapBootFiles[m_Model]; // force boot file
                                Pdu2.File = 0x1001;
                                m_FileID = 0x1001;
                                EraseState = auStateType.ErasingBoot;
                            }
                            else
                            {
                                m_CurFile = m_MapProgFiles[m_Model]; // force prog file
                                Pdu2.File = 0x2001;
                                m_FileID = 0x2001;
                                EraseState = auStateType.ErasingProg;
                            }
                            auTranEraseFile Tran = new auTranEraseFile(this, Pdu2);
                            m_dciProxy.AddQ(Tran);
                            NewState(EraseState);
                        }
                    }
                    else if ((m_fiCurBoot.Version < m_MapBootFiles[m_Model].Version && !m_SkipBootloader) ||
                        (m_fiCurProg.Version != m_MapProgFiles[m_Model].Version && !m_SkipFirmware))
                    {
                        // The boot image counts as outdated only when its version is lower than
                        // the cached one, while the application counts as outdated on any
                        // difference, so an application can also be downgraded. Either update is
                        // left out once the monitor has declined it.
                        if (m_fiCurExec.File != 0x1001)
                        {
                            dciPdu_ReqExecuteFile Pdu2 = new dciPdu_ReqExecuteFile();
                            Pdu2.File = 0x1001;
                            auTranExecuteFile Tran = new auTranExecuteFile(this, Pdu2);
                            m_dciProxy.AddQ(Tran);
                            NewState(auStateType.ExecutingBoot);
                        }
                        else if (m_fiCurBoot.Version < m_MapBootFiles[m_Model].Version && !m_SkipBootloader)
                        {
                            // Waits for the monitor's UpdateDevice or UpdateCancel for this
                            // session. Until then, UpdateDeviceSignal may show the blue LED.
                            NewState(auStateType.WaitingBootConfirm);
                            m_Monitor.UpdateAvailable(this, dciSession, m_DevEsn, cliFile.ImageTagType.Boot, m_MapBootFiles[m_Model].Version, m_fiCurBoot.Version);
                        }
                        else if (m_fiCurProg.Version != m_MapProgFiles[m_Model].Version && !m_SkipFirmware)
                        {
                            NewState(auStateType.WaitingProgConfirm);
                            m_Monitor.UpdateAvailable(this, dciSession, m_DevEsn, cliFile.ImageTagType.Prog, m_MapProgFiles[m_Model].Version, m_fiCurProg.Version);
                        }
                        else
                        {
                            dciPdu_ReqExecuteFile Pdu2 = new dciPdu_ReqExecuteFile();
                            Pdu2.File = 0x2001; // go to application 
                            auTranExecuteFile Tran = new auTranExecuteFile(this, Pdu2);
                            m_dciProxy.AddQ(Tran);
                            NewState(auStateType.ExecutingProg);
                        }
                        
                    }
                    else
                    {
                        // With everything current, the application must be running before
                        // programming is offered. Executing it leads to a new session and another
                        // pass through this check.
                        if (m_fiCurExec.File != 0x2001)
                        {
                            dciPdu_ReqExecuteFile Pdu2 = new dciPdu_ReqExecuteFile();
                            Pdu2.File = 0x2001; // go to application
                            auTranExecuteFile Tran = new auTranExecuteFile(this, Pdu2);
                            m_dciProxy.AddQ(Tran);
                            NewState(auStateType.ExecutingProg);
                        }
                        else
                        {
                            // The state stays Checking. The monitor answers with NewProgValues to
                            // program parameters or NewProgCancel to read the non-volatile log,
                            // and both are accepted only in Checking.
                            m_Monitor.CheckProgramming(this, dciSession, m_DevEsn);
                        }
                    }
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.ReadDirComplete, Pdu));
            }
        }

        /// <summary>
        /// A failed directory read ends the update as failed unless the handler was removed.
        /// </summary>
        private void Event_ReadDirFail(dciTranResultType Result)
        {
            if (m_Actor.InThisThread())
            {
                if (m_State != auStateType.Removed)
                {
                    FinishUpdate(false);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.ReadDirFail, Result));
            }
        }

        /// <summary>
        /// Completion of the log erase ends the log path with success. For an image erase, the
        /// first chunk is queued and the state moves to writing. An image with no segments goes
        /// straight to validation.
        /// </summary>
        private void Event_EraseComplete(dciPdu_RspGeneral Pdu)
        {
            if (m_Actor.InThisThread())
            {
                if (m_State == auStateType.ErasingNVLog)
                {
                    FinishUpdate(true);
                }
                else if (m_State != auStateType.Removed)
                {
                    auStateType NextState;
                    if (WriteNext(true))
                    {
                        // The erase state decides whether the boot or the application variant of
                        // the next state follows, so m_State must still be the erase state here.
                        NextState = (m_State == auStateType.ErasingBoot) ? auStateType.WritingBoot : auStateType.WritingProg;
                    }
                    else
                    {
                        dciPdu_ReqValidateFile Pdu2 = new dciPdu_ReqValidateFile();
                        Pdu2.File = m_FileID;
                        auTranValidateFile Tran = new auTranValidateFile(this, Pdu2);
                        m_dciProxy.AddQ(Tran);
                        NextState = (m_State == auStateType.ErasingBoot) ? auStateType.ValidatingBoot : auStateType.ValidatingProg;
                    }
                    NewState(NextState);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.EraseComplete, Pdu));
            }
        }


        private void Event_EraseFail(dciTranResultType Result)
        {
            if (m_Actor.InThisThread())
            {
                if (m_State != auStateType.Removed)
                {
                    FinishUpdate(false);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.EraseFail, Result));
            }
        }

        /// <summary>
        /// Dispatches read replies by state, because ESN, alternate-ESN, programming-info and log
        /// reads all complete through this one callback.
        /// </summary>
        private void Event_ReadComplete(dciPdu_RspGeneral Pdu)
        {
            if (m_Actor.InThisThread())
            {
                if (m_State == auStateType.ReadingEsn)
                {
                    bool EsnFalse = true;
                    Nullable<ArraySegment<Byte>> Data;
                    Data = Pdu.Data;
                    // The ESN read must return exactly 16 bytes, or the update fails.
                    if (!Data.HasValue || !(Data.Value.Count == 16))
                    {
                        FinishUpdate(false);
                        return;
                    }

                    // An ESN whose 16 bytes are all 0xFF counts as unset. A single byte of any
                    // other value makes it a real ESN.
                    for (int Index = 0; Index != 16; Index++)
                    {
                        if (((ArraySegment<Byte>)Data).Array[((ArraySegment<Byte>)Data).Offset + Index] != 0xff)
                        {
                            EsnFalse = false;
                            break;
                        }
                    }

                    // An unset ESN is written only while the bootloader is running. If the
                    // application is running, the bootloader is executed first, and the ESN read
                    // repeats after the restart.
                    if (EsnFalse)
                    {
                        if (m_fiCurExec.File != 0x1001)
                        {
                            NewState(auStateType.ExecutingBoot);
                            dciPdu_ReqExecuteFile Pdu2 = new dciPdu_ReqExecuteFile();
                            Pdu2.File = 0x1001;
                            auTranExecuteFile Tran = new auTranExecuteFile(this, Pdu2);
                            m_dciProxy.AddQ(Tran);
                        }
                        else
                        {
                            NewState(auStateType.WaitingNewEsn);
                            // The monitor answers with NewEsnValue or NewEsnCancel for this
                            // session.
                            m_Monitor.GetEsn(this, dciSession);
                        }
                    }
                    else
                    {
                        // The 16 bytes are decoded as ASCII and stripped of trailing and leading
                        // NULs and whitespace, so a padded ESN compares cleanly.
                        String Esn = System.Text.Encoding.ASCII.GetString(((ArraySegment<Byte>)Data).Array, ((ArraySegment<Byte>)Data).Offset, ((ArraySegment<Byte>)Data).Count);
                        m_DevEsn = Esn.Trim(new char[] { (char)'\0', (char)'\r', (char)'\n', (char)'\t', (char)' ' });
                        // From the application, the alternate ESN is read as 16 bytes from file
                        // 0x3000.
                        if (m_fiCurExec.File != 0x1001)
                        {
                            NewState(auStateType.ReadingFalseEsn);
                            dciPdu_ReqReadData Pdu2 = new dciPdu_ReqReadData();
                            Pdu2.File = 0x3000;
                            Pdu2.Offset = 0;
                            Pdu2.Length = 0x10;
                            auTranReadData Tran = new auTranReadData(this, Pdu2);
                            m_dciProxy.AddQ(Tran);
                        }
                        else if (m_fiCurExec.Version > 0x10100E5F) // only have strings in bootloaders after this version
                        {
                            // From a newer bootloader, the whole of file 0x3003 is requested and
                            // the alternate ESN is taken from inside it in the ReadingFalseEsn
                            // branch below.
                            NewState(auStateType.ReadingFalseEsn);
                            dciPdu_ReqReadData Pdu2 = new dciPdu_ReqReadData();
                            Pdu2.File = 0x3003;
                            Pdu2.Offset = 0;
                            Pdu2.Length = 0xffff;
                            auTranReadData Tran = new auTranReadData(this, Pdu2);
                            m_dciProxy.AddQ(Tran);
                        }
                        else
                        {
                            // Older bootloaders skip the alternate ESN and go straight to the
                            // directory check.
                            NewState(auStateType.Checking);
                            dciPdu_ReqReadDir Pdu2 = new dciPdu_ReqReadDir();
                            auTranReadDir Tran = new auTranReadDir(this, Pdu2);
                            m_dciProxy.AddQ(Tran);
                        }
                    }
                }
                else if (m_State == auStateType.ReadingFalseEsn)
                {
                    // From the application, the alternate ESN is kept only when exactly 16 bytes
                    // came back. Otherwise any earlier value stays.
                    if (m_fiCurExec.File != 0x1001)
                    {
                        Nullable<ArraySegment<Byte>> Data = Pdu.Data;
                        if (Data.HasValue && (Data.Value.Count == 16))
                        {
                            String Esn = System.Text.Encoding.ASCII.GetString(((ArraySegment<Byte>)Data).Array, ((ArraySegment<Byte>)Data).Offset, ((ArraySegment<Byte>)Data).Count);
                            m_FakeDevEsn = Esn.Trim(new char[] { (char)'\0', (char)'\r', (char)'\n', (char)'\t', (char)' ' });
                        }
                    }
                    else
                    {
                        Nullable<ArraySegment<Byte>> Data = Pdu.Data;
                        if (Data.HasValue)
                        {
                            try
                            {
                                // Takes 17 ASCII characters starting 0x16 bytes into the returned
                                // data. If the data is too short, GetString throws, and the catch
                                // leaves the alternate ESN null.
                                String Esn = System.Text.Encoding.ASCII.GetString(((ArraySegment<Byte>)Data).Array, ((ArraySegment<Byte>)Data).Offset + 0x16, 17);
                                m_FakeDevEsn = Esn.Trim(new char[] { (char)'\0', (char)'\r', (char)'\n', (char)'\t', (char)' ' });
                            }
                            catch (Exception)
                            {
                                m_FakeDevEsn = null;
                            }
                        }
                    }
                    // Whatever the alternate-ESN outcome, the session continues to the directory
                    // check.
                    NewState(auStateType.Checking);
                    dciPdu_ReqReadDir Pdu2 = new dciPdu_ReqReadDir();
                    auTranReadDir Tran = new auTranReadDir(this, Pdu2);
                    m_dciProxy.AddQ(Tran);
                }
                else if (m_State == auStateType.ReadingProgInfo)
                {
                    // Builds the parameter set for writing: starts from defaults, replaces them
                    // with the settings file when one is given, then overlays the core
                    // configuration just read from the device.
                    m_ReFlexParams = new M1503Parameters.clsReFLEXParameters();

                    // Settings-file errors are only logged to the console, and the defaults
                    // created above are kept.
                    if (m_SettingsFileToProgram != null && m_SettingsFileToProgram.Length != 0)
                    {
                        try
                        {
                            System.Xml.Serialization.XmlSerializer deserializer = new System.Xml.Serialization.XmlSerializer(typeof(M1503Parameters.clsReFLEXParameters));
                            System.IO.TextReader file = new System.IO.StreamReader(m_SettingsFileToProgram);
                            M1503Parameters.clsReFLEXParameters ReadConfig = (M1503Parameters.clsReFLEXParameters)deserializer.Deserialize(file);
                            file.Close();
                            m_ReFlexParams = ReadConfig;
                        }
                        catch (System.Exception ex)
                        {
                            Console.WriteLine(ex.ToString());
                        }
                    }

                    // The device's current core configuration is loaded before the monitor's
                    // values are applied, so fields the monitor does not supply keep the device's
                    // values.
                    m_ReFlexParams.SetCoreConfig(Pdu.Data.Value);
                    m_ReFlexParams.PAddr = (int)m_DataToProgram.PAddr;
                    m_ReFlexParams.Hix = (int)m_DataToProgram.Hix;
                    m_ReFlexParams.InputPassword = m_DataToProgram.Password;

                    // Scan, SPID and key lists are each replaced by a single entry built from the
                    // monitor's values, discarding whatever the device or the settings file held.
                    m_ReFlexParams.ScanList.Clear();
                    M1503Parameters.GslType NewGsl = new M1503Parameters.GslType();
                    NewGsl.freq = m_DataToProgram.Freq;
                    NewGsl.index = 0;
                    NewGsl.spacing = 5;
                    m_ReFlexParams.ScanList.Add(NewGsl);

                    m_ReFlexParams.SpidList.Clear();
                    M1503Parameters.Spid NewSpid = new M1503Parameters.Spid();
                    NewSpid.spid = Convert.ToInt32(m_DataToProgram.Spid);
                    NewSpid.index = 0;
                    NewSpid.zoneid = 0;
                    NewSpid.SType = M1503Parameters.SpidType.Primary;
                    m_ReFlexParams.SpidList.Add(NewSpid);

                    m_ReFlexParams.KeyList.Clear();
                    M1503Parameters.EncryptionKeyType NewKey = new M1503Parameters.EncryptionKeyType();
                    NewKey.KeyIndex = 0;
                    // The encryption key arrives as a hex string and is converted to bytes here.
                    NewKey.KeyValue = QualaraConvert.ByteArrayFromHexString(m_DataToProgram.EncryptionKey); ;
                    m_ReFlexParams.KeyList.Add(NewKey);

                    // Writing the core configuration back to file 0x4010 starts the write chain
                    // that Event_WriteComplete continues step by step.
                    NewState(auStateType.WritingProgInfo);
                    dciPdu_ReqWriteData WritePdu = new dciPdu_ReqWriteData();
                    WritePdu.Session = dciSession;
                    WritePdu.File = 0x4010;
                    ArraySegment<byte> ConfigData = m_ReFlexParams.GetCoreConfig();
                    WritePdu.SetData(ConfigData.Array, ConfigData.Offset, ConfigData.Count);
                    auTranWriteData WriteTran = new auTranWriteData(this, WritePdu);
                    m_dciProxy.AddQ(WriteTran);
                }
                else if (m_State == auStateType.ReadingNVLog)
                {
                    // The chunk's byte count advances the read position before the data goes to
                    // the monitor. For example, a 77535-byte log is read at offsets 0 and 65535,
                    // and the next read at 77535 fails with EndofFile.
                    NewState(auStateType.SendingNVLog);
                    m_NVLogOffsetPos += (uint)Pdu.Data.Value.Count;
                    Console.WriteLine("NVLOG=" + Pdu.Data.Value.Count + " Bytes");
                    m_Monitor.DevSendNVLog(this, dciSession, m_DevEsn, Pdu.Data.Value);
                    Console.WriteLine("NVLOG=" + Pdu.Data.Value.Count + " Bytes");
                }
                else FinishUpdate(false);
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.ReadComplete, Pdu));
            }
        }

        /// <summary>
        /// An EndofFile failure during the log read is the normal end of the log and leads to
        /// erasing file 0x4002. A FileNotFound during the alternate-ESN read clears that ESN and
        /// continues to the directory check. Any other failure ends the update as failed unless the
        /// handler was removed.
        /// </summary>
        void Event_ReadFail(dciTranResultType Result)
        {
            if (m_Actor.InThisThread())
            {
                if (Result == dciTranResultType.EndofFile && m_State == auStateType.ReadingNVLog)
                {
                    dciPdu_ReqEraseFile Pdu = new dciPdu_ReqEraseFile();
                    Pdu.File = 0x4002;
                    NewState(auStateType.ErasingNVLog);
                    auTranEraseFile Tran = new auTranEraseFile(this, Pdu);
                    m_dciProxy.AddQ(Tran);
                }
                else if (Result == dciTranResultType.FileNotFound && m_State == auStateType.ReadingFalseEsn)
                {
                    m_FakeDevEsn = null;
                    NewState(auStateType.Checking);
                    dciPdu_ReqReadDir Pdu1 = new dciPdu_ReqReadDir();
                    auTranReadDir Tran = new auTranReadDir(this, Pdu1);
                    m_dciProxy.AddQ(Tran);
                }
                else if (m_State != auStateType.Removed)
                {
                    FinishUpdate(false);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.ReadFail, Result));
            }
        }

        /// <summary>
        /// Stream replies only log. Streamed data itself arrives through IdciClient.Event for file
        /// 0x4201.
        /// </summary>
        void Event_StreamComplete(int File, dciPdu_RspGeneral Pdu)
        {
            Console.WriteLine("Streaming Data now!");
        }

        void Event_StreamFail(int File, dciTranResultType Result)
        {
            Console.WriteLine("Streaming Data Failed! " + Result);
        }


        // Write Complete Events
        private void Event_WriteComplete(dciPdu_RspGeneral Pdu)
        {
            // Completion of any non-blind write lands here, and m_State decides what it finished.
            // In order: the success-LED clear, the ESN write, each programming-info write, and
            // otherwise an image chunk.
            if (m_Actor.InThisThread())
            {
                if (m_State == auStateType.WritingSuccessLed)
                {
                    NewState(auStateType.Complete);
                }
                else if (m_State == auStateType.WritingEsn)
                {
                    // The written ESN is flushed before the session goes on to the directory
                    // check.
                    NewState(auStateType.FlushingEsn);
                    dciPdu_ReqFlushFile FlushPdu = new dciPdu_ReqFlushFile();
                    FlushPdu.File = 0x3001;
                    auTranFlushFile FlushTran = new auTranFlushFile(this, FlushPdu);
                    m_dciProxy.AddQ(FlushTran);
                }
                else if (m_State == auStateType.WritingProgInfo)
                {
                    // The state becomes WritingExtendedCfgInfo in both branches. The extended, SPL
                    // and settings blocks are written only when a settings file was given. Without
                    // one, the chain stops after the core configuration and the application is
                    // executed.
                    NewState(auStateType.WritingExtendedCfgInfo);
                    if (m_SettingsFileToProgram != null && m_SettingsFileToProgram.Length > 0)
                    {
                        dciPdu_ReqWriteData WritePdu = new dciPdu_ReqWriteData();
                        WritePdu.Session = dciSession;
                        WritePdu.File = 0x4013;
                        ArraySegment<byte> ConfigData = m_ReFlexParams.GetExtendedConfig2();
                        WritePdu.SetData(ConfigData.Array, ConfigData.Offset, ConfigData.Count);
                        auTranWriteData WriteTran = new auTranWriteData(this, WritePdu);
                        m_dciProxy.AddQ(WriteTran);
                    }
                    else
                    {
                        // The monitor is told programming is done before the application is
                        // executed, so the report does not depend on the execute succeeding.
                        m_Monitor.ProgrammingSyned(dciSession, m_DevEsn);
                        dciPdu_ReqExecuteFile Pdu2 = new dciPdu_ReqExecuteFile();
                        Pdu2.File = 0x2001;
                        auTranExecuteFile Tran = new auTranExecuteFile(this, Pdu2);
                        m_dciProxy.AddQ(Tran);
                        NewState(auStateType.ExecutingProg);
                    }
                }
                else if (m_State == auStateType.WritingExtendedCfgInfo)
                {
                    // After the extended block, the SPL block from the same parameter set goes to
                    // file 0x4020.
                    NewState(auStateType.WritingSPLInfo);
                    dciPdu_ReqWriteData WritePdu = new dciPdu_ReqWriteData();
                    WritePdu.Session = dciSession;
                    WritePdu.File = 0x4020;
                    ArraySegment<byte> ConfigData = m_ReFlexParams.GetSPLConfig();
                    WritePdu.SetData(ConfigData.Array, ConfigData.Offset, ConfigData.Count);
                    auTranWriteData WriteTran = new auTranWriteData(this, WritePdu);
                    m_dciProxy.AddQ(WriteTran);
                }
                else if (m_State == auStateType.WritingSPLInfo)
                {
                    // Last block of the chain, the settings block, goes to file 0x4100. Its
                    // completion reaches the WritingSettingsInfo branch below.
                    NewState(auStateType.WritingSettingsInfo);
                    dciPdu_ReqWriteData WritePdu = new dciPdu_ReqWriteData();
                    WritePdu.Session = dciSession;
                    WritePdu.File = 0x4100;
                    ArraySegment<byte> ConfigData = m_ReFlexParams.GetSettingsConfig();
                    WritePdu.SetData(ConfigData.Array, ConfigData.Offset, ConfigData.Count);
                    auTranWriteData WriteTran = new auTranWriteData(this, WritePdu);
                    m_dciProxy.AddQ(WriteTran);
                }
                else if (m_State == auStateType.WritingSettingsInfo)
                {
                    m_Monitor.ProgrammingSyned(dciSession, m_DevEsn);
                    dciPdu_ReqExecuteFile Pdu2 = new dciPdu_ReqExecuteFile();
                    Pdu2.File = 0x2001;
                    auTranExecuteFile Tran = new auTranExecuteFile(this, Pdu2);
                    m_dciProxy.AddQ(Tran);
                    NewState(auStateType.ExecutingProg);
                }
                else if (!WriteNext(false))
                {
                    // Every chunk of the image is now acknowledged, so the target file is flushed.
                    // The writing state picks the boot or the application flush state.
                    NewState((m_State == auStateType.WritingBoot) ? auStateType.FlushingBoot : auStateType.FlushingProg);
                    dciPdu_ReqFlushFile FlushPdu = new dciPdu_ReqFlushFile();
                    FlushPdu.File = m_FileID;
                    auTranFlushFile FlushTran = new auTranFlushFile(this, FlushPdu);
                    m_dciProxy.AddQ(FlushTran);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.WriteComplete, Pdu));
            }
        }

        /// <summary>
        /// A failed write ends the update as failed unless the handler was removed.
        /// </summary>
        private void Event_WriteFail(dciTranResultType Result)
        {
            if (m_Actor.InThisThread())
            {
                Console.WriteLine(m_DockEsn + ": FAIL: " + dciSession + " Write File Failed: " + Result);
                if (m_State != auStateType.Removed)
                {
                    FinishUpdate(false);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.WriteFail, Result));
            }
        }

        /// <summary>
        /// Ignored after removal or when no device is present. Otherwise, the result depends on
        /// what was flushed.
        /// </summary>
        private void Event_FlushComplete(dciPdu_RspGeneral Pdu)
        {
            if (m_Actor.InThisThread())
            {
                if ((m_State != auStateType.Removed) && (m_State != auStateType.Empty))
                {
                    // After an ESN flush, the monitor is told the ESN is programmed and the
                    // session resumes at the directory check, which then decides on image updates.
                    if (m_State == auStateType.FlushingEsn)
                    {
                        NewState(auStateType.Checking);
                        m_Monitor.EsnProgrammed(this, dciSession, m_DevEsn);
                        dciPdu_ReqReadDir ReadPdu = new dciPdu_ReqReadDir();
                        auTranReadDir ReadTran = new auTranReadDir(this, ReadPdu);
                        m_dciProxy.AddQ(ReadTran);
                    }
                    else
                    {
                        // After an image flush, the same file is validated. The flushing state
                        // picks the boot or the application validation state.
                        NewState((m_State == auStateType.FlushingBoot) ? auStateType.ValidatingBoot : auStateType.ValidatingProg);
                        dciPdu_ReqValidateFile Pdu2 = new dciPdu_ReqValidateFile();
                        Pdu2.File = m_FileID;
                        auTranValidateFile Tran = new auTranValidateFile(this, Pdu2);
                        m_dciProxy.AddQ(Tran);
                    }
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.FlushComplete, Pdu));
            }
        }

        /// <summary>
        /// A failed flush ends the update as failed unless no device is present or the handler was
        /// removed.
        /// </summary>
        private void Event_FlushFail(dciTranResultType Result)
        {
            if (m_Actor.InThisThread())
            {
                Console.WriteLine(m_DockEsn + ": FAIL: " + dciSession + " Flush File Failed: " + Result);
                if ((m_State != auStateType.Empty) && (m_State != auStateType.Removed))
                {
                    FinishUpdate(false);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.FlushFail, Result));
            }
        }

        /// <summary>
        /// Records the new version in the directory entry so the next decisions see the written
        /// image as current, then reports it to the monitor.
        /// </summary>
        private void Event_ValidateComplete(dciPdu_RspGeneral Pdu)
        {
            if (m_Actor.InThisThread())
            {
                if (m_State != auStateType.Removed)
                {
                    if (m_CurFile.ImageTag == cliFile.ImageTagType.Prog)
                    {
                        m_fiCurProg.Version = m_CurFile.Version;
                        m_Logger.WriteLogEntry("Application Validated.", System.Diagnostics.EventLogEntryType.Information);
                        // After an application update, an outdated boot image is written next in
                        // the same session without a further confirmation. Otherwise the
                        // application is executed.
                        if (m_fiCurBoot.Version < m_MapBootFiles[m_Model].Version && !m_SkipBootloader)
                        {
                            dciPdu_ReqEraseFile ErasePdu = new dciPdu_ReqEraseFile();
                            m_CurFile = m_MapBootFiles[m_Model];
                            ErasePdu.File = 0x1001;
                            m_FileID = 0x1001;
                            auTranEraseFile Tran = new auTranEraseFile(this, ErasePdu);
                            m_dciProxy.AddQ(Tran);
                            NewState(auStateType.ErasingBoot);
                        }
                        else if (m_fiCurProg.Version != m_MapProgFiles[m_Model].Version && !m_SkipFirmware)
                        {
                            dciPdu_ReqEraseFile ErasePdu = new dciPdu_ReqEraseFile();
                            ErasePdu.File = 0x2001;
                            m_FileID = 0x2001;
                            auTranEraseFile Tran = new auTranEraseFile(this, ErasePdu);
                            m_dciProxy.AddQ(Tran);
                            NewState(auStateType.ErasingProg);
                        }
                        else
                        {
                            dciPdu_ReqExecuteFile Pdu2 = new dciPdu_ReqExecuteFile();
                            Pdu2.File = 0x2001; // go to application
                            auTranExecuteFile Tran = new auTranExecuteFile(this, Pdu2);
                            m_dciProxy.AddQ(Tran);
                            NewState(auStateType.ExecutingProg);
                        }
                        m_Monitor.Updated(dciSession, m_DevEsn, cliFile.ImageTagType.Prog, m_fiCurProg.Version);
                    }
                    else
                    {
                        // A new bootloader is executed right away. The restart leads to a new
                        // session and a full re-check, which picks up any remaining application
                        // update.
                        m_fiCurBoot.Version = m_CurFile.Version;
                        m_Logger.WriteLogEntry("Bootloader Validated.", System.Diagnostics.EventLogEntryType.Information);
                        dciPdu_ReqExecuteFile Pdu2 = new dciPdu_ReqExecuteFile();
                        Pdu2.File = 0x1001;
                        auTranExecuteFile Tran = new auTranExecuteFile(this, Pdu2);
                        m_dciProxy.AddQ(Tran);
                        NewState(auStateType.ExecutingBoot);
                        m_Monitor.Updated(dciSession, m_DevEsn, cliFile.ImageTagType.Boot, m_fiCurBoot.Version);
                    }
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.ValidateComplete, Pdu));
            }
        }

        /// <summary>
        /// A failed validation ends the update as failed unless the handler was removed.
        /// </summary>
        private void Event_ValidateFail(dciTranResultType Result)
        {
            if (m_Actor.InThisThread())
            {
                Console.WriteLine(m_DockEsn + ": FAIL: " + dciSession + " Validate File Failed: " + Result);
                if (m_State != auStateType.Removed)
                {
                    FinishUpdate(false);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.ValidateFail, Result));
            }
        }

        /// <summary>
        /// Ends a pass. It sets the LED green or red with a blind write, enters ShowSuccessLed or
        /// ShowFailLed, opens the stream on file 0x4201 and reports the outcome to the monitor.
        /// Only ShowSuccessLed arms a timer, which clears the LED after 60 s. ShowFailLed stays
        /// until the device is removed or new images trigger a re-check.
        /// </summary>
        private void FinishUpdate(bool Success)
        {
            if (Success)
            {
                dciPdu_ReqWriteData WritePdu = new dciPdu_ReqWriteData();
                WritePdu.File = 0x4200;
                WritePdu.Offset = 0;
                WritePdu.SetData(Diagnostic.LedControl(Diagnostic.LedColor.Green));
                dciTran ClearTran = new auTranWriteDataBlind(this, WritePdu);
                m_dciProxy.AddQ(ClearTran);
                NewState(auStateType.ShowSuccessLed);

                dciPdu_ReqStartStream StreamPdu = new dciPdu_ReqStartStream();
                StreamPdu.File = 0x4201;
                auTranStreamFile StreamTran = new auTranStreamFile(this, StreamPdu);
                m_dciProxy.AddQ(StreamTran);
                m_Monitor.DeviceFinished(dciSession, m_DevEsn, Success);
            }
            else
            {
                dciPdu_ReqWriteData WritePdu = new dciPdu_ReqWriteData();
                WritePdu.File = 0x4200;
                WritePdu.Offset = 0;
                WritePdu.SetData(Diagnostic.LedControl(Diagnostic.LedColor.Red));
                dciTran ClearTran = new auTranWriteDataBlind(this, WritePdu);
                m_dciProxy.AddQ(ClearTran);
                NewState(auStateType.ShowFailLed);
                dciPdu_ReqStartStream StreamPdu = new dciPdu_ReqStartStream();
                StreamPdu.File = 0x4201;
                auTranStreamFile StreamTran = new auTranStreamFile(this, StreamPdu);
                m_dciProxy.AddQ(StreamTran);
                m_Monitor.DeviceFinished(dciSession, m_DevEsn, Success);
            }
        }

        /// <summary>
        /// Stores a copy of the delivered application image under its model, replacing any earlier
        /// one, then checks whether a waiting or finished device can now proceed.
        /// </summary>
        private void Event_NewProg(cliFile File)
        {
            if (m_Actor.InThisThread())
            {
                if (m_State != auStateType.Removed)
                {
                    if (m_MapProgFiles.ContainsKey(File.Model))
                        m_MapProgFiles[File.Model] = new cliFile(File);
                    else m_MapProgFiles.Add(File.Model, new cliFile(File));
                    CheckFilesReady();
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.NewProg, File));
            }
        }

        /// <summary>
        /// Same as Event_NewProg, but for the boot image map.
        /// </summary>
        private void Event_NewBoot(cliFile File)
        {
            if (m_Actor.InThisThread())
            {
                if (m_State != auStateType.Removed)
                {
                    if (m_MapBootFiles.ContainsKey(File.Model))
                        m_MapBootFiles[File.Model] = new cliFile(File);
                    else m_MapBootFiles.Add(File.Model, new cliFile(File));
                    CheckFilesReady();
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.NewBoot, File));
            }
        }

        /// <summary>
        /// Shows blue while a boot or application confirmation is pending, so the operator can
        /// identify the dock. It is ignored for another session or in any other state.
        /// </summary>
        private void Event_UpdateDeviceLed(uint dciSession)
        {
            if (m_Actor.InThisThread())
            {
                if (dciSession == this.dciSession &&
                    (m_State == auStateType.WaitingProgConfirm || m_State == auStateType.WaitingBootConfirm))
                {
                    dciPdu_ReqWriteData WritePdu = new dciPdu_ReqWriteData();
                    WritePdu.File = 0x4200;
                    WritePdu.Offset = 0;
                    WritePdu.SetData(Diagnostic.LedControl(Diagnostic.LedColor.Blue));
                    dciTran ClearTran = new auTranWriteDataBlind(this, WritePdu);
                    m_dciProxy.AddQ(ClearTran);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, dciSession, (String)null, Message.ActionType.UpdateDeviceLed));
            }
        }

        /// <summary>
        /// Accepts the confirmation only for the current session and only while one is pending. It
        /// clears the LED, then erases the chosen image's file. The erase completion starts the
        /// chunked write.
        /// </summary>
        private void Event_UpdateDevice(uint dciSession, cliFile.ImageTagType Type)
        {
            if (m_Actor.InThisThread())
            {
                if (dciSession == this.dciSession &&
                    (m_State == auStateType.WaitingProgConfirm || m_State == auStateType.WaitingBootConfirm))
                {
                    dciPdu_ReqWriteData WritePdu = new dciPdu_ReqWriteData();
                    WritePdu.File = 0x4200;
                    WritePdu.Offset = 0;
                    WritePdu.SetData(Diagnostic.LedControl(Diagnostic.LedColor.None));
                    dciTran ClearTran = new auTranWriteDataBlind(this, WritePdu);
                    m_dciProxy.AddQ(ClearTran);

                    dciPdu_ReqEraseFile Pdu = new dciPdu_ReqEraseFile();
                    auStateType State;
                    if (Type == cliFile.ImageTagType.Boot)
                    {
                        Console.WriteLine(m_DockEsn + ": Update: " + dciSession + " CliFile: " + m_MapBootFiles[m_Model].ToString());
                        m_CurFile = m_MapBootFiles[m_Model];
                        Pdu.File = 0x1001;
                        m_FileID = 0x1001;
                        State = auStateType.ErasingBoot;
                    }
                    else
                    {
                        Console.WriteLine(m_DockEsn + ": Update: " + dciSession + " CliFile: " + m_MapProgFiles[m_Model].ToString());
                        m_CurFile = m_MapProgFiles[m_Model];
                        Pdu.File = 0x2001;
                        m_FileID = 0x2001;
                        State = auStateType.ErasingProg;
                    }
                    auTranEraseFile Tran = new auTranEraseFile(this, Pdu);
                    m_dciProxy.AddQ(Tran);
                    NewState(State);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, dciSession, Type, Message.ActionType.UpdateDevice));
            }
        }

        /// <summary>
        /// Declining sets the skip flag for that image type and reruns the directory check, which
        /// then offers the other image or moves on to running the application.
        /// </summary>
        private void Event_UpdateCancel(uint dciSession, cliFile.ImageTagType Type)
        {
            if (m_Actor.InThisThread())
            {
                if (dciSession == this.dciSession &&
                    (m_State == auStateType.WaitingProgConfirm || m_State == auStateType.WaitingBootConfirm))
                {
                    dciPdu_ReqWriteData WritePdu = new dciPdu_ReqWriteData();
                    WritePdu.File = 0x4200;
                    WritePdu.Offset = 0;
                    WritePdu.SetData(Diagnostic.LedControl(Diagnostic.LedColor.None));
                    dciTran ClearTran = new auTranWriteDataBlind(this, WritePdu);
                    m_dciProxy.AddQ(ClearTran);

                    if (Type == cliFile.ImageTagType.Boot)
                        m_SkipBootloader = true;
                    else m_SkipFirmware = true;


                    NewState(auStateType.Checking);
                    dciPdu_ReqReadDir Pdu = new dciPdu_ReqReadDir();
                    auTranReadDir Tran = new auTranReadDir(this, Pdu);
                    m_dciProxy.AddQ(Tran);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, dciSession, Type, Message.ActionType.UpdateCancel));
            }
        }

        /// <summary>
        /// Shows cyan while the ESN is awaited, only for the current session.
        /// </summary>
        private void Event_NewEsnLed(uint dciSession)
        {
            if (m_Actor.InThisThread())
            {
                if (dciSession == this.dciSession && m_State == auStateType.WaitingNewEsn)
                {
                    dciPdu_ReqWriteData WritePdu = new dciPdu_ReqWriteData();
                    WritePdu.File = 0x4200;
                    WritePdu.Offset = 0;
                    WritePdu.SetData(Diagnostic.LedControl(Diagnostic.LedColor.Cyan));
                    dciTran ClearTran = new auTranWriteDataBlind(this, WritePdu);
                    m_dciProxy.AddQ(ClearTran);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, dciSession, (String)null, Message.ActionType.NewEsnLed));
            }
        }

        /// <summary>
        /// The LED clear is blind, and the ESN write after it is not, so only the ESN write's
        /// completion moves on to flushing. The ESN is written as a 16-byte field to file 0x3001.
        /// </summary>
        private void Event_NewEsnValue(uint dciSession, String Esn)
        {
            if (m_Actor.InThisThread())
            {
                if (dciSession == this.dciSession && m_State == auStateType.WaitingNewEsn)
                {
                    m_DevEsn = Esn;
                    NewState(auStateType.WritingEsn);
                    dciPdu_ReqWriteData ClearPdu = new dciPdu_ReqWriteData();
                    ClearPdu.File = 0x4200;
                    ClearPdu.Offset = 0;
                    ClearPdu.SetData(Diagnostic.LedControl(Diagnostic.LedColor.None));
                    dciTran ClearTran = new auTranWriteDataBlind(this, ClearPdu);
                    m_dciProxy.AddQ(ClearTran);

                    dciPdu_ReqWriteData WritePdu = new dciPdu_ReqWriteData();
                    WritePdu.File = 0x3001;
                    WritePdu.Offset = 0;
                    WritePdu.SetData(Esn, 16);
                    ClearTran = new auTranWriteData(this, WritePdu);
                    m_dciProxy.AddQ(ClearTran);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, dciSession, Esn, Message.ActionType.NewEsnValue));
            }
        }

        /// <summary>
        /// Clears the LED and then ends the update as failed. FinishUpdate queues the red LED write
        /// after the clear.
        /// </summary>
        private void Event_NewEsnCancel(uint dciSession)
        {
            if (m_Actor.InThisThread())
            {
                if (dciSession == this.dciSession && m_State == auStateType.WaitingNewEsn)
                {
                    dciPdu_ReqWriteData WritePdu = new dciPdu_ReqWriteData();
                    WritePdu.File = 0x4200;
                    WritePdu.Offset = 0;
                    WritePdu.SetData(Diagnostic.LedControl(Diagnostic.LedColor.None));
                    dciTran ClearTran = new auTranWriteDataBlind(this, WritePdu);
                    m_dciProxy.AddQ(ClearTran);

                    FinishUpdate(false);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, dciSession, (String)null, Message.ActionType.NewEsnCancel));
            }
        }

        /// <summary>
        /// Shows magenta while programming values are awaited in Checking, only for the current
        /// session.
        /// </summary>
        private void Event_NewProgrammingLed(uint dciSession)
        {
            if (m_Actor.InThisThread())
            {
                if (dciSession == this.dciSession && m_State == auStateType.Checking)
                {
                    dciPdu_ReqWriteData WritePdu = new dciPdu_ReqWriteData();
                    WritePdu.File = 0x4200;
                    WritePdu.Offset = 0;
                    WritePdu.SetData(Diagnostic.LedControl(Diagnostic.LedColor.Magenta));
                    dciTran ClearTran = new auTranWriteDataBlind(this, WritePdu);
                    m_dciProxy.AddQ(ClearTran);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, dciSession, (String)null, Message.ActionType.NewProgLed));
            }
        }

        /// <summary>
        /// Stores the values, then reads the device's current core configuration (up to 65535 bytes
        /// of file 0x4010). The ReadingProgInfo branch of Event_ReadComplete merges the values into
        /// it.
        /// </summary>
        private void Event_NewProgrammingValue(uint dciSession, Qualara.DockServer.DevProgrammingInfo ProgInfo, String SettingsFile)
        {
            if (m_Actor.InThisThread())
            {
                if (dciSession == this.dciSession && m_State == auStateType.Checking)
                {
                    m_DataToProgram = ProgInfo;
                    m_SettingsFileToProgram = SettingsFile;
                    NewState(auStateType.ReadingProgInfo);
                    dciPdu_ReqReadData ReadPdu = new dciPdu_ReqReadData();
                    ReadPdu.File = 0x4010;
                    ReadPdu.Offset = 0;
                    ReadPdu.Length = 65535;
                    ReadPdu.Session = dciSession;
                    auTranReadData ReadTran = new auTranReadData(this, ReadPdu);
                    m_dciProxy.AddQ(ReadTran);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, dciSession, ProgInfo, SettingsFile, Message.ActionType.NewProgValue));
            }
        }

        /// <summary>
        /// Declining programming starts reading the non-volatile log from offset 0 in chunks of up
        /// to 65535 bytes. Each chunk goes to the monitor through DevSendNVLog.
        /// </summary>
        private void Event_NewProgrammingCancel(uint dciSession)
        {
            if (m_Actor.InThisThread())
            {
                if (dciSession == this.dciSession && m_State == auStateType.Checking)
                {
                    NewState(auStateType.ReadingNVLog);
                    m_NVLogOffsetPos = 0;
                    dciPdu_ReqReadData ReadPdu = new dciPdu_ReqReadData();
                    ReadPdu.File = 0x4002;
                    ReadPdu.Offset = 0;
                    ReadPdu.Length = 65535;
                    ReadPdu.Session = dciSession;
                    auTranReadData ReadTran = new auTranReadData(this, ReadPdu);
                    m_dciProxy.AddQ(ReadTran);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, dciSession, (String)null, Message.ActionType.NewProgCancel));
            }
        }

        /// <summary>
        /// On success, the log is read on from where the last read ended. The cycle ends when the read fails with
        /// EndofFile, which leads to the erase. If the monitor reports failure, the device still
        /// finishes with success, and the log is not erased.
        /// </summary>
        private void Event_NVLogUpdate(uint dciSession, bool Success)
        {
            if (m_Actor.InThisThread())
            {
                // Only the answer for the current session is accepted, and only while a chunk is
                // out with the monitor.
                if (dciSession == this.dciSession && m_State == auStateType.SendingNVLog)
                {
                    if (Success)
                    {
                        NewState(auStateType.ReadingNVLog);
                        dciPdu_ReqReadData ReadPdu = new dciPdu_ReqReadData();
                        ReadPdu.File = 0x4002;
                        // Resumes at m_NVLogOffsetPos, which Event_ReadComplete advanced by the
                        // previous chunk's length.
                        ReadPdu.Offset = m_NVLogOffsetPos;
                        ReadPdu.Length = 65535;
                        ReadPdu.Session = dciSession;
                        auTranReadData ReadTran = new auTranReadData(this, ReadPdu);
                        m_dciProxy.AddQ(ReadTran);
                    }
                    else FinishUpdate(true);
                }
            }
            else
            {
                m_Actor.AddQ(new Message(this, dciSession, Success, Message.ActionType.NVLogResponse));
            }
        }

        /// <summary>
        /// Maps the proxy's connection states onto events: Closed stops the handler, OpenFailed
        /// marks failure, and OpenConnected and OpenDisconnected act as device insertion and
        /// removal.
        /// </summary>
        void IdciClient.Connect(dciProxy.ConnectStateType State)
        {
            switch (State)
            {
                case dciProxy.ConnectStateType.Closed:
                    Event_PortClose();
                    break;
                case dciProxy.ConnectStateType.OpenFailed:
                    Event_DeviceFail();
                    break;
                case dciProxy.ConnectStateType.OpenConnected:
                    Event_DeviceInsert();
                    break;
                case dciProxy.ConnectStateType.OpenDisconnected:
                    Event_DeviceRemove();
                    break;
            }
        }

        // Read CliFile Completed Cache Events
        void ICliSubscriber.Deliver(cliFile File)
        {
            // Routes a cache delivery by image type into the matching map. Any type other than
            // Prog or Boot is dropped.
            switch (File.ImageTag)
            {
                case cliFile.ImageTagType.Prog:
                    Event_NewProg(File);
                    break;
                default:
                    break; // shouldn't happen
                case cliFile.ImageTagType.Boot:
                    Event_NewBoot(File);
                    break;
            }
        }

        void ICliSubscriber.DeliveryFail(uint Model, cliFile.ImageTagType ImageTag)
        {
        }

        /// <summary>
        /// Only file 0x4201 data is parsed as a message row. A row that MakeObj cannot build is
        /// dropped.
        /// </summary>
        void IdciClient.Event(dciPdu_EvtFileStreamData Pdu)
        {
            if (Pdu.File == 0x4201)
            {
                m1503.dci1503_MsgDb_RxMsgRow Msg = m1503.dci1503_MsgDb_RxMsgRow.MakeObj(Pdu.Data);
                if (Msg != null)
                    Event_NewMessageRx(Msg);
            }
        }
        // dci event gets Ping response 
        void IdciClient.Event(dciPdu_EvtTargetAlive Pdu)
        {
            // Forwarded to Event_EvtDeviceAlive, which decides on the actor thread whether to
            // start a session.
            Event_EvtDeviceAlive(Pdu);
        }

    }
}
