/*
 * Declares the contracts through which CLI image files, named by model number and image tag, move
 * between parts. A publisher holds subscribers per model and tag, and each subscriber takes either
 * a file or a failure notice. A pull server takes requests that each carry the ICliPullClient to
 * answer. A cache monitor hears of entries added, removed, or updated with a version and status
 * text.
 */
using System;

namespace Qualara
{
    public interface ICliSubscriber
    {
        void Deliver(Qualara.cliFile File);
        void DeliveryFail(uint Model, cliFile.ImageTagType ImageTag);
    }

    public interface ICliPublisher
    {
        void Subscribe(ICliSubscriber Subscriber, uint Model, cliFile.ImageTagType ImageTag);
        void Unsubscribe(ICliSubscriber Subscriber);
    }

    public interface ICliPullClient
    {
        void Response(cliFile File);
        void Response(uint Model, cliFile.ImageTagType ImageTag, uint Version);
        void Response(DockServer.DevProgrammingInfo ProgInfo);
        void Response(DockServer.PacketResult Result);
    }

    public interface ICliPullServer
    {
        /// <summary>
        /// Every request returns void and passes the client, so any answer arrives later through
        /// one of the Response overloads.
        /// </summary>
        void RequestVersion(ICliPullClient Client, uint Model, cliFile.ImageTagType ImageTag, string Label);
        void RequestFile(ICliPullClient Client, uint Model, cliFile.ImageTagType ImageTag, uint Version);
        void CheckSerialNumAsNew(ICliPullClient Client, string SerialNum);
        void MarkDeviceAsCreated(ICliPullClient Client, string SerialNum);
        void RequestProgrammingInfo(ICliPullClient Client, string SerialNum);
        void MarkDeviceAsProgrammed(ICliPullClient Client, string SerialNum);
        void MarkDeviceAsUpdated(ICliPullClient Client, string SerialNum, cliFile.ImageTagType ImageTag, uint Version);
        void SendNVLog(ICliPullClient Client, string SerialNum, ArraySegment<byte> NVLog);
    }

    public interface IQualaraCliCacheMonitor
    {
        void Added(uint Model, cliFile.ImageTagType Tag);
        void Removed(uint Model, cliFile.ImageTagType Tag);
        void Update(uint Model, cliFile.ImageTagType Tag, uint Version, string Status);
    }
}
