/*
 * Exposes the ul, mc and e fields of a uint message and prints all three after the SetupString
 * text.
 */
using System.Text;


namespace Qualara.m1503
{
    public sealed class mcBiwSSM2 : mcBiwOther
    {
        public const byte fVal = 18;

        public mcBiwSSM2( uint Value ) : base( Value )
        {

        }

        /// <summary>
        /// The second arguments run 5, 11, 14, each equal to the previous pair's sum (5+6, 11+3).
        /// </summary>
        public uint f_ul { get { return bf( 6, 5 ); } }
        public uint f_mc { get { return bf( 3, 11 ); } }
        public uint f_e { get { return bf( 7, 14 ); } }

        public override string GetMessageString()
        {
            StringBuilder b;
            b = SetupString();
            b.Append( "ul:" );
            b.Append( f_ul );
            b.Append( " mc:" );
            b.Append( f_mc );
            b.Append( " e:" );
            b.Append( f_e );
            b.Append( ")" );
            return b.ToString();
        }
    }
}
