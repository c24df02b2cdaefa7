/*
 * Keeps a local disk cache of firmware images keyed by model and image tag, fetches missing or
 * outdated ones from a pull repository, and hands them to subscribers. Public entry points and
 * repository callbacks only wrap their arguments in a Message and pass it to m_Actor.AddQ; the
 * matching Impl_ method runs when that Message's Execute dispatches on its ActionType.
 * FirmwareSetType holds one FirmwareType per model and tag, which moves through Empty,
 * RequestingVersion, RequestingFile and Ready, and reports changes to the monitor through its
 * State setter. ModelSubscriberSet records who asked for which model and tag, so an arriving file
 * reaches every matching subscriber. messageQ is a blocking producer-consumer queue of such
 * messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Qualara
{
    /// <summary>
    /// Producers enqueue under the lock and pulse, while a consumer in GetQ sleeps until an item is
    /// available.
    /// </summary>
    public class messageQ
    {
        public interface IMessage
        {
            void Execute();
        }

        /// <summary>
        /// Size is only the initial capacity, not a bound, so AddQ never blocks on a full queue.
        /// Passing a shared Lock lets callers guard other state with the same monitor.
        /// </summary>
        public messageQ(int Size, object Lock)
        {
            m_Queue = new Queue<IMessage>(Size);
            if (Lock == null)
            {
                // With no lock supplied, the private queue object itself serves as the monitor.
                m_Lock = m_Queue;
            }
            else
            {
                m_Lock = Lock;
            }
        }

        public void AddQ(IMessage m)
        {
            lock ( m_Lock )
            {
                m_Queue.Enqueue(m);
                // Pulse wakes one thread waiting in GetQ. It must be called while the lock is
                // held, which is why it sits inside the lock block.
                Monitor.Pulse(m_Lock);
            }
        }

        public IMessage GetQ()
        {
            IMessage ret;
            lock ( m_Lock )
            {
                // This is a loop rather than an if because a woken thread re-checks the count:
                // another consumer may have taken the item first. Wait releases the lock while
                // sleeping and reacquires it before returning.
                while (m_Queue.Count == 0)
                {
                    Monitor.Wait(m_Lock);
                }
                ret = m_Queue.Dequeue();
            }
            // On an empty queue GetQ blocks with no timeout until some AddQ supplies an item.
            return ret;
        }

        private readonly Queue <IMessage> m_Queue;
        private readonly Object m_Lock;
    }

    public class cliCache : ICliPublisher, ICliPullClient
    {
        /// <summary>
        /// One subscription pairs a subscriber with the model and image tag it asked for. A
        /// subscriber with several subscriptions appears as several entries.
        /// </summary>
        private class ModelSubscriber
        {
            private ICliSubscriber m_Subscriber;
            private uint m_Model;
            private cliFile.ImageTagType m_ImageTag;

            public ModelSubscriber(ICliSubscriber Subscriber , uint Model , cliFile.ImageTagType ImageTag)
            {
                m_Subscriber = Subscriber;
                m_Model = Model;
                m_ImageTag = ImageTag;
            }

            public ICliSubscriber Subscriber { get { return m_Subscriber; } }
            public uint Model { get { return m_Model; } }
            public cliFile.ImageTagType ImageTag { get { return m_ImageTag; } }

            public void Deliver(cliFile File)
            {
                m_Subscriber.Deliver(File);
            }
        }

        private class ModelSubscriberSet
        {
            private LinkedList<ModelSubscriber> m_List;

            public ModelSubscriberSet()
            {
                m_List = new LinkedList<ModelSubscriber>();
            }

            /// <summary>
            /// Delivers the file to each entry whose model and tag both match the file's, in the
            /// order the subscriptions were added.
            /// </summary>
            public void Deliver(cliFile File)
            {
                uint model = File.Model;
                cliFile.ImageTagType imageTag = File.ImageTag;

                foreach (ModelSubscriber ms in m_List)
                {
                    if (ms.Model == model && ms.ImageTag == imageTag)
                    {
                        ms.Deliver(File);
                    }
                }
            }

            /// <summary>
            /// A true result tells Impl_Subscribe to attach a firmware entry, start a fetch if
            /// needed and count the subscription.
            /// </summary>
            public bool AddSubscriber(ICliSubscriber Subscriber, uint Model, cliFile.ImageTagType ImageTag)
            {
                ModelSubscriber ms = new ModelSubscriber(Subscriber, Model, ImageTag);

                if (m_List.Find(ms) == null)
                {
                    m_List.AddLast(ms);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Removes and returns only the earliest entry for this subscriber, or null when none
            /// is left. Impl_Unsubscribe calls it repeatedly to clear all of them.
            /// </summary>
            public ModelSubscriber RemoveFirst(ICliSubscriber Subscriber)
            {
                for (LinkedListNode<ModelSubscriber> node = m_List.First; node != null; node = node.Next)
                {
                    // The == operator on an interface compares references, so only the same
                    // subscriber object matches.
                    if (node.Value.Subscriber == Subscriber)
                    {
                        ModelSubscriber result = node.Value ;
                        m_List.Remove(node);
                        return result;
                    }
                }
                return null;
            }

            public void RemoveSubscriber(ICliSubscriber Subscriber)
            {
                LinkedListNode<ModelSubscriber> node = m_List.First;
                if (node.Value.Subscriber == Subscriber)
                {
                    LinkedListNode<ModelSubscriber> tmp = node.Next;
                    m_List.Remove(node);
                    node = tmp;
                }
                else
                {
                    node = node.Next;
                }
            }

        }

        /// <summary>
        /// Cache entry for one model and image tag. It holds the loaded file, the version believed
        /// current, the on-disk path, a subscription count and a fetch state.
        /// </summary>
        private class FirmwareType
        {
            private uint m_Model;
            private cliFile.ImageTagType m_ImageTag;
            private uint m_Version;
            private cliFile m_File;
            private uint m_Count;
            /// <summary>
            /// Seeded from the file's last-write time and refreshed by Access, so the age kept in
            /// the file timestamp survives a restart.
            /// </summary>
            private DateTime m_LastAccess;
            private string m_Path;

            public enum StateType { Empty              = 0 , 
                                    RequestingVersion  = 1 ,
                                    RequestingFile     = 2 ,
                                    Ready              = 3 ,
                                    ReadyCheckingVersion = 4 ,
                                    Fail               = 5 , } ;

            private StateType m_State;

            /// <summary>
            /// Gives the text the monitor displays. Ready shows as "Current", and Fail or any
            /// unlisted value shows as "Update Failed".
            /// </summary>
            public static string StateString(StateType State)
            {
                switch (State)
                {
                case StateType.Empty: 
                    return "Empty" ;
                case StateType.RequestingVersion:
                    return "Request Version";
                case StateType.RequestingFile:
                    return "Requesting File";
                case StateType.Ready:
                    return "Current";
                case StateType.ReadyCheckingVersion:
                    return "Checking Version";
                case StateType.Fail:
                default:
                    return "Update Failed";

                }
            }

            private IQualaraCliCacheMonitor m_Monitor ;

            /// <summary>
            /// Loads and verifies the file at Path. If verification fails, the entry is left in
            /// Fail with no file and returns before the monitor is told; model, tag and version
            /// then stay at their defaults.
            /// </summary>
            public FirmwareType(string Path, IQualaraCliCacheMonitor Monitor)
            {
                m_Monitor = Monitor;
                m_Path = Path;
                m_File = new cliFile(Path);
                if (m_File.Verify() == false)
                {
                    m_State = StateType.Fail;
                    m_File = null;
                    return;
                }

                FileInfo fileInfo = new FileInfo(m_Path);
                m_LastAccess = fileInfo.LastWriteTime;

                m_ImageTag = m_File.ImageTag;
                m_Model = m_File.Model;
                m_Version = m_File.Version;

                m_Monitor.Added(m_Model, m_ImageTag);

                m_State = StateType.Ready;
                m_Monitor.Update(m_Model, m_ImageTag, m_Version, StateString(m_State));
            }

            /// <summary>
            /// Wraps a file that is already loaded. Write true stores it at Path; Load passes false
            /// because the file already lives on disk. m_LastAccess is not set here, so it stays
            /// DateTime.MinValue until Access runs.
            /// </summary>
            public FirmwareType(cliFile File, string Path , bool Write , IQualaraCliCacheMonitor Monitor )
            {
                m_Monitor = Monitor ;
                m_File = File;
                m_Count = 0;
                m_ImageTag = m_File.ImageTag;
                m_Model = m_File.Model;
                m_Version = m_File.Version;
                m_Path = Path;

                if (Write == true)
                {
                    m_File.Write(m_Path);
                }

                m_Monitor.Added(m_Model, m_ImageTag);

                m_State = StateType.Ready;
                m_Monitor.Update(m_Model, m_ImageTag, m_Version, StateString(m_State));
            }

            /// <summary>
            /// Placeholder for a subscribed pair that is not cached yet. It has no file, and
            /// version 0 marks the version as unknown. It starts Empty, so Impl_Subscribe begins
            /// with a version request.
            /// </summary>
            public FirmwareType(uint Model, cliFile.ImageTagType ImageTag, string Path , IQualaraCliCacheMonitor Monitor )
            {
                m_Monitor = Monitor ;
                m_File = null;
                m_Count = 0;

                m_ImageTag = ImageTag;
                m_Model = Model;
                m_Version = 0;
                m_Path = Path;

                m_Monitor.Added(m_Model, m_ImageTag);

                m_State = StateType.Empty;
                m_Monitor.Update(m_Model, m_ImageTag, m_Version, StateString(m_State));
            }

            public StateType State 
            { 
                get { return m_State; }
                // Every assignment reports to the monitor, even when the value does not change.
                set
                {
                    m_State = value ;
                    m_Monitor.Update(m_Model, m_ImageTag, m_Version, StateString(m_State)) ;
                }
            }

            /// <summary>
            /// Drops the in-memory file, deletes the disk copy and sets version 0 so the version
            /// counts as unknown. The state becomes RequestingVersion before any request is sent;
            /// FirmwareSetType.Purge sends one, or sets Fail when there is no repository.
            /// </summary>
            public void Purge() 
            {
                m_File = null;
                System.IO.File.Delete(m_Path);
                m_Version = 0;
                State = StateType.RequestingVersion;
            }


            public cliFile File { get { return m_File; } set { m_File = value; } }
            /// <summary>
            /// A file for a different model or tag is ignored. Otherwise the file replaces the
            /// current one, is written to m_Path, and the entry becomes Ready through the State
            /// setter, so the monitor sees the new version.
            /// </summary>
            public void UpdateFile( cliFile File )
            {
                if ((File.ImageTag == m_ImageTag) && (File.Model == m_Model))
                {
                    m_File = File;
                    m_Version = File.Version;
                    m_File.Write(m_Path);
                    State = StateType.Ready;
                }
            }

            /// <summary>
            /// A different version was announced. The old file is discarded from memory and disk,
            /// and the entry waits in RequestingFile for a file of the new version.
            /// </summary>
            public void UpdateVersion(uint Version)
            {
                m_File = null;
                System.IO.File.Delete(m_Path);
                m_Version = Version;
                State = StateType.RequestingFile;
            }

            public uint Model { get { return m_Model; } }
            public uint Version { get { return m_Version; } }
            public cliFile.ImageTagType ImageTag { get { return m_ImageTag; } }
            private uint Count { get { return m_Count; } }

            public uint IncCount() { return ++m_Count; }
            /// <summary>
            /// The count is unsigned, so decrementing at zero wraps to 4294967295.
            /// </summary>
            public uint DecCount() { return --m_Count; }

            /// <summary>
            /// Also writes the time into the file's last-write timestamp, which the disk-loading
            /// constructor reads back as the access time.
            /// </summary>
            public void Access()
            {
                m_LastAccess = DateTime.Now;

                if (m_Path != null)
                {
                    FileInfo fileInfo = new FileInfo(m_Path);
                    fileInfo.LastWriteTime = m_LastAccess ;
                }
            }

            /// <summary>
            /// Returns whole hours since the last access, truncated, so 90 minutes gives 1. A last
            /// access later than now gives 0 rather than a negative age.
            /// </summary>
            public int AgeHours()
            {
                DateTime now = DateTime.Now;
                if (DateTime.Compare(now, m_LastAccess) > 0)
                {
                    TimeSpan delta = DateTime.Now.Subtract(m_LastAccess);
                    return (int)delta.TotalHours;
                }
                return 0;
            }
        }

        /// <summary>
        /// List of firmware entries, at most one per model and tag when added through AddFirmware,
        /// plus the label sent with version requests.
        /// </summary>
        private class FirmwareSetType
        {
            private string m_Label;
            private LinkedList<FirmwareType> m_List = new LinkedList <FirmwareType >() ;

            public FirmwareSetType(string Label)
            {
                m_Label = Label ;
            }

            public void UpdateLabel(string Label)
            {
                m_Label = Label;
            }


            /// <summary>
            /// Despite its name, this only lowers the matching entry's count. The entry stays in
            /// the list and is returned, or null if no entry matches.
            /// </summary>
            public FirmwareType RemoveSubscriber(uint Model, cliFile.ImageTagType ImageTag)
            {
                foreach (FirmwareType ft in m_List)
                {
                    if (ft.Model == Model && ft.ImageTag == ImageTag)
                    {
                        ft.DecCount();
                        return ft;
                    }
                }
                return null;
            }


            public FirmwareType Find(uint Model, cliFile.ImageTagType ImageTag)
            {
                foreach (FirmwareType ft in m_List)
                {
                    if (ft.Model == Model && ft.ImageTag == ImageTag)
                    {
                        return ft;
                    }
                }
                return null;
            }

            /// <summary>
            /// Returns the existing entry for the pair, so later subscribers share it. Only a pair
            /// with no entry gets a new Empty one.
            /// </summary>
            public FirmwareType AddFirmware(uint Model, cliFile.ImageTagType ImageTag, string Path, IQualaraCliCacheMonitor Monitor)
            {
                foreach (FirmwareType ft in m_List)
                {
                    if (ft.Model == Model && ft.ImageTag == ImageTag)
                    {
                        return ft;
                    }
                }

                FirmwareType f = new FirmwareType(Model, ImageTag, Path, Monitor );
                m_List.AddLast(f);
                
                return f;
            }

            /// <summary>
            /// The new FirmwareType is built first, so its constructor writes the file (when Write
            /// is true) and notifies the monitor even when a matching entry already exists. In that
            /// case the existing entry takes the file through UpdateFile and is returned, and the
            /// new object is dropped.
            /// </summary>
            public FirmwareType AddFirmware(cliFile File, string Path, bool Write, IQualaraCliCacheMonitor Monitor)
            {
                FirmwareType f = new FirmwareType(File, Path, Write, Monitor);

                foreach (FirmwareType ft in m_List)
                {
                    if (ft.Model == f.Model && ft.ImageTag == f.ImageTag)
                    {
                        // update
                        ft.UpdateFile(File);
                        return ft;
                    }
                }
                m_List.AddLast(f);
                return f;
            }

            /// <summary>
            /// Every entry is emptied and asked for again under the current label. Without a
            /// repository each entry ends in Fail. Answers arrive later through the ICliPullClient
            /// callbacks as queued messages.
            /// </summary>
            public void Purge(ICliPullClient Cache , ICliPullServer Repository)
            {
                foreach (FirmwareType ft in m_List)
                {
                    ft.Purge();
                    if (Repository != null)
                    {
                        Repository.RequestVersion(Cache, ft.Model, ft.ImageTag, m_Label);
                    }
                    else
                    {
                        ft.State = FirmwareType.StateType.Fail;
                    }
                }
            }
        }

        /// <summary>
        /// One queued request. Only the fields its Action uses are filled; the rest keep their
        /// defaults.
        /// </summary>
        private class Message : messageQ.IMessage
        {
            public enum ActionType { Subscribe, Unsubscribe, ResponseFile, ResponseVersion, AddFile, Purge, UpdateLabel, Poll, Stop };
            public ActionType Action;
            public uint Model;
            public uint Version;
            public cliFile.ImageTagType ImageTag;
            public ICliSubscriber Subscriber;
            public cliCache Cache;
            public cliFile File;
            public string Label;
            public Qualara.DockServer.DevProgrammingInfo ProgrammingInfo ;

            public Message(cliCache Cache, ActionType Action)
            {
                this.Cache = Cache;
                this.Action = Action;
            }

            public Message(cliCache Cache, ActionType Action , cliFile File , uint Model, cliFile.ImageTagType ImageTag, uint Version, ICliSubscriber Subscriber, string Label)
            {
                this.Cache = Cache;
                this.Action = Action;
                this.Model = Model;
                this.ImageTag = ImageTag;
                this.Subscriber = Subscriber;
                this.File = File;
                this.Version = Version;
                this.Label = Label;
            }

            public Message(cliCache Cache, ActionType Action, Qualara.DockServer.DevProgrammingInfo ProgInfo, ICliSubscriber Subscriber)
            {
                this.Cache = Cache ;
                this.Action = Action ;
                this.ProgrammingInfo = ProgInfo ;
                this.Subscriber = Subscriber ;
            }


            /// <summary>
            /// Calls the Impl_ method that matches Action. Poll and any unlisted action do nothing.
            /// </summary>
            void messageQ.IMessage.Execute()
            {
                switch (Action)
                {
                default:
                    break;

                case Message.ActionType.Stop :
                    Cache.Impl_Stop();
                    break;

                case Message.ActionType.Subscribe:
                    Cache.Impl_Subscribe(Subscriber, Model, ImageTag);
                    break;

                case ActionType.Unsubscribe:
                    Cache.Impl_Unsubscribe(Subscriber);
                    break;

                case Message.ActionType.ResponseFile:
                    Cache.Impl_Response(File);
                    break;

                case Message.ActionType.ResponseVersion:
                    Cache.Impl_Response(Model, ImageTag, Version);
                    break;

                case Message.ActionType.AddFile:
                    Cache.Impl_AddFile(File);
                    break;

                case Message.ActionType.Purge:
                    Cache.Impl_Purge();
                    break;

                case Message.ActionType.UpdateLabel:
                    Cache.Impl_UpdateLabel(Label);
                    break;

                case Message.ActionType.Poll :
                    break ;
                }
            }
        }

        /// <summary>
        /// Always ends with a backslash once the constructor has run, because FilePath appends file
        /// names directly.
        /// </summary>
        private string m_DataFolder ;
        private ModelSubscriberSet m_SubscriberSet;

        private FirmwareSetType m_FirmwareSet;

        private ICliPullServer m_Repository;

        private string m_Label;

        /// <summary>
        /// Receives every Message built by the public methods and the repository callbacks.
        /// </summary>
        private Actor m_Actor;

        private IQualaraCliCacheMonitor m_Monitor;


        /// <summary>
        /// An empty DataFolder falls back to QualaraDock\fiCache under the user's application
        /// data. Either way the path ends with a backslash, because FilePath appends file names
        /// directly.
        /// </summary>
        public cliCache(string Label , string DataFolder, Actor Actor, ICliPullServer Repository , IQualaraCliCacheMonitor Monitor)
        {
            m_Actor = Actor;
            m_Repository = Repository;
            m_Label = Label ;
            m_Monitor = Monitor ;

            if (String.IsNullOrEmpty(DataFolder))
            {
                DataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                if (DataFolder[DataFolder.Length - 1] != '\\')
                {
                    m_DataFolder = DataFolder + "\\QualaraDock\\fiCache\\";
                }
                else
                {
                    m_DataFolder = DataFolder + "QualaraDock\\fiCache\\";
                }
            }
            else
            {
                if (DataFolder[DataFolder.Length - 1] != '\\')
                {
                    m_DataFolder = DataFolder + "\\" ;
                }
                else
                {
                    m_DataFolder = DataFolder;
                }
            }

            // CreateDirectory also creates missing parent folders, so QualaraDock and fiCache can
            // both be created in one call.
            if (Directory.Exists(m_DataFolder) == false)
            {
                Directory.CreateDirectory(m_DataFolder);
            }

            m_SubscriberSet = new ModelSubscriberSet();

            // The firmware set keeps its own copy of the label, which Impl_UpdateLabel refreshes
            // before a purge.
            m_FirmwareSet = new FirmwareSetType(m_Label) ;
        }

        public void Start()
        {
            // Load fills the firmware set directly on the calling thread, not through a Message,
            // and sends the initial version requests. Their answers come back as queued messages.
            Load();

            m_Actor.Start();
        }

        public void Stop()
        {
            // Stop is queued like any other request rather than stopping the actor here; Impl_Stop
            // calls m_Actor.Stop when this message executes.
            Message m = new Message(this, Message.ActionType.Stop, null, 0, cliFile.ImageTagType.Unknown, 0, null, null);
            m_Actor.AddQ(m);
        }


        /// <summary>
        /// Every *.cli file in the data folder that passes verification becomes an entry at its
        /// existing path. With a repository each entry is marked ReadyCheckingVersion, so its file
        /// can be served at once while the version is checked. Files that fail verification are
        /// skipped and left on disk.
        /// </summary>
        private void Load()
        {
            string[] files;

            files = Directory.GetFiles(m_DataFolder, "*.cli");
            for (int i = 0; i < files.Length; ++i)
            {
                cliFile File = new cliFile(files[i]);
                if (File.Verify() == true)
                {
                    FirmwareType ft = m_FirmwareSet.AddFirmware(File, files[i], false, m_Monitor);
                    if (m_Repository != null)
                    {
                        m_Repository.RequestVersion(this, File.Model , File.ImageTag, m_Label );
                        ft.State = FirmwareType.StateType.ReadyCheckingVersion ;
                    }
                    else
                    {
                        ft.State = FirmwareType.StateType.Ready;
                    }
                }
            }
        }


        public void Scan()
        {
        }

        private string FilePath(uint Model, cliFile.ImageTagType Tag)
        {
            if (m_DataFolder == null)
            {
                return null;
            }
            // For model 42 with the Boot tag this gives "<folder>boot_m0042.cli". Any other tag,
            // Unknown included, maps to "prog". D4 pads to at least four digits, and larger model
            // numbers print in full.
            return m_DataFolder + ((Tag == cliFile.ImageTagType.Boot) ? "boot" : "prog") + "_m" + Model.ToString("D4") + ".cli";
        }


        // ICliPublisher Interface;

        void ICliPublisher.Subscribe(ICliSubscriber Subscriber, uint Model, cliFile.ImageTagType ImageTag)
        {
            // The subscription takes effect only when Impl_Subscribe runs from the queued message.
            Message m = new Message(this, Message.ActionType.Subscribe, null, Model, ImageTag, 0, Subscriber, null);
            m_Actor.AddQ(m);
        }

        void ICliPublisher.Unsubscribe(ICliSubscriber Subscriber)
        {
            Message m = new Message(this, Message.ActionType.Unsubscribe, null, 0, cliFile.ImageTagType.Unknown , 0, Subscriber, null);
            m_Actor.AddQ(m);
        }

        // ICliPullClient Interface;
        void ICliPullClient.Response(cliFile File)
        {
            // Repository answers are queued too, rather than applied on the thread that delivers
            // them.
            Message m = new Message(this, Message.ActionType.ResponseFile , File , 0, cliFile.ImageTagType.Unknown, 0, null, null);
            m_Actor.AddQ(m);
        }

        void ICliPullClient.Response(uint Model , cliFile.ImageTagType ImageTag, uint Version)
        {
            Message m = new Message(this, Message.ActionType.ResponseVersion, null, Model, ImageTag, Version, null, null);
            m_Actor.AddQ(m);
        } 

        void ICliPullClient.Response(Qualara.DockServer.DevProgrammingInfo ProgrammingInfo)
        {
        }

        void ICliPullClient.Response(Qualara.DockServer.PacketResult Result)
        {
        }


        public void Impl_Stop() 
        {
            m_Actor.Stop() ;
        }


        // Implementation functions.
        private void Impl_Unsubscribe(ICliSubscriber Subscriber )
        {
            // Find All Modesl/Tag types that has this Subscriber.
            ModelSubscriber ms = m_SubscriberSet.RemoveFirst(Subscriber);
            // Loops until RemoveFirst returns null, lowering the count of the matching firmware
            // entry once for each removed subscription.
            while (ms != null)
            {
                // Find the Firmware that matches...
                m_FirmwareSet.RemoveSubscriber(ms.Model, ms.ImageTag);
                ms = m_SubscriberSet.RemoveFirst(Subscriber);
            }
        }

        private void Impl_Subscribe(ICliSubscriber Subscriber, uint Model, cliFile.ImageTagType ImageTag)
        {
            // Only a subscription that AddSubscriber accepts goes on to the firmware lookup and
            // delivery below.
            if (m_SubscriberSet.AddSubscriber(Subscriber, Model, ImageTag) == true)
            {
                FirmwareType ft = m_FirmwareSet.AddFirmware(Model, ImageTag , FilePath(Model , ImageTag) , m_Monitor );
                // An Empty or Fail entry starts a fetch. Version 0 means the version is unknown,
                // so the version is requested first; a known version lets the file itself be
                // requested. Without a repository the entry is marked Fail.
                if (ft.State == FirmwareType.StateType.Empty || ft.State == FirmwareType.StateType.Fail )
                {
                    if (m_Repository != null)
                    {
                        if (ft.Version == 0)
                        {
                            m_Repository.RequestVersion(this, Model, ImageTag, m_Label );
                            ft.State = FirmwareType.StateType.RequestingVersion;
                        }
                        else
                        {
                            m_Repository.RequestFile(this, Model, ImageTag, ft.Version );
                            ft.State = FirmwareType.StateType.RequestingFile;
                        }
                    }
                    else
                    {
                        ft.State = FirmwareType.StateType.Fail ;
                    }
                }
                ft.IncCount();
                
                // The state decides what the new subscriber gets now. A pending fetch gets nothing
                // yet, because the file will later reach it through m_SubscriberSet.
                switch (ft.State)
                {
                case FirmwareType.StateType.Empty :
                case FirmwareType.StateType.RequestingVersion:
                case FirmwareType.StateType.RequestingFile :
                    break ;

                case FirmwareType.StateType.Ready :
                case FirmwareType.StateType.ReadyCheckingVersion :
                    // ReadyCheckingVersion still holds a usable file, so the file is delivered at
                    // once. If the check finds a different version, the replacement reaches this
                    // subscriber through m_SubscriberSet.
                    Subscriber.Deliver(ft.File);
                    break ;

                case FirmwareType.StateType.Fail :
                    Subscriber.DeliveryFail(Model, ImageTag) ;
                    break ;
                }
            }

        }

        /// <summary>
        /// A file for a pair with no entry is dropped. Otherwise UpdateFile stores and writes the
        /// file, and every subscriber for that model and tag receives it.
        /// </summary>
        private void Impl_Response(cliFile File)
        {
            FirmwareType ft = m_FirmwareSet.Find(File.Model, File.ImageTag);
            if (ft != null)
            {
                ft.UpdateFile(File);
                m_SubscriberSet.Deliver(File);
            }
        }

        /// <summary>
        /// On a version answer, a different version discards the cached file and requests the new
        /// one. For example, if the cache holds 5 and the answer is 6, the file is deleted, the
        /// entry waits in RequestingFile, and the file response later delivers it. An answer with
        /// the same version makes the entry Ready.
        /// </summary>
        private void Impl_Response(uint Model, cliFile.ImageTagType ImageTag, uint Version)
        {
            FirmwareType ft = m_FirmwareSet.Find(Model, ImageTag);
            if (ft != null)
            {
                if (ft.Version != Version)
                {
                    ft.UpdateVersion(Version) ;
                    if (m_Repository != null)
                    {
                        m_Repository.RequestFile(this, Model, ImageTag, Version);
                        ft.State = FirmwareType.StateType.RequestingFile;
                    }
                }
                else
                {
                    // Subscribers already received this entry's file when they subscribed, so
                    // confirming the version only clears the checking state.
                    if (ft.State == FirmwareType.StateType.ReadyCheckingVersion)
                    {
                        ft.State = FirmwareType.StateType.Ready;
                    }
                    else
                    {
                        // In any other state, the confirmed file is sent to every matching
                        // subscriber.
                        ft.State = FirmwareType.StateType.Ready;
                        m_SubscriberSet.Deliver(ft.File);
                    }
                }
            }
        }

        private void Impl_AddFile( cliFile File )
        {
            // Writes the file to its standard path and pushes it to matching subscribers, whether
            // or not an entry for the pair already existed.
            m_FirmwareSet.AddFirmware(File, FilePath( File.Model , File.ImageTag ), true, m_Monitor ) ;
            m_SubscriberSet.Deliver(File) ;
        }

        private void Impl_Purge()
        {
            m_FirmwareSet.Purge(this , m_Repository);
        }


        public void Purge()
        {
            Message m = new Message(this, Message.ActionType.Purge);
            m_Actor.AddQ(m);
        }

        /// <summary>
        /// The label travels with every version request, so a new label can mean different
        /// versions. The set's copy is updated before Purge because Purge sends that copy with each
        /// re-request.
        /// </summary>
        private void Impl_UpdateLabel(string Label)
        {
            m_Label = Label ;
            m_FirmwareSet.UpdateLabel(m_Label);
            m_FirmwareSet.Purge(this, m_Repository );
        }

        public void UpdateLabel(string Label)
        {
            // The short constructor leaves Label empty, so it is filled in before the message is
            // queued.
            Message m = new Message(this, Message.ActionType.UpdateLabel);
            m.Label = Label;
            m_Actor.AddQ(m);
        }
    }
}
