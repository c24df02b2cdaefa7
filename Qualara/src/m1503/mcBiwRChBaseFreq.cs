/*
 * Exposes f_rb and f_r1 of a uint message and prints only rb.
 */
using System.Text;


namespace Qualara.m1503
{
    public sealed class mcBiwRChBaseFreq : mcBiwOther
    {
        /// <summary>
        /// Matches mcBiwFChBaseFreq in fVal, fields and output; fExt 1 here against 0 there is the
        /// only difference.
        /// </summary>
        public const byte fVal = 30;
        public const byte fExt = 1;

        public mcBiwRChBaseFreq( uint Value ) : base( Value )
        {

        }

        public uint f_rb { get { return bf( 13, 7 ); } }
        public uint f_r1 { get { return bf( 1, 20 ); } }

        public override string GetMessageString()
        {
            StringBuilder b;
            b = SetupString();
            b.Append( "rb:" );
            b.Append( f_rb );
            b.Append( ")" );
            return b.ToString();
        }
    }
}
