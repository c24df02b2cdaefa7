/*
 * Exposes f_fs and f_r1 of a uint message and prints only fs.
 */
using System.Text;


namespace Qualara.m1503
{
    public sealed class mcBiwFChFreqSpace : mcBiwOther
    {
        /// <summary>
        /// fVal 29 matches mcBiwDMY, mcBiwHMD and mcBiwTimeZone, which use fExt 0, 1 and 2, leaving
        /// 3 for this class.
        /// </summary>
        public const byte fVal = 29;
        public const byte fExt = 3;

        public mcBiwFChFreqSpace( uint Value ) : base( Value )
        {

        }

        public uint f_fs { get { return bf( 11, 7 ); } }
        public uint f_r1 { get { return bf( 3, 18 ); } }

        public override string GetMessageString()
        {
            StringBuilder b;
            b = SetupString();
            b.Append( "fs:" );
            b.Append( f_fs );
            b.Append( ")" );
            return b.ToString();
        }
    }
}
