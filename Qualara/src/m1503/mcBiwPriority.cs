/*
 * Exposes four fields of a uint message, including f_r1 and f_r2, and prints only rz and rs.
 */
using System.Text;


namespace Qualara.m1503
{
    public sealed class mcBiwPriority : mcBiwOther
    {
        public const byte fVal = 28;
        public const byte fExt = 0;

        public mcBiwPriority( uint Value ) : base( Value )
        {

        }

        /// <summary>
        /// The second arguments run 7, 11, 14, 18, each equal to the previous pair's sum (7+4,
        /// 11+3, 14+4).
        /// </summary>
        public uint f_rz { get { return bf( 4, 7 ); } }
        public uint f_r1 { get { return bf( 3, 11 ); } }
        public uint f_rs { get { return bf( 4, 14 ); } }
        public uint f_r2 { get { return bf( 3, 18 ); } }

        public override string GetMessageString()
        {
            StringBuilder b;
            b = SetupString();
            b.Append( "rz:" );
            b.Append( f_rz );
            b.Append( " rs:" );
            b.Append( f_rs );
            b.Append( ")" );
            return b.ToString();
        }
    }
}
