/*
 * Exposes f_lr, f_ll and f_r1 of a uint message; GetMessageString prints lr and ll but leaves r1
 * out.
 */
using System.Text;


namespace Qualara.m1503
{
    public sealed class mcBiwMaxIbMsgLen : mcBiwOther
    {
        /// <summary>
        /// fVal 28 is shared with mcBiwPriority, which takes fExt 0; fExt 1 marks this class.
        /// </summary>
        public const byte fVal = 28;
        public const byte fExt = 1;

        public mcBiwMaxIbMsgLen( uint Value ) : base( Value )
        {

        }

        public uint f_lr { get { return bf( 2, 7 ); } }
        public uint f_ll { get { return bf( 9, 9 ); } }
        public uint f_r1 { get { return bf( 3, 18 ); } }

        public override string GetMessageString()
        {
            StringBuilder b;
            b = SetupString();
            b.Append( "lr:" );
            b.Append( f_lr );
            b.Append( " ll:" );
            b.Append( f_ll );
            b.Append( ")" );
            return b.ToString();
        }
    }
}
