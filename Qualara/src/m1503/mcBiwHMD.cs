/*
 * Exposes the mn, hr and dw fields of a uint message and prints all three, in that order, after
 * the SetupString text.
 */
using System.Text;


namespace Qualara.m1503
{
    public sealed class mcBiwHMD : mcBiwOther
    {
        public const byte fVal = 29;
        public const byte fExt = 1;

        public mcBiwHMD( uint Value ) : base( Value )
        {

        }

        /// <summary>
        /// The second arguments run 7, 13, 18, each equal to the previous pair's sum (7+6, 13+5).
        /// </summary>
        public uint f_mn { get { return bf( 6, 7 ); } }
        public uint f_hr { get { return bf( 5, 13 ); } }
        public uint f_dw { get { return bf( 3, 18 ); } }

        public override string GetMessageString()
        {
            StringBuilder b;
            b = SetupString();
            b.Append( "mn:" );
            b.Append( f_mn );
            b.Append( " hr:" );
            b.Append( f_hr );
            b.Append( " dw:" );
            b.Append( f_dw );
            b.Append( ")" );
            return b.ToString();
        }
    }
}
