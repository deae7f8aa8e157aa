/*
 * Adds or edits one article-page entry with a name, content and a type chosen in ddlType.
 * Page_Load stores the menu value, and for edit the id, in ViewState and fills the form from the
 * stored record. EBtnSubmit_Click reads them back, checks for a name clash within the chosen type,
 * then inserts or updates and returns to Default.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using EvreTix.Common;
using EvreTix.BLL;
using EvreTix.Model;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class manage_WAP_Other_Default_Add : System.Web.UI.Page
{
    B_WapNoverNVedio bnv = new EvreTix.BLL.B_WapNoverNVedio();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // With no menu value nothing is stored, so a later submit does nothing. Any menu other
            // than add loads the record, but submit only acts on add or update.
            if (!String.IsNullOrEmpty(Request.QueryString["menu"]))
            {
                string menu = Request.QueryString["menu"];
                this.ViewState["menu"] = menu;
                if (menu == "add")
                {
                    Label1.Text = "添加文章页";
                    Label2.Text = "添加文章页";
                }
                else
                {
                    Label1.Text = "修改文章页";
                    Label2.Text = "修改文章页";
                    int id = DataConverter.CLng(Request.QueryString["id"]);
                    this.ViewState["id"] = id;
                    M_WapNoverNVedio model = bnv.GetSelectByid(id);
                    if (model != null && model.Id > 0)
                    {
                        txtName.Text = model.Name;
                        txtContent.Text = model.Content;
                        // Setting Text selects the drop-down item whose value is the stored type.
                        ddlType.Text = model.Type;
                    }
                }
            }
        }
    }
    protected void EBtnSubmit_Click(object sender, EventArgs e)
    {
        if (this.ViewState["menu"] != null && this.ViewState["menu"].ToString() == "add")
        {
            // The duplicate check uses the type being saved, from ddlType.
            M_WapNoverNVedio b = bnv.GetSelectByName(txtName.Text.Trim(), ddlType.Text);
            if (b != null && b.Id > 0)
            {
                Response.Write("<script>alert('该文章页已存在，请重新添加')</script>");
                return;
            }
            M_WapNoverNVedio model = new M_WapNoverNVedio();
            model.Name = txtName.Text.Trim();
            model.Content = txtContent.Text;
            model.Type = ddlType.Text;
            // A result above zero counts as success.
            int d = bnv.GetInsert(model);
            if (d > 0)
            {
                function.WriteMessage("添加成功!", "Default.aspx", "添加文章页");
            }
            else
            {
                function.WriteErrMsg("添加失败!");
            }
        }
        if (this.ViewState["menu"] != null && this.ViewState["menu"].ToString() == "update")
        {
            // The record is read again by the id kept in ViewState, and only its Name, Content and
            // Type are overwritten before GetUpdate.
            int id = DataConverter.CLng(this.ViewState["id"]);
            M_WapNoverNVedio model = bnv.GetSelectByid(id);
            // A matching name owned by this same entry is allowed.
            M_WapNoverNVedio old = bnv.GetSelectByName(txtName.Text.Trim(), ddlType.Text);
            // Renaming A to B is refused when another entry named B has the chosen type. If the id
            // finds no record, neither this check nor the update runs.
            if (old != null && old.Id > 0 && model != null && old.Name != model.Name)
            {
                Response.Write("<script>alert('该文章页已存在，请重新添加')</script>");
                return;
            }
            if (model != null && model.Id > 0)
            {
                model.Name = txtName.Text.Trim();
                model.Content = txtContent.Text;
                model.Type = ddlType.Text;
                bool g = bnv.GetUpdate(model);
                if (g)
                {
                    function.WriteMessage("修改成功!", "Default.aspx", "修改文章页");
                    return;
                }
                else
                {
                    function.WriteErrMsg("修改失败!");
                }
            }
        }
    }
    protected void BtnBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("Default.aspx");
    }
}
