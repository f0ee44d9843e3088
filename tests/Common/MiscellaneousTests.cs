/*
 * Pins down the formatting and identity helpers of Miscellaneous: truth values, number grouping,
 * data sizes, random keys, unique IDs, attribute lookup and machine information.
 */
using System;
using System.Linq;
using Xunit;
using IXVIVEX.Common;

namespace IXVIVEX.Tests.Common
{
    public class MiscellaneousTests
    {
        [Fact]
        public void FormattingRules()
        {
            // Only 1, "1", true, "true" and "Y" count as true; 2 and "yes" are false.
            Assert.True(Miscellaneous.GetBool((object)1) && Miscellaneous.GetBool("1") && Miscellaneous.GetBool(true)
                && Miscellaneous.GetBool("true") && Miscellaneous.GetBool("Y") && Miscellaneous.GetBool(1));
            Assert.False(Miscellaneous.GetBool("N") || Miscellaneous.GetBool(0) || Miscellaneous.GetBool((object)null)
                || Miscellaneous.GetBool(2) || Miscellaneous.GetBool("yes"));

            Assert.Equal("1,000,000", Miscellaneous.GetNumber(1000000));
            // With no decimal count given, the number is rounded to four places, so .12345 becomes
            // .1235.
            Assert.Equal("1,234,567.1235", Miscellaneous.GetNumber("1234567.12345"));
            Assert.Equal("0", Miscellaneous.GetNumber(0));
            // A whole number shows no decimals even when two are asked for, while 1000000.5 gets
            // .50.
            Assert.Equal("1,000,000", Miscellaneous.GetNumber(1000000, 2));
            Assert.Equal("1,000,000.50", Miscellaneous.GetNumber(1000000.5m, 2));
            Assert.Equal("abc", Miscellaneous.GetNumber("abc"));

            Assert.Equal("512 B", Miscellaneous.GetDataAmount(512));
            Assert.Equal("1 KB", Miscellaneous.GetDataAmount(1024));
            // 3313500 / 1048576 is about 3.16, so the value is shown in MB with two decimals.
            Assert.Equal("3.16 MB", Miscellaneous.GetDataAmount(3313500));
            // 2 << 40 is 2 × 1024^4 bytes, which is exactly 2 TB.
            Assert.Equal("2 TB", Miscellaneous.GetDataAmount(2L << 40));

            string key = Miscellaneous.GetUniqueKey(16);
            Assert.Equal(16, key.Length);
            Assert.True(key.All(char.IsLetterOrDigit) && key.All(c => c < 128));
            Assert.Equal(6, Miscellaneous.GetUniqueKey(6).Length);
            // Key lengths are accepted only from 6 to 16.
            Assert.Throws<ArgumentOutOfRangeException>(() => Miscellaneous.GetUniqueKey(5));
            Assert.Throws<ArgumentOutOfRangeException>(() => Miscellaneous.GetUniqueKey(17));

            string id = Miscellaneous.UniqueID;
            Assert.Equal(25, id.Length);
            Assert.True(id.All(c => char.IsDigit(c) || (c >= 'a' && c <= 'z')));
            Assert.NotEqual(id, Miscellaneous.UniqueID);

            // The value runs from the first '=' to the separator, so it may itself contain '=';
            // surrounding quotes are dropped, and a missing name gives "".
            Assert.Equal("2", Miscellaneous.GetAttributeValue("a=1;b=2;c=x=y", "b", ";"));
            Assert.Equal("x=y", Miscellaneous.GetAttributeValue("a=1;b=2;c=x=y", "c", ";"));
            Assert.Equal("main", Miscellaneous.GetAttributeValue("id=\"main\" class='x'", "id", " "));
            Assert.Equal("", Miscellaneous.GetAttributeValue("a=1;b=2", "z", ";"));
        }

        [Fact]
        public void ComputerIdIsStableAndMachineInfoIsThere()
        {
            string cid = Miscellaneous.GetComputerID();
            Assert.Matches("^[0-9A-F]{4}(-[0-9A-F]{4}){3}$", cid);
            Assert.Equal(cid, Miscellaneous.GetComputerID());
            Assert.False(Miscellaneous.IsHosted);
            Assert.Contains(Miscellaneous.GetPlatformName(), new[] { "Windows", "Unix", "Apple" });
            Assert.Contains("<Modulus>", Miscellaneous.GetRSAPublicKey());
        }
    }
}
