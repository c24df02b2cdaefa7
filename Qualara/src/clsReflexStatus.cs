/*
 * Maintains a 128-frame map drawn into a PictureBox as a 16 by 8 grid, where each frame cell shows
 * a status icon above an action icon cut from an embedded bitmap. Status messages arrive through
 * the rfxStatus.IHandler Update method, which routes each action type to a routine that edits the
 * working status or action arrays. A status byte combines flag bits, and that byte value is used
 * directly as the index of the status icon drawn for the frame. PaintFrames compares the working
 * arrays with the displayed copies and redraws only cells that differ, so setup routines that skip
 * it show their changes on the next paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace Qualara
{
    public class clsReflexStatus : IDisposable, rfxStatus.IHandler
    {
        private PictureBox      m_FrameMap_pb;
        private System.Drawing.Image    m_FrameMap_Image;
        private Graphics        m_FrameMap_Graphics;

        public TextBox              FrameText;
        public TextBox              CycleText;
        public TextBox              StateText;

        public TextBox              ZoneText;
        public TextBox              SubzoneText;
        public TextBox              ZonePriorityText;
        public TextBox              SubzonePriorityText;

        private Bitmap[]            m_Icons;
        /// <summary>
        /// Each Disp array holds what is currently drawn and each Work array what should be drawn;
        /// PaintFrames copies Work into Disp cell by cell as it redraws.
        /// </summary>
        private byte[]              m_FrameAction_Disp = new byte[128];
        private byte[]              m_FrameAction_Work = new byte[128];
        private byte[]              m_FrameStatus_Disp = new byte[128];
        private byte[]              m_FrameStatus_Work = new byte[128];
        /// <summary>
        /// Last frame passed to SetFrame; it only ever holds 0 to 127.
        /// </summary>
        private uint                m_FrameNum;

        /// <summary>
        /// Bits of a status byte; SetupFrames replaces the low three bits wholesale, while the Auto
        /// bit survives it.
        /// </summary>
        const byte      ff_IS       = 4;
        const byte      ff_SCI      = 2;
        const byte      ff_Auto     = 8;
        const byte      ff_Base     = 1;

        /// <summary>
        /// Clears the SCI bit on every frame, then marks frames starting at flx_sf every 2^flx_sc
        /// frames until the walk wraps back to the start, e.g. flx_sf 3 and flx_sc 4 marks 3, 19,
        /// 35 up to 115. With flx_SP, each marked frame's successor is marked too. flx_sf is used
        /// as an index without reduction, so it must be below 128. No repaint happens here.
        /// </summary>
        private void    SetupSciFrames(uint flx_sf, uint flx_sc, bool flx_SP, bool flx_MSI)
        {
            uint    i;

            for (i=0; i!=128; i++)
            {
                m_FrameStatus_Work[i] &= unchecked((byte)~ff_SCI);
            }

            if (flx_MSI)
                m_FrameStatus_Work[0x08] |= ff_SCI;

            i = flx_sf;
            do
            {
                m_FrameStatus_Work[i] |= ff_SCI;
                if (flx_SP)
                {
                    m_FrameStatus_Work[(i+1)%128] |= ff_SCI;
                }
                // With flx_sc of 7 the step is 128, so only the start frame is marked.
                i = (i + (1u<<(int)flx_sc)) % 128;
            }
            while(i!=flx_sf);
        }

        private void    SetupIsFrames(uint flx_if, uint flx_ic, bool flx_IP)
        {
            uint    i;

            for (i=0; i!=128; i++)
            {
                m_FrameStatus_Work[i] &= unchecked((byte)~ff_IS);
            }

            // Reduced so the loop's exit test can be met; the result is also the start frame.
            flx_if %= 128;
            i=flx_if;
            
            do
            {
                m_FrameStatus_Work[i] |= ff_IS;
                if (flx_IP)
                {
                    m_FrameStatus_Work[(i+1)%128] |= ff_IS;
                }
                i = (i + (1u<<(int)flx_ic)) % 128;
            }
            while(i!=flx_if);


        }

        /// <summary>
        /// Walks m_FrameNum forward with wraparound to the new frame, resetting each skipped frame
        /// to action 0x11 and clearing its Auto bit, e.g. from 126 to 1, frames 126, 127 and 0 are
        /// reset. FrameNum must be below 128 or the walk never ends. The target frame keeps its
        /// Auto bit and only gets the new action.
        /// </summary>
        private void    SetFrame(uint FrameNum, uint Action)
        {
            while (m_FrameNum!=FrameNum)
            {
                m_FrameAction_Work[m_FrameNum] = 0x11;
                m_FrameStatus_Work[m_FrameNum] &= unchecked((byte)~ff_Auto);

                m_FrameNum = (m_FrameNum+1)%128;
            }

            m_FrameAction_Work[m_FrameNum] = (byte)Action;

            PaintFrames();
        }

        private void    SetupFrames(byte[] Map)
        {
            for (int i=0; i!=128; i++)
            {
                // Keeps bits 3 and up, such as ff_Auto, and takes bits 0 to 2 from Map, which also
                // clears any SCI and IS marks; Map needs at least 128 entries.
                m_FrameStatus_Work[i] = (byte)((m_FrameStatus_Work[i] & 0xf8) | Map[i]);
            }

            PaintFrames();
        }

        /// <summary>
        /// Sets the Auto bit from sf up to but not including ef, wrapping, so sf 120 and ef 4
        /// covers 120 to 127 and 0 to 3; equal sf and ef marks all 128 frames.
        /// </summary>
        private void    AutocollapseFrames(uint sf, uint ef)
        {
            do
            {
                m_FrameStatus_Work[sf] |= ff_Auto;
                sf = (sf+1)%128;
            }
            while(sf!=ef);

            PaintFrames();
        }

        private void    PaintFrames()
        {
            uint    i;

            for (i=0; i!=128; i++)
            {
                if (m_FrameStatus_Disp[i]!=m_FrameStatus_Work[i])
                {
                    DrawFrameStatus(i, m_FrameStatus_Work[i]);
                    m_FrameStatus_Disp[i] = m_FrameStatus_Work[i];
                }
            }
            for (i=0; i!=128; i++)
            {
                if (m_FrameAction_Disp[i]!=m_FrameAction_Work[i])
                {
                    DrawFrameAction(i, m_FrameAction_Work[i]);
                    m_FrameAction_Disp[i] = m_FrameAction_Work[i];
                }
            }

            // Drawing into the backing bitmap does not repaint the control by itself, so Refresh
            // makes the changes visible.
            m_FrameMap_pb.Refresh();
        }

        /// <summary>
        /// Cells are 28 pixels wide and 31 high in 16 columns; the action icon sits 17 pixels down,
        /// so frame 17 draws its action at (31, 48).
        /// </summary>
        private Point   FrameActionLocation(uint FrameNum)
        {
            Point   p;

            p = new Point();
            p.X = ((int)FrameNum%16)*28;
            p.Y = ((int)FrameNum/16)*31;
            p.Offset(0x3, 0x11);
            return p;
        }

        private Point   FrameStatusLocation(uint FrameNum)
        {
            Point   p;

            p = new Point();
            p.X = ((int)FrameNum%16)*28;
            p.Y = ((int)FrameNum/16)*31;
            p.Offset(0x3, 0x3);
            return p;
        }

        /// <summary>
        /// The status byte is the icon index directly, so it must stay below 36.
        /// </summary>
        private void    DrawFrameStatus(uint FrameNum, byte Status)
        {
            m_FrameMap_Graphics.DrawImage(m_Icons[Status], FrameStatusLocation(FrameNum));
        }

        private void    DrawFrameAction(uint FrameNum, byte Action)
        {
            // Action icons start at index 16, so action 0x11 uses icon 33.
            m_FrameMap_Graphics.DrawImage(m_Icons[0x10+Action], FrameActionLocation(FrameNum));
        }

        /// <summary>
        /// Loads the embedded icon sheet named iconfile, cuts it into 36 icons, attaches a backing
        /// bitmap to the picture box and draws every frame in its reset state.
        /// </summary>
        public clsReflexStatus(string iconfile, PictureBox FrameMapBox)
        {            
            Rectangle   r;

            r = new Rectangle();
            r.Height = 13;
            r.Width = 27;

            /* Open this assembly so we can get the icon resource */
            System.Drawing.Bitmap m = null;
            int i;

            try
            {
                Assembly asm = Assembly.GetExecutingAssembly();
                System.IO.Stream iconres = asm.GetManifestResourceStream(iconfile);
                m = new Bitmap(iconres);
            }
            catch
            {

            }

            /* Initialise frame map picturebox for drawing */
            m_FrameMap_pb = FrameMapBox;
            m_FrameMap_Image = new Bitmap(m_FrameMap_pb.Width, m_FrameMap_pb.Height);
            m_FrameMap_pb.Image = m_FrameMap_Image;
            m_FrameMap_Graphics = Graphics.FromImage(m_FrameMap_Image);

            /* Create frame map icons from image map */
            m_Icons = new Bitmap[36];
            for (i=0; i!=m_Icons.Length; i++)
            {
                uint    x,y;

                x = (uint)(i%4);
                y = (uint)(i/4);
                // The sheet has 4 columns of 28 by 14 cells, and each icon is the 27 by 13 area
                // one pixel in from the cell corner, e.g. icon 5 is taken from (29, 15).
                r.X = (int)x*28+1;
                r.Y = (int)y*14+1;
                m_Icons[i] = m.Clone(r, m.PixelFormat);
            }
            foreach (Bitmap b in m_Icons)
            {
                Color       c;

                // The top-left pixel of each icon is treated as its background color.
                c = b.GetPixel(0,0);
                b.MakeTransparent(c);
            }

            /* Paint initial frame map */
            for (i=0; i!=128; i++)
            {
                DrawFrameAction((uint)i, 0x11);
                DrawFrameStatus((uint)i, 0);
                // Displayed copies are set to what was just drawn, so PaintFrames draws only later
                // changes; the status arrays already start at zero.
                m_FrameAction_Work[i] = m_FrameAction_Disp[i] = 0x11;
            }

            /* Delete image */
            m.Dispose();
            m = null;

        }

        /// <summary>
        /// Drops references to the drawing objects only when called from Dispose, and disposes the
        /// icon bitmaps on both paths.
        /// </summary>
        protected virtual void     Dispose(bool disposing)
        {
            if (disposing)
            {
                m_FrameMap_Graphics = null;
                m_FrameMap_Image = null;
                m_FrameMap_pb = null;
            }

            for (int i=0; i!=m_Icons.Length; i++)
            {
                m_Icons[i]?.Dispose();
                m_Icons[i] = null;
            }       
        }

        ~clsReflexStatus()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispatches on the runtime type of action, and types not matched here are ignored. Only
        /// the current-frame action updates FrameText.
        /// </summary>
        void rfxStatus.IHandler.Update(rfxStatus.Action action)
        {
            if (action is rfxStatus.actCurrentFrame aCurrentFrame)
            {
                SetFrame(aCurrentFrame.FrameNum, (uint)aCurrentFrame.Action);
                if (FrameText!=null)
                {
                    FrameText.Text = aCurrentFrame.FrameNum.ToString();
                }
            }
            else if (action is rfxStatus.actPaint)
            {
                PaintFrames();
            }
            else if (action is rfxStatus.actSciFrameInfo aSciFrameInfo)
            {
                SetupSciFrames(aSciFrameInfo.flx_sf, aSciFrameInfo.flx_sc, aSciFrameInfo.flx_SP, aSciFrameInfo.flx_MSI);
            }
            else if (action is rfxStatus.actIsFrameInfo aIsFrameInfo)
            {
                SetupIsFrames(aIsFrameInfo.flx_if, aIsFrameInfo.flx_ic, aIsFrameInfo.flx_IP);
            }
            else if (action is rfxStatus.actBaseFrameInfo aBaseFrameInfo)
            {
                SetupFrames(aBaseFrameInfo.FrameMap);
            }
            else if (action is rfxStatus.actBaseFrameAuto aBaseFrameAuto)
            {
                AutocollapseFrames(aBaseFrameAuto.sf, aBaseFrameAuto.ef);
            }
        }
    }
}
