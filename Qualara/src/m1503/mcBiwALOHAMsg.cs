/*
 * Wraps a uint message value and reads four fields from it through the base bf helper;
 * GetMessageString appends all four, labelled, to the builder that SetupString returns.
 */
using System.Text;


namespace Qualara.m1503
{
    public sealed class mcBiwALOHAMsg : mcBiwOther
    {
        public const byte fVal = 19;

        public mcBiwALOHAMsg( uint Value ) : base( Value )
        {

        }

        /// <summary>
        /// The bf arguments chain: each second argument equals the previous pair's sum (5+3=8,
        /// 8+4=12, 12+5=17).
        /// </summary>
        public uint f_rc { get { return bf( 3, 5 ); } }
        public uint f_as { get { return bf( 4, 8 ); } }
        public uint f_an { get { return bf( 5, 12 ); } }
        public uint f_al { get { return bf( 4, 17 ); } }

        public override string GetMessageString()
        {
            StringBuilder b;
            b = SetupString();
            b.Append( "rc:" );
            b.Append( f_rc );
            b.Append( " as:" );
            b.Append( f_as );
            b.Append( " an:" );
            b.Append( f_an );
            b.Append( " al:" );
            b.Append( f_al );
            b.Append( ")" );
            return b.ToString();
        }
    }
}
