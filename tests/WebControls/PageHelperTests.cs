/*
 * Checks the pager markup that PageHelper.GetPagingContainer builds, with two regex helpers. Links
 * reads the page numbers shown, as links or as the selected span. Target reads which page a prev,
 * next or last control goes to.
 */
using System.Linq;
using System.Text.RegularExpressions;
using IXVIVEX.Web.Controls;
using Xunit;

namespace IXVIVEX.Tests.WebControls
{
    public class PageHelperTests
    {
        /// <summary>
        /// Lists the numbers of links that call Go(n) and of the selected-page span, in document
        /// order, joined by commas.
        /// </summary>
        static string Links(string html) =>
            string.Join(",", Regex.Matches(html, @"<(?:a href=""javascript:Go\(\d+\);"">|span class=""selectPage"">)(\d+)<").Cast<Match>().Select(m => m.Groups[1].Value));

        static string Target(string html, string id)
        {
            // Captures n from a Go(n) onclick on the element with this id; "off" means it is
            // disabled or not found.
            var m = Regex.Match(html, "id=\"" + id + "\"[^>]*?(?:onclick=\"javascript:Go ?\\((\\d+)\\);\"|disabled)");
            return m.Groups[1].Success ? m.Groups[1].Value : "off";
        }

        [Fact]
        public void PagerShowsTheBlockOfTheCurrentPage()
        {
            // 123 rows at 10 a page: 13 pages in blocks 1-10 and 11-13.
            string p12 = PageHelper.GetPagingContainer("Go", "Grid", 10, 10, 12, 123);
            Assert.Equal("11,12,13", Links(p12));
            Assert.Contains("<span class=\"selectPage\">12</span>", p12);
            // From page 12 the previous control targets page 1, and next and last are disabled.
            Assert.Equal("1", Target(p12, "prevpage"));
            Assert.Equal("off", Target(p12, "nextpage"));
            Assert.Equal("off", Target(p12, "lastpage"));

            string p10 = PageHelper.GetPagingContainer("Go", "Grid", 10, 10, 10, 123);
            Assert.Equal("1,2,3,4,5,6,7,8,9,10", Links(p10));
            Assert.Equal("off", Target(p10, "prevpage"));
            // On page 10, next jumps to 11, the start of the next block, and last goes to 13.
            Assert.Equal("11", Target(p10, "nextpage"));
            Assert.Equal("13", Target(p10, "lastpage"));

            string p5 = PageHelper.GetPagingContainer("Go", "Grid", 10, 10, 5, 123);
            // Page 5 also jumps to 11, not to 6.
            Assert.Equal("11", Target(p5, "nextpage"));
        }
    }
}
