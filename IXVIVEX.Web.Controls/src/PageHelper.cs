using System;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using System.Web.UI.Design;
using System.Web.UI.Adapters;
using System.Drawing.Design;
using Common = IXVIVEX.Common;

namespace IXVIVEX.Web.Controls
{
    /// <summary>
    /// Jquery Json 을 이용해 페이지 번호 매기기 처리
    /// </summary>
    public static class PageHelper
    {
        /// <summary>
        /// 해당 아이디의 페이징 컨트롤 렌더링 하기
        /// </summary>
        /// <param name="pageName">페이징 컨트롤이 할당될 UpdatePanel 번호</param>
        /// <param name="targetName">페이징 컨트롤이 할당될 Grid 번호</param>
        /// <param name="pageListCount">화면에 표시될 Page수</param>
        /// <param name="pageSize">화면에 표시될 Row수</param>
        /// <param name="pageIndex">현재 위치한 Page Index</param>
        /// <param name="rowCount">총 Row수</param>
        /// <returns>완성된 페이징 컨트롤 HTML 코드 반환</returns>
        public static string GetPagingContainer(string pageName, string targetName, int pageListCount, int pageSize, int pageIndex, int rowCount)
        {
            // pageSize and pageListCount must be above zero, since both are divisors. pageIndex is
            // 1-based.
            string pageHtml = "<div class=\"pageNumber\">";
            // The page links shown are the block of pageListCount pages that holds pageIndex.
            int tmpListCount = ((pageIndex - 1) / pageListCount) * pageListCount;
            // Rounds up, so 95 rows at 10 per page gives 10 pages. Zero rows still gives one page.
            int pageTotal = (rowCount % pageSize == 0) ? (rowCount / pageSize) : (rowCount / pageSize) + 1;
            if (pageTotal == 0)
            {
                pageTotal = 1;
            }

            // First and previous are disabled while pageIndex is in the first block.
            if (((pageIndex - 1) / pageListCount) == 0)
            {
                pageHtml += "<input type=\"button\" id=\"firstpage\" name=\"firstpage\" class=\"firstpage-off\" value=\"first\" title=\"처음 페이지\" alt=\"처음 페이지\" disabled=\"disabled\" />";
                pageHtml += "<input type=\"button\" id=\"prevpage\" name=\"prevpage\" class=\"prevpage-off\" value=\"prev\" title=\"이전 페이지\" alt=\"이전 페이지\" disabled=\"disabled\" />";
            }
            else
            {
                pageHtml += "<input type=\"button\" id=\"firstpage\" name=\"firstpage\" class=\"firstpage-on\" onclick=\"javascript:" + pageName + " (1);\" value=\"first\" title=\"처음 페이지\" alt=\"처음 페이지\" />";
                // Previous goes to the first page of the previous block: pageIndex 12 with
                // pageListCount 10 gives 10 - 10 + 1 = 1.
                pageHtml += "<input type=\"button\" id=\"prevpage\" name=\"prevpage\" class=\"prevpage-on\" onclick=\"javascript:" + pageName + "(" + (tmpListCount - (pageListCount) + 1) + ");\" value=\"prev\" title=\"이전 페이지\" alt=\"이전 페이지\"/>";
            }

            // do-while, so at least one page number is written even when pageTotal is 1.
            do
            {
                pageHtml += (pageIndex == tmpListCount + 1) ? "<span class=\"selectPage\">" + (tmpListCount + 1) + "</span>" : "<a href=\"javascript:" + pageName + "(" + (tmpListCount + 1) + ");\">" + (tmpListCount + 1) + "</a>";
                tmpListCount++;
            }
            while ((tmpListCount < pageTotal) && (tmpListCount % pageListCount != 0));

            // qIndex is the 1-based block of page numbers that holds pageIndex. Next and last
            // appear only while a later block exists.
            int qIndex = ((pageIndex - 1) / pageListCount) + 1;
            if (qIndex < ((pageTotal - 1) / pageListCount) + 1)
            {
                // Next goes to the first page of the next block: pageIndex 5 with pageListCount
                // 10 gives 0 + 11 = 11.
                pageHtml += "<input type=\"button\" id=\"nextpage\" name=\"nextpage\" class=\"nextpage-on\" onclick=\"javascript:" + pageName + "(" + ((qIndex - 1) * pageListCount + (pageListCount + 1)) + ");\" value=\"next\" title=\"다음 페이지\" alt=\"다음 페이지\" />";
                pageHtml += "<input type=\"button\" id=\"lastpage\" name=\"lastpage\" class=\"lastpage-on\" onclick=\"javascript:" + pageName + "(" + (pageTotal) + ");\" value=\"last\" title=\"마지막 페이지\" alt=\"마지막 페이지\"  />";
            }
            else
            {
                pageHtml += "<input type=\"button\" id=\"nextpage\" name=\"nextpage\" class=\"nextpage-off\" value=\"next\" title=\"다음 페이지\" alt=\"다음 페이지\" disabled=\"disabled\" />";
                pageHtml += "<input type=\"button\" id=\"lastpage\" name=\"lastpage\" class=\"lastpage-off\" value=\"last\" title=\"마지막 페이지\" alt=\"마지막 페이지\"  disabled=\"disabled\"/>";
            }

            pageHtml += "</div>";

            return pageHtml;
        }
    }
}
