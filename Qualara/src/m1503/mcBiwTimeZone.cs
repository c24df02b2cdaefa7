/*
 * Exposes five fields of a uint message and prints four of them, tz, MT, DS and cs, leaving f_r1
 * out.
 */
using System.Text;


namespace Qualara.m1503
{
    public sealed class mcBiwTimeZone : mcBiwOther
    {
        /// <summary>
        /// Among the fVal 29 classes, fExt 2 is this one's.
        /// </summary>
        public const byte fVal = 29;
        public const byte fExt = 2;

        public mcBiwTimeZone( uint Value ) : base( Value )
        {

        }

        /// <summary>
        /// The second arguments run 7, 12, 13, 14, 15, each equal to the previous pair's sum (7+5,
        /// 12+1, 13+1, 14+1).
        /// </summary>
        public uint f_tz { get { return bf( 5, 7 ); } }
        public uint f_MT { get { return bf( 1, 12 ); } }
        public uint f_DS { get { return bf( 1, 13 ); } }
        public uint f_r1 { get { return bf( 1, 14 ); } }
        public uint f_cs { get { return bf( 6, 15 ); } }

        public override string GetMessageString()
        {
            StringBuilder b;
            b = SetupString();
            b.Append( "tz:" );
            b.Append( f_tz );
            b.Append( " MT:" );
            b.Append( f_MT );
            b.Append( " DS:" );
            b.Append( f_DS );
            b.Append( " cs:" );
            b.Append( f_cs );
            b.Append( ")" );
            return b.ToString();
        }
    }
}
