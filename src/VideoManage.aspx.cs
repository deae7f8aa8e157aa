/*
 * Lists the 视频 entries in a paged grid with first, previous, next and last links, a page-number
 * drop-down and an editable page size. Each bind, whether on first load or postback, reloads all
 * entries and recomputes paging from the request. The other handlers only change the input and
 * call RepNodeBind again. Entries are deleted singly by row command or in bulk through check
 * boxes, and editing sends the id to AddVideo.aspx with menu=update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using EvreTix.Common;
using EvreTix.BLL;
using EvreTix.Model;

public partial class manage_WAP_Other_VideoManage : System.Web.UI.Page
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
    /// 分页绑定
    /// </summary>
    private void RepNodeBind()
    {
        //判断传过来的值
        int Currentpage;
        // A posted drop-down value is preferred over the query string, so a page picked from the
        // list overrides the link's page number.
        if (Request.Form["DropDownList1"] != null)
        {
            Currentpage = DataConverter.CLng(Request.Form["DropDownList1"]);
        }
        else
        {
            // Query keys are matched without regard to case, so the Currentpage key in the paging
            // links below is found here.
            Currentpage = DataConverter.CLng(Request.QueryString["CurrentPage"]);
        }
        // Zero or negative input means page 1, which is how the first-page link's value of 0
        // reaches page 1.
        if (Currentpage <= 0)
        {
            Currentpage = 1;
        }
        List<M_WapNoverNVedio> WapNVedio = bnv.GetSelectType("视频");//查询出所有的视频
        //绑定数据
        PagedDataSource pds = new PagedDataSource();//类的实例化
        //datasource属性表示源数据集合
        pds.DataSource = WapNVedio;
        if (WapNVedio != null && WapNVedio.Count > 0)
        {
            nocontent.Style["display"] = "none";
            gvClass.Visible = true;
        }
        else
        {
            nocontent.Style["display"] = "";
            gvClass.Visible = false;
        }

        // With no positive size in either the query or the form, the PagedDataSource default of 10
        // remains.
        if (DataConverter.CLng(Request.QueryString["txtPage"]) > 0)
        {
            pds.PageSize = DataConverter.CLng(Request.QueryString["txtPage"]);
        }
        // A posted page size is read after the query one, so it wins when both are above zero.
        if (DataConverter.CLng(Request.Form["txtPage"]) > 0)
        {
            pds.PageSize = DataConverter.CLng(Request.Form["txtPage"]);
        }
        pds.AllowPaging = true;
        pds.CurrentPageIndex = Currentpage - 1;
        this.gvClass.PageSize = pds.PageSize;
        // When all items fit on one page, the index is reset to 0. For example, 4 items at size 5
        // show page 1 even if page 2 was asked for.
        if (WapNVedio != null && pds.PageSize >= WapNVedio.Count)
        {
            pds.CurrentPageIndex = 0; Currentpage = 1;
        }
        // A page past the last one, as after deleting every entry of the last page, shows the last page.
        if (Currentpage > pds.PageCount && pds.PageCount > 0)
        {
            // Example: 12 items at size 5 give 3 pages, so a request for page 7 shows page 3 with
            // index 2.
            pds.CurrentPageIndex = pds.PageCount - 1; Currentpage = pds.PageCount;
        }
        //数据绑定
        gvClass.DataSource = pds;//设置数据源
        this.gvClass.DataBind();//绑定数据源
        if (WapNVedio != null && WapNVedio.Count > 0)
        {
            this.Allnum.Text = WapNVedio.Count.ToString();
        }
        else
        {
            this.Allnum.Text = "0";
        }
        int PageCount = pds.PageCount;//获取总页数
        int CurrentLast = Currentpage - 1;//前一页
        int CurrentNext = Currentpage + 1;//后一页
        int CurrentEnd = PageCount;//尾页
        // On or past the last page, the next link points at the last page and is disabled.
        if (PageCount <= Currentpage)
        {
            CurrentNext = PageCount;
            this.Downpage.Enabled = false;
        }
        else
        {
            this.Downpage.Enabled = true;
        }

        // On page 1 the previous link is disabled and carries 0, which the parsing above maps back
        // to page 1.
        if (CurrentLast <= 0)
        {
            CurrentLast = 0;
            this.Nextpage.Enabled = false;
        }
        else
        {
            this.Nextpage.Enabled = true;
        }
        // The effective size is shown in the box and passed in every link, so paging by link keeps
        // it.
        this.txtPage.Text = pds.PageSize.ToString();
        // Encoded so the value stays one query parameter; a missing type leaves type= empty.
        string type = HttpUtility.UrlEncode(Request.QueryString["type"]);
        this.Toppage.Text = "<a href=?txtPage=" + txtPage.Text + "&type=" + type + "&Currentpage=0>首页</a>";
        this.Nextpage.Text = "<a href=?txtPage=" + txtPage.Text + "&type=" + type + "&Currentpage=" + CurrentLast + ">上一页</a>";
        this.Downpage.Text = "<a href=?txtPage=" + txtPage.Text + "&type=" + type + "&Currentpage=" + CurrentNext + ">下一页</a>";
        this.Endpage.Text = "<a href=?txtPage=" + txtPage.Text + "&type=" + type + "&Currentpage=" + CurrentEnd + ">尾页</a>";
        this.PageSize.Text = PageCount.ToString();
        this.Nowpage.Text = Currentpage.ToString();

        // Refilled on each bind so its entries match the page count, then the current page is
        // selected.
        DropDownList1.Items.Clear();
        //给下拉列表赋值
        for (int i = 1; i <= PageCount; i++)
        {
            DropDownList1.Items.Add(i.ToString());
        }
        DropDownList1.SelectedValue = Nowpage.Text;


    }

    /// <summary>
    /// 删除选中项
    /// </summary>
    protected void BtnDelete_Click(object sender, EventArgs e)
    {
        int n = 0;
        for (int i = 0; i < gvClass.Rows.Count; i++)
        {
            // Only rows bound on the current page are visited, and a checked row's id is taken
            // from its hidden field.
            CheckBox chk = (CheckBox)this.gvClass.Rows[i].FindControl("chkSel");
            if (chk.Checked)
            {
                n = DataConverter.CLng((this.gvClass.Rows[i].FindControl("hfId") as HiddenField).Value);
                bool IsOk = bnv.GetDelete(n);
                if (IsOk == false)
                {
                    function.WriteErrMsg("删除失败!");
                    // Stops at the first failed delete, and rows removed before it stay removed.
                    break;
                }
            }
        }
        //绑定数据
        RepNodeBind();
    }

    protected void CheckSelectAll_CheckedChanged(object sender, EventArgs e)
    {
        for (int i = 0; i < gvClass.Rows.Count; i++)
        {
            // Every row box on the current page takes the header box state.
            CheckBox chk = (CheckBox)this.gvClass.Rows[i].FindControl("chkSel");
            if (CheckSelectAll.Checked)
            {
                chk.Checked = true;
            }
            else
            {
                chk.Checked = false;
            }
        }
    }
    protected void txtPage_TextChanged(object sender, EventArgs e)
    {
        ViewState["page"] = "1";
        // The rebind reads the new size from the posted txtPage field.
        RepNodeBind();
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        RepNodeBind();
    }

    protected void gvClass_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        //修改
        if (e.CommandName == "Upd")
        {
            // Response.Redirect ends the response here, so the delete branch below is not reached
            // for this command.
            Response.Redirect("AddVideo.aspx?menu=update&id=" + e.CommandArgument);
        }
        //删除
        if (e.CommandName == "Del")
        {
            int n = DataConverter.CLng(e.CommandArgument);
            bool IsOk = bnv.GetDelete(n);

            if (IsOk == true)
            {
                // The alert script precedes the page markup, and the grid is rebound only after a
                // successful delete.
                Response.Write("<script>alert('删除成功!')</script>");
                RepNodeBind();
            }
            else
            {
                Response.Write("<script>alert('删除失败!')</script>");
            }

        }
    }
}
