/*
 * Exposes f_rb and f_r1 of a uint message; GetMessageString prints only rb.
 */
using System.Text;


namespace Qualara.m1503
{
    public sealed class mcBiwFChBaseFreq : mcBiwOther
    {
        /// <summary>
        /// Same fVal, fields and output as mcBiwRChBaseFreq, with fExt 0 against 1 there; fVal 30
        /// is also used by mcBiwVersion and mcBiwTesting.
        /// </summary>
        public const byte fVal = 30;
        public const byte fExt = 0;

        public mcBiwFChBaseFreq( uint Value ) : base( Value )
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
