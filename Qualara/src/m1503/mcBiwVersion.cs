/*
 * Exposes five fields of a uint message and prints pv, tzcompliant, EB and CR, leaving f_r1 out.
 */
using System.Text;


namespace Qualara.m1503
{
    public sealed class mcBiwVersion : mcBiwOther
    {
        /// <summary>
        /// fVal 30 with fExt 2; the other fVal 30 classes use fExt 0, 1 and 3.
        /// </summary>
        public const byte fVal = 30;
        public const byte fExt = 2;

        public mcBiwVersion( uint Value ) : base( Value )
        {

        }

        /// <summary>
        /// The second arguments run 7, 15, 18, 19, 20, each equal to the previous pair's sum (7+8,
        /// 15+3, 18+1, 19+1).
        /// </summary>
        public uint f_pv { get { return bf( 8, 7 ); } }
        public uint f_r1 { get { return bf( 3, 15 ); } }
        public uint f_tzcompliant { get { return bf( 1, 18 ); } }
        public uint f_EB { get { return bf( 1, 19 ); } }
        public uint f_CR { get { return bf( 1, 20 ); } }

        public override string GetMessageString()
        {
            StringBuilder b;
            b = SetupString();
            b.Append( "pv:" );
            b.Append( f_pv );
            b.Append( " tzcompliant:" );
            b.Append( f_tzcompliant );
            b.Append( " EB:" );
            b.Append( f_EB );
            b.Append( " CR:" );
            b.Append( f_CR );
            b.Append( ")" );
            return b.ToString();
        }
    }
}
