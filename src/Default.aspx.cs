/*
 * Lists the 声明, 合作 and 友链 entries together in one paged GridView, with edit, single delete and
 * deletion of checked rows. RepNodeBind concatenates the three lists in that order, pages the
 * result, clamps the page and rebuilds the pager links and the page drop-down. It runs on first
 * load and again after each change to data, page or page size.
 */
using System;
using System.Web;
using System.Web.Security;
using EvreTix.Model;
using EvreTix.BLL;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using EvreTix.Common;

public partial class manage_WAP_Other_Default : System.Web.UI.Page
{
    B_WapNoverNVedio bnv = new EvreTix.BLL.B_WapNoverNVedio();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            RepNodeBind();
        }
    }
    private void RepNodeBind()
    {
        int CurrentPage;
        // The posted drop-down beats the query string, which is how the pager links supply a page.
        if (Request.Form["DropDownList1"] != null)
        {
            CurrentPage = DataConverter.CLng(Request.Form["DropDownList1"]);
        }
        else
        {
            CurrentPage = DataConverter.CLng(Request.QueryString["CurrentPage"]);
        }
        if (CurrentPage <= 0)
        {
            CurrentPage = 1;
        }
        // The 合作 and 友链 rows are appended to the 声明 list, so 声明 entries come first and Allnum
        // counts all three types; e.g. 3, 2 and 4 entries give 9 rows on one page at
        // PagedDataSource's default size of 10.
        List<M_WapNoverNVedio> selecttype = bnv.GetSelectType("声明");
        List<M_WapNoverNVedio> a = bnv.GetSelectType("合作");
        List<M_WapNoverNVedio> b = bnv.GetSelectType("友链");
        if (a != null && a.Count > 0)
        {
            foreach (M_WapNoverNVedio item in a)
            {
                selecttype.Add(item);
            }
        }
        if (b != null && b.Count > 0)
        {
            foreach (M_WapNoverNVedio item in b)
            {
                selecttype.Add(item);
            }
        }
        // PagedDataSource keeps its default page size unless txtPage is above zero. A posted value
        // wins over the query-string one because it is read second.
        PagedDataSource objPage = new PagedDataSource();
        objPage.DataSource = selecttype;
        if (selecttype != null && selecttype.Count > 0)
        {
            nocontent.Style["display"] = "none";
            gvClass.Visible = true;
        }
        else
        {
            nocontent.Style["display"] = "";
            gvClass.Visible = false;
        }
        if (DataConverter.CLng(Request.QueryString["txtPage"]) > 0)
            objPage.PageSize = DataConverter.CLng(Request.QueryString["txtPage"]);
        if (DataConverter.CLng(Request.Form["txtPage"]) > 0)
            objPage.PageSize = DataConverter.CLng(Request.Form["txtPage"]);
        objPage.AllowPaging = true;
        objPage.CurrentPageIndex = CurrentPage - 1;
        // The grid gets the same size, but the paging itself is done by objPage; the grid only
        // receives the rows of the current page.
        gvClass.PageSize = objPage.PageSize;
        // A requested page is reset to 1 when a single page holds all rows.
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
        gvClass.DataSource = objPage;
        gvClass.DataBind();
        if (selecttype != null && selecttype.Count > 0)
        {
            Allnum.Text = selecttype.Count.ToString();
        }
        else
        {
            Allnum.Text = "0";
        }
        // Example: 12 rows at size 5 on page 3 gives PageCount 3, Uppage 2 and Downpages 4, which
        // is reduced to 3 with Downpage disabled; on page 1 Uppage is 0 and Nextpage is disabled.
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
        string typeParam = HttpUtility.UrlEncode(Request.QueryString["type"] ?? "");
        // Currentpage=0 in the 首页 link becomes page 1 through the check at the top of RepNodeBind.
        Toppage.Text = "<a href=?txtPage=" + txtPage.Text + "&type=" + typeParam + "&Currentpage=0>首页</a>";
        Nextpage.Text = "<a href=?txtPage=" + txtPage.Text + "&type=" + typeParam + "&Currentpage=" + Uppage + ">上一页</a>";
        Downpage.Text = "<a href=?txtPage=" + txtPage.Text + "&type=" + typeParam + "&Currentpage=" + Downpages + ">下一页</a>";
        Endpage.Text = "<a href=?txtPage=" + txtPage.Text + "&type=" + typeParam + "&Currentpage=" + Endpages + ">尾页</a>";
        PageSize.Text = PageCount.ToString();
        Nowpage.Text = CurrentPage.ToString();
        DropDownList1.Items.Clear();
        for (int i = 1; i <= PageCount; i++)
        {
            DropDownList1.Items.Add(i.ToString());
        }
        // Selects the shown page among the freshly added items 1 to PageCount.
        DropDownList1.SelectedValue = Nowpage.Text;
    }

    /// <summary>
    /// Walks the grid rows of the current page and deletes each checked one by its hfId value. The
    /// first failed delete writes an error and stops the loop, earlier deletions remain, and the
    /// grid is rebound regardless.
    /// </summary>
    protected void BtnDelete_Click(object sender, EventArgs e)
    {
        int id = 0;
        for (int i = 0; i < gvClass.Rows.Count; i++)
        {
            CheckBox chkSel = (CheckBox)gvClass.Rows[i].FindControl("chkSel");
            if (chkSel.Checked)
            {
                id = DataConverter.CLng((gvClass.Rows[i].FindControl("hfId") as HiddenField).Value);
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
    /// Sets every row checkbox on the bound page to the header checkbox's state.
    /// </summary>
    protected void CheckSelectAll_CheckedChanged(object sender, EventArgs e)
    {
        for (int i = 0; i < gvClass.Rows.Count; i++)
        {
            CheckBox chkSel = (CheckBox)gvClass.Rows[i].FindControl("chkSel");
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
    /// The new size is read from the posted txtPage during the rebind.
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
    /// <summary>
    /// Upd goes to Default_Add.aspx in update mode, and Redirect ends the request. Del rebinds
    /// after a successful delete, while a failed one only shows the alert.
    /// </summary>
    protected void gvClass_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Upd")
        {
            Response.Redirect("Default_Add.aspx?menu=update&id=" + e.CommandArgument);
        }
        if (e.CommandName == "Del")
        {
            int id = DataConverter.CLng(e.CommandArgument);
            bool d = bnv.GetDelete(id);
            if (d)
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
}
