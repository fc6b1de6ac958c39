/*
 * Checks the random-text helper's length and character classes, and the fallback of the
 * pickup-password lookup.
 */
using System.Linq;
using TEST.View;
using Xunit;

namespace TEST.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void GetRandomizerGivesTheLengthFromTheEnabledClassesOnly()
        {
            string digits = Randomizer.getRandomizer(12, true, false, false, false);
            Assert.Equal(12, digits.Length);
            Assert.True(digits.All(char.IsDigit));

            string letters = Randomizer.getRandomizer(40, false, false, true, true);
            Assert.Equal(40, letters.Length);
            Assert.True(letters.All(c => (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z')));

            // Only printable ASCII that is neither a letter nor a digit may appear, so the space
            // is excluded.
            string signs = Randomizer.getRandomizer(30, false, true, false, false);
            Assert.True(signs.All(c => c > ' ' && c < 127 && !char.IsLetterOrDigit(c)));

            // A length of zero gives an empty string even with every class enabled.
            Assert.Equal("", Randomizer.getRandomizer(0, true, true, true, true));
        }

        [Fact]
        public void ReadPickupPasswordGivesTheStoredP02OrTheBarcode()
        {
            TestDatabase.Create();
            TestDatabase.Scalar("UPDATE product SET p02 = @p0 WHERE Barcode = @p1", "0427", "1005");
            var dal = new DALv3.MainWindows();

            Assert.Equal("0427", dal.readDBv3_pw2_product2("1005", "p02"));
            // A barcode that has no product row comes back as the barcode itself instead of null.
            Assert.Equal("NOSUCH", dal.readDBv3_pw2_product2("NOSUCH", "p02"));
        }
    }
}
