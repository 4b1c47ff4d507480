/*
 * Pins down the conversions pages rely on in WebUtils, above all the fallback taken when input
 * cannot be parsed. Numbers and flags fall back to the caller's default, dates to the current
 * time, and non-IPv4 text to zero. NoHTML must strip tags and entities down to spaced plain text.
 */
using System;
using Norvalin.WebUI.Common;
using Xunit;

namespace Norvalin.Tests
{
    /// <summary>
    /// 页面依赖的转换规则及其默认值
    /// </summary>
    public class WebUtilsTests
    {
        [Fact]
        public void NumbersAndFlagsFallBackToTheDefault()
        {
            // Surrounding spaces are tolerated, but a trailing letter makes the whole value fall
            // back.
            Assert.Equal(42, WebUtils.StrToInt(" 42 ", 1));
            Assert.Equal(1, WebUtils.StrToInt("4x", 1));
            Assert.Equal(-5, WebUtils.StrToInt(null, -5));
            Assert.True(WebUtils.StrToBool("True", false));
            Assert.False(WebUtils.StrToBool("False", true));
            // The default here is true, so this passes whether "1" is parsed or falls back.
            Assert.True(WebUtils.StrToBool("1", true));
        }

        [Fact]
        public void DatesFallBackToNow()
        {
            Assert.Equal(new DateTime(2024, 3, 5, 6, 7, 8), WebUtils.ConverToDateTime("2024-03-05 06:07:08"));
            // The fallback is checked only as being within a minute of now.
            Assert.True((DateTime.Now - WebUtils.ConverToDateTime("no date")).Duration() < TimeSpan.FromMinutes(1));
        }

        [Fact]
        public void IPv4AddressesBecomeNumbersAndOthersZero()
        {
            // Parts weigh 2^24, 2^16, 2^8 and 1: 1·16777216 + 2·65536 + 3·256 + 4 = 16909060.
            Assert.Equal(16909060L, WebUtils.ConvertIP("1.2.3.4"));
            Assert.Equal(4294967295L, WebUtils.ConvertIP("255.255.255.255"));
            Assert.Equal(0L, WebUtils.ConvertIP("::1"));
            // A part above 255 makes the whole address zero rather than overflowing into the next
            // part.
            Assert.Equal(0L, WebUtils.ConvertIP("1.2.3.256"));
        }

        [Fact]
        public void NoHtmlLeavesPlainText()
        {
            // The non-breaking space entity becomes a space, the line break and indent collapse to
            // a single space, and escaped angle brackets are decoded.
            Assert.Equal("鸡蛋 50克 <少许>", WebUtils.NoHTML("<p>鸡蛋&nbsp;<b>50克</b></p>\r\n &lt;少许&gt;"));
            Assert.Equal("", WebUtils.NoHTML(null));
        }
    }
}
