/*
 * Exposes the dy, mt and yr fields of a uint message and prints all three, labelled, after the
 * SetupString text.
 */
using System.Text;


namespace Qualara.m1503
{
    public sealed class mcBiwDMY : mcBiwOther
    {
        /// <summary>
        /// fVal 29 is shared with mcBiwHMD, mcBiwTimeZone and mcBiwFChFreqSpace; fExt, 0 here,
        /// differs among the four.
        /// </summary>
        public const byte fVal = 29;
        public const byte fExt = 0;

        public mcBiwDMY( uint Value ) : base( Value )
        {

        }

        public uint f_dy { get { return bf( 5, 7 ); } }
        public uint f_mt { get { return bf( 4, 12 ); } }
        public uint f_yr { get { return bf( 5, 16 ); } }

        public override string GetMessageString()
        {
            StringBuilder b;
            b = SetupString();
            b.Append( "dy:" );
            b.Append( f_dy );
            b.Append( " mt:" );
            b.Append( f_mt );
            b.Append( " yr:" );
            b.Append( f_yr );
            b.Append( ")" );
            return b.ToString();
        }
    }
}
