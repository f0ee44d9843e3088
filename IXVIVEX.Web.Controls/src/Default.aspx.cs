/*
 * Code-behind for the skin's default page; on every load, postbacks included, it sets the page
 * title to "Main".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// 스킨 기본 페이지
/// </summary>
public partial class _Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Title = "Main";
    }

    protected void TestButton_Click(object sender, EventArgs e)
    {
    }
}
