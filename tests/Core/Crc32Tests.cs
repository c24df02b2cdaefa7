using Qualara;
using Xunit;

namespace Qualara.Tests.Core
{
    public class Crc32Tests
    {
        [Fact]
        public void AppendedCrcChecksToZero()
        {
            byte[] b = new byte[12];
            for (int i = 0; i < 8; i++) b[i] = (byte)(i * 37);
            crc32.appendCrc(b, 0, 8);
            Assert.Equal(0u, crc32.genCrc(b, 0, 12));
            b[3] ^= 1;
            Assert.NotEqual(0u, crc32.genCrc(b, 0, 12));
        }
    }
}
