/*
 * Checks that the neutral and Japanese resource sets of SxDiag.ResStrings hold exactly the same
 * keys, compared as sorted lists.
 */
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Resources;

using Xunit;

namespace SxDiag.Tests
{
    public class ResStringsTests
    {
        private static string[] Keys(string strCulture)
        {
            ResourceManager rm = new ResourceManager("SxDiag.ResStrings", typeof(SxDiag).Assembly);
            // With tryParents false, only the set of this exact culture is loaded, so the "ja"
            // keys are not filled in from the neutral set.
            ResourceSet rs = rm.GetResourceSet(new CultureInfo(strCulture), true, false);
            return rs.Cast<DictionaryEntry>().Select(e => (string)e.Key).OrderBy(k => k).ToArray();
        }

        [Fact]
        public void JapaneseAndEnglishHoldTheSameKeys()
        {
            // Without this check, two empty sets would also pass the equality check.
            Assert.NotEmpty(Keys(""));
            Assert.Equal(Keys(""), Keys("ja"));
        }
    }
}
