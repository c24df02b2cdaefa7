/*
 * Declares an abstract Action base and subclasses that carry only public fields (uint values, bool
 * flags, a byte array and a FrameAction); none of them defines methods.
 */
using System;

namespace Qualara.rfxStatus
{
    public abstract class Action
    {
    }

    public class actPaint : Action
    {
    }

    public class actSciFrameInfo : Action
    {
        public uint flx_sf;
        public uint flx_sc;
        public bool flx_SP;
        public bool flx_MSI;
    }

    public class actIsFrameInfo : Action
    {
        public uint flx_if;
        public uint flx_ic;
        public bool flx_IP;
    }

    public class actBaseFrameInfo : Action
    {
        public byte[] FrameMap;
    }

    public class actBaseFrameAuto : Action
    {
        public uint sf;
        public uint ef;
    }

    public class actCurrentFrame : Action
    {
        public uint FrameNum;
        public FrameAction Action;
    }
}
