/*
 * Lists part-time entries in a GridView with hand-built paging and lets them be deleted singly or
 * in bulk. RepNodeBind is the one place that reloads the list. It takes the page number and page
 * size from the posted form or the query string and binds the grid. It also rebuilds the first,
 * previous, next and last links and the page dropdown. Every handler that changes the data or the
 * paging calls it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Model;

public partial class manage_WAP_Other_Part_timeInfo : System.Web.UI.Page
{
    B_WapNoverNVedio bnv = new B_WapNoverNVedio();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            RepNodeBind();
        }
    }

    /// <summary>
    /// Returns at most the first 30 characters: a 45-character text shows its first 30, and a
    /// 30-character one comes back whole.
    /// </summary>
    public string GetContent(string content) {

        if (content.Length > 30)
        {
            return content.Substring(0, 30);
        }
        else {
            return content;
        }
    }
    private void RepNodeBind()
    {
        int Currentpage;
        // A posted page dropdown wins over the query string, so picking a page from the list
        // overrides the link the page was opened with.
        if (Request.Form["DropDownList1"] != null)
        {
            Currentpage = DataConverter.CLng(Request.Form["DropDownList1"]);

        }
        else
        {
            Currentpage = DataConverter.CLng(Request.QueryString["CurrentPage"]);
        }
        // Missing or non-positive pages become 1, so the first-page link, which sends 0, lands
        // here. The links write the key as Currentpage while it is read as CurrentPage;
        // query-string lookup ignores case, so both match.
        if (Currentpage <= 0)
        {
            Currentpage = 1;
        }
        List<M_WapNoverNVedio> SelList = bnv.GetSelectType("兼职信息");
        PagedDataSource objPds = new PagedDataSource();
        objPds.DataSource = SelList;

        if (SelList != null && SelList.Count > 0)
        {
            this.nocontent.Style["display"] = "none";
            this.gvClass.Visible = true;
        }
        else
        {
            this.nocontent.Style["display"] = "";
            this.gvClass.Visible = false;
        }
        if (DataConverter.CLng(Request.QueryString["txtPage"]) > 0)
        {
            objPds.PageSize = DataConverter.CLng(Request.QueryString["txtPage"]);
        }
        // The posted page-size box is applied after the query value, so it overrides it; with
        // neither, PagedDataSource keeps its default size.
        if (DataConverter.CLng(Request.Form["txtPage"]) > 0)
        {
            objPds.PageSize = DataConverter.CLng(Request.Form["txtPage"]);
        }
        objPds.AllowPaging = true;
        objPds.CurrentPageIndex = Currentpage - 1;

        gvClass.PageSize = objPds.PageSize;
        // When one page holds every entry the first page is forced: 8 entries at size 10 always
        // show page 1, even if page 3 was asked for.
        if (SelList != null && objPds.PageSize >= SelList.Count)
        {
            objPds.CurrentPageIndex = 0;
            Currentpage = 1;
        }
        // A page past the last one, as after deleting every entry of the last page, shows the last page.
        if (Currentpage > objPds.PageCount && objPds.PageCount > 0)
        {
            objPds.CurrentPageIndex = objPds.PageCount - 1;
            Currentpage = objPds.PageCount;
        }
        gvClass.DataSource = objPds;
        gvClass.DataBind();

        if (SelList != null && SelList.Count > 0)
        {
            Allnum.Text = SelList.Count.ToString();
        }
        else
        {
            Allnum.Text = "0";
        }

        // Nextpage carries the previous-page link and Downpage the next-page link. With 25 entries
        // at size 10 there are 3 pages. On page 3 the next target clamps to 3 and its link is
        // disabled. On page 1 the previous target becomes 0 and that link is disabled.
        int PageCount = objPds.PageCount;
        int CurrentLast = Currentpage - 1;
        int CurrentNext = Currentpage + 1;
        int CurrentEnd = PageCount;
        if (PageCount <= Currentpage)
        {
            CurrentNext = PageCount;
            Downpage.Enabled = false;
        }
        else
        {
            Downpage.Enabled = true;
        }
        if (CurrentLast <= 0)
        {
            CurrentLast = 0;
            Nextpage.Enabled = false;
        }
        else
        {
            Nextpage.Enabled = true;
        }



        txtPage.Text = objPds.PageSize.ToString();
        // The type query value is re-encoded and carried in every link, so it survives moving
        // between pages.
        string type = HttpUtility.UrlEncode(Request.QueryString["type"]);
        Toppage.Text = "<a href=?txtPage=" + txtPage.Text + "&type=" + type + "&Currentpage=0>首页</a>";
        Nextpage.Text = "<a href=?txtPage=" + txtPage.Text + "&type=" + type + "&Currentpage=" + CurrentLast + ">上一页</a>";
        Downpage.Text = "<a href=?txtPage=" + txtPage.Text + "&type=" + type + "&Currentpage=" + CurrentNext + ">下一页</a>";
        Endpage.Text = "<a href=?txtPage=" + txtPage.Text + "&type=" + type + "&Currentpage=" + CurrentEnd + ">尾页</a>";
        PageSize.Text = PageCount.ToString();
        Nowpage.Text = Currentpage.ToString();
        // The dropdown gets one item per page and is set to the page actually shown after the
        // clamping above.
        DropDownList1.Items.Clear();
        for (int i = 1; i <= PageCount; i++)
        {
            DropDownList1.Items.Add(i.ToString());
        }
        this.DropDownList1.SelectedValue = this.Nowpage.Text;
    }

    protected void BtnDelete_Click(object sender, EventArgs e)
    {
        int id = 0;
        // Each checked row is deleted by the id in its hidden field. The first failure shows an
        // error and stops the loop; earlier deletions stay done.
        for (int i = 0; i < gvClass.Rows.Count; i++)
        {
            CheckBox chkSel = (CheckBox)gvClass.Rows[i].FindControl("chkSel");
            if (chkSel.Checked)
            {
                id = DataConverter.CLng((gvClass.Rows[i].FindControl("hfId") as HiddenField).Value);
                bool b = bnv.GetDelete(id);
                if (!b)
                {
                    function.WriteErrMsg("删除失败!");
                    break;
                }
            }
        }
        // Rebinding runs even after a failure, and moves to the last page if the current one no
        // longer exists.
        RepNodeBind();

    }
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
    protected void txtPage_TextChanged(object sender, EventArgs e)
    {

        ViewState["page"] = "1";
        // Rebinding is what applies the page size just posted in the box.
        RepNodeBind();
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        RepNodeBind();
    }
    protected void gvClass_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Upd")
        {
            Response.Redirect("Part-timeEdit.aspx?menu=update&id=" + e.CommandArgument);
        }
        if (e.CommandName == "Del")
        {
            int id = DataConverter.CLng(e.CommandArgument);
            bool b = bnv.GetDelete(id);
            if (b)
            {
                Response.Write("<script>alert('删除成功!')</script>");
                // The list reloads only after a successful delete; a failure leaves the grid as it
                // was.
                RepNodeBind();
            }
            else
            {
                Response.Write("<script>alert('删除失败!')</script>");
            }
        }
    }
}
