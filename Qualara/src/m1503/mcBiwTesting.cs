/*
 * Exposes one field, d, of a uint message, read with bf(14, 7), and prints it after the
 * SetupString text.
 */
using System.Text;


namespace Qualara.m1503
{
    public sealed class mcBiwTesting : mcBiwOther
    {
        /// <summary>
        /// fExt 3 separates this class from the other fVal 30 classes, which use 0, 1 and 2.
        /// </summary>
        public const byte fVal = 30;
        public const byte fExt = 3;

        public mcBiwTesting( uint Value ) : base( Value )
        {

        }

        public uint f_d { get { return bf( 14, 7 ); } }

        public override string GetMessageString()
        {
            StringBuilder b;
            b = SetupString();
            b.Append( "d:" );
            b.Append( f_d );
            b.Append( ')' );
            return b.ToString();
        }
    }
}
