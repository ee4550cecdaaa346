/*
 * Checks two text helpers the searches depend on. ConvertToUnsign removes Vietnamese diacritics,
 * turning đ into d and keeping case. ConvertToScope turns spaces into dashes and keeps the comma.
 * The assembly attribute stops xunit from running test classes in parallel, so facts that share
 * the database run one at a time.
 */
using ud_Utilities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace torreNex.Business.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void ConvertToUnsignDropsAccentsAndKeepsCase()
        {
            Assert.Equal("Duong pho Ha Noi", Utilities.ConvertToUnsign("Đường phố Hà Nội"));
            Assert.Equal("dDaAeEoOuUyY", Utilities.ConvertToUnsign("đĐâẤễỆơỜưỨỳỸ"));
        }

        [Fact]
        public void ConvertToScopeTurnsSpacesIntoDashes()
        {
            Assert.Equal("bong-da,-the-thao", Utilities.ConvertToScope("bong da, the thao"));
        }
    }
}
