/*
 * Shows the 校园达人 entries in a paged Repeater and lets an admin edit one, delete one, or delete all
 * checked rows. RepNodeBind does all the rendering: it loads the full list, pages it with a
 * PagedDataSource, clamps the page, binds the Repeater and rebuilds the pager and the page
 * drop-down. The first load binds once, and every handler that changes data or paging calls
 * RepNodeBind again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.Common;
using EvreTix.Components;
using EvreTix.BLL;
using EvreTix.Model;
using System.Collections.Generic;

public partial class manage_WAP_Other_Dalen_School : System.Web.UI.Page
{
    protected B_Admin badmin = new B_Admin();
    B_WapNoverNVedio bnv = new EvreTix.BLL.B_WapNoverNVedio();
    private string m_ShowPath;
    private string m_FileExtArr;
    private static int MyAngle;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            RepNodeBind();
        }
    }
    /// <summary>
    /// Response.Redirect ends the request, so an Upd command never reaches the Del check. Del
    /// rebinds only when the delete succeeds; a failure only shows the alert.
    /// </summary>
    protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        if (e.CommandName == "Upd")
        {
            Response.Redirect("AddDalen.aspx?menu=update&id=" + e.CommandArgument);
        }
        if (e.CommandName == "Del")
        {
            int id = DataConverter.CLng(e.CommandArgument);
            bool c = bnv.GetDelete(id);
            if (c)
            {
                Response.Write("<script>alert('删除成功!')</script>");
                RepNodeBind();
                return;
            }
            else
            {
                Response.Write("<script>alert('删除失败!')</script>");
            }
        }
    }
    private void RepNodeBind()
    {
        int CurrentPage;
        // A posted drop-down value wins; the pager links carry the page in the query string
        // instead.
        if (Request.Form["DropDownList1"] != null)
        {
            CurrentPage = DataConverter.CLng(Request.Form["DropDownList1"]);
        }
        else
        {
            CurrentPage = DataConverter.CLng(Request.QueryString["CurrentPage"]);
        }
        // The 首页 link sends Currentpage=0, which lands here as page 1; query-string keys match
        // regardless of case.
        if (CurrentPage <= 0)
        {
            CurrentPage = 1;
        }
        List<M_WapNoverNVedio> selecttype = bnv.GetSelectType("校园达人");
        PagedDataSource objPage = new PagedDataSource();
        objPage.DataSource = selecttype;
        if (selecttype != null && selecttype.Count > 0)
        {
            nocontent.Style["display"] = "none";
            tab.Visible = true;
        }
        else
        {
            nocontent.Style["display"] = "";
            tab.Visible = false;
        }
        // A posted txtPage above zero overrides the query one. Without either, PagedDataSource
        // keeps its default size.
        if (DataConverter.CLng(Request.QueryString["txtPage"]) > 0)
            objPage.PageSize = DataConverter.CLng(Request.QueryString["txtPage"]);
        if (DataConverter.CLng(Request.Form["txtPage"]) > 0)
            objPage.PageSize = DataConverter.CLng(Request.Form["txtPage"]);
        objPage.AllowPaging = true;
        objPage.CurrentPageIndex = CurrentPage - 1;
        // When one page holds every item, any requested page becomes the first, e.g. 8 items at
        // size 10 with page 3 gives index 0.
        if (selecttype != null && objPage.PageSize >= selecttype.Count)
        {
            objPage.CurrentPageIndex = 0;
            CurrentPage = 1;
        }
        // A page past the last one, as after deleting every entry of the last page, shows the last page.
        if (CurrentPage > objPage.PageCount && objPage.PageCount > 0)
        {
            objPage.CurrentPageIndex = objPage.PageCount - 1;
            CurrentPage = objPage.PageCount;
        }
        Repeater1.DataSource = objPage;
        Repeater1.DataBind();
        if (selecttype != null && selecttype.Count > 0)
        {
            Allnum.Text = selecttype.Count.ToString();
        }
        else
        {
            Allnum.Text = "0";
        }
        // Worked case: 25 items at size 10 on page 3 gives PageCount 3, Uppage 2 and Downpages 4,
        // which is reduced to 3 with Downpage disabled; on page 1 Uppage becomes 0 and Nextpage is
        // disabled.
        int PageCount = objPage.PageCount;
        int Uppage = CurrentPage - 1;
        int Downpages = CurrentPage + 1;
        int Endpages = PageCount;
        if (PageCount <= CurrentPage)
        {
            Downpages = PageCount;
            Downpage.Enabled = false;
        }
        else
        {
            Downpage.Enabled = true;
        }
        if (Uppage <= 0)
        {
            Uppage = 0;
            Nextpage.Enabled = false;
        }
        else
        {
            Nextpage.Enabled = true;
        }
        txtPage.Text = objPage.PageSize.ToString();
        // Each link keeps the effective page size and the URL-encoded type value, so following one
        // does not reset them.
        string typeParam = HttpUtility.UrlEncode(Request.QueryString["type"] ?? "");
        Toppage.Text = "<a href=?txtPage=" + txtPage.Text + "&type=" + typeParam + "&Currentpage=0>首页</a>";
        Nextpage.Text = "<a href=?txtPage=" + txtPage.Text + "&type=" + typeParam + "&Currentpage=" + Uppage + ">上一页</a>";
        Downpage.Text = "<a href=?txtPage=" + txtPage.Text + "&type=" + typeParam + "&Currentpage=" + Downpages + ">下一页</a>";
        Endpage.Text = "<a href=?txtPage=" + txtPage.Text + "&type=" + typeParam + "&Currentpage=" + Endpages + ">尾页</a>";
        PageSize.Text = PageCount.ToString();
        Nowpage.Text = CurrentPage.ToString();
        // Refilled with 1 to PageCount on each bind, so the next posted value names a page of the
        // current list.
        DropDownList1.Items.Clear();
        for (int i = 1; i <= PageCount; i++)
        {
            DropDownList1.Items.Add(i.ToString());
        }
        DropDownList1.SelectedValue = Nowpage.Text;
    }
    private bool CheckFilePostfix(string fileExtension)
    {
        return StringHelper.FoundCharInArr(m_FileExtArr.ToLower(), fileExtension.ToLower(), "|");
    }
    /// <summary>
    /// The month is not zero-padded, so month 3 gives the year digits followed by 3. Backslashes
    /// from the upload setting become slashes, and the path is also kept in m_ShowPath.
    /// </summary>
    private string FileSavePath()
    {
        string fileSavePath = SiteConfig.SiteOption.UploadDir + "/" + "Wap" + "/" + "{$Year}{$Month}/";
        fileSavePath = fileSavePath.Replace("{$Year}", DateTime.Now.Year.ToString()).Replace("{$Month}", DateTime.Now.Month.ToString()).Replace(@"\", "/");
        m_ShowPath = fileSavePath;
        return fileSavePath;
    }
    /// <summary>
    /// Deletes checked rows in row order by their hfId value. The first failure reports an error
    /// and ends the loop, leaving earlier deletions in place; the list is rebound either way.
    /// </summary>
    protected void BtnDelete_Click(object sender, EventArgs e)
    {
        int id = 0;
        for (int i = 0; i < Repeater1.Items.Count; i++)
        {
            CheckBox chkSel = (CheckBox)Repeater1.Items[i].FindControl("chkSel");
            if (chkSel.Checked)
            {
                id = DataConverter.CLng((Repeater1.Items[i].FindControl("hfId") as HiddenField).Value);
                bool d = bnv.GetDelete(id);
                if (!d)
                {
                    function.WriteErrMsg("删除失败!");
                    break;
                }
            }
        }
        RepNodeBind();
    }
    /// <summary>
    /// Only rows of the page currently bound exist in Repeater1.Items, so rows on other pages are
    /// untouched.
    /// </summary>
    protected void CheckSelectAll_CheckedChanged(object sender, EventArgs e)
    {
        for (int i = 0; i < Repeater1.Items.Count; i++)
        {
            CheckBox chkSel = (CheckBox)Repeater1.Items[i].FindControl("chkSel");
            if (CheckSelectAll.Checked)
            {
                chkSel.Checked = true;
            }
            else
            {
                chkSel.Checked = false;
            }
        }
    }
    /// <summary>
    /// RepNodeBind reads the new size straight from the posted txtPage.
    /// </summary>
    protected void txtPage_TextChanged(object sender, EventArgs e)
    {
        this.ViewState["page"] = "1";
        RepNodeBind();
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        RepNodeBind();
    }
}
