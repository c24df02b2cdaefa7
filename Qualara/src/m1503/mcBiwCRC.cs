/*
 * Exposes f_r1 and f_crc of a uint message; GetMessageString prints only crc, and Update hands the
 * handler a new actPaint without using either field.
 */
using System.Text;


namespace Qualara.m1503
{
    public sealed class mcBiwCRC : mcBiwOther
    {
        public const byte fVal = 31;

        public uint f_r1 { get { return bf( 4, 5 ); } }
        public uint f_crc { get { return bf( 12, 9 ); } }

        public mcBiwCRC( uint Value ) : base( Value )
        {

        }

        public override string GetMessageString()
        {
            StringBuilder b;
            b = SetupString();
            b.Append( "crc:" );
            // "x3" pads to at least three lowercase hex digits, so 5 prints as 005 and 0xABC as
            // abc.
            b.Append( f_crc.ToString("x3") );
            b.Append( ')' );
            return b.ToString();
        }

        public override void Update( Qualara.rfxStatus.IHandler Handler )
        {
            rfxStatus.actPaint n = new rfxStatus.actPaint();
            Handler.Update( n );
        }
        
    }
}
