/*
 * Checks MobileTool's helpers on fixed inputs: the email and password rules that registration and
 * login rely on, Unix time both ways, and MD5 of a string and of a stream.
 */
using System;
using MobileFrontend.Module;
using Xunit;

namespace VirtualTrade.Tests {
    // The rules registration and login rest on (MobileFrontend.Module.MobileTool).
    public class MobileToolTests {
        [Theory]
        [InlineData("player@example.com", true)]
        [InlineData("player@", false)]
        [InlineData("", false)]
        public void EmailFormat(string email, bool valid) {
            Assert.Equal(valid, MobileTool.IsEmailValid(email));
        }

        [Theory]
        [InlineData("abc123", true)]
        [InlineData("abcdef", false)]
        [InlineData("123456", false)]
        [InlineData("ab12", false)]
        [InlineData(null, false)]
        public void PasswordRule(string password, bool valid) {
            // Only abc123, six characters mixing letters and digits, passes; all letters, all
            // digits, four characters and null all fail.
            Assert.Equal(valid, MobileTool.IsPasswordValid(password));
        }

        [Fact]
        public void UnixTimeBothWays() {
            DateTime time = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
            long unix = MobileTool.GetUnixTime(time);
            Assert.Equal(1714979289, unix);
            // The round trip is compared in UTC because the converted result is passed through
            // ToUniversalTime before being compared with the UTC input.
            Assert.Equal(time, MobileTool.UnixTimeToDateTime(unix).ToUniversalTime());
        }

        [Fact]
        public void Md5OfTextAndStream() {
            // This is the standard MD5 of "abc", and errCode comes back 0 for it.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MobileTool.GetMD5("abc", out int errCode));
            Assert.Equal(0, errCode);
            using (var stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes("abc"))) {
                // The stream holds the UTF-8 bytes of "abc", so both overloads must give the same
                // hash.
                Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MobileTool.GetMD5(stream, out errCode));
            }
        }
    }
}
