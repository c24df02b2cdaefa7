/*
 * Exposes the hl, dl and ln fields of a uint message and prints all three after the SetupString
 * text.
 */
using System.Text;


namespace Qualara.m1503
{
    public sealed class mcBiwSSM1 : mcBiwOther
    {
        public const byte fVal = 17;

        public mcBiwSSM1( uint Value ) : base( Value )
        {

        }

        /// <summary>
        /// The second arguments run 5, 11, 17, each equal to the previous pair's sum (5+6, 11+6);
        /// mcBiwSSM2 starts with the same bf(6, 5).
        /// </summary>
        public uint f_hl { get { return bf( 6, 5 ); } }
        public uint f_dl { get { return bf( 6, 11 ); } }
        public uint f_ln { get { return bf( 4, 17 ); } }

        public override string GetMessageString()
        {
            StringBuilder b;
            b = SetupString();
            b.Append( "hl:" );
            b.Append( f_hl );
            b.Append( " dl:" );
            b.Append( f_dl );
            b.Append( " ln:" );
            b.Append( f_ln );
            b.Append( ")" );
            return b.ToString();
        }
    }
}
