/*
 * Adds or edits a friend-link entry holding a name and URL, stored with the type 友情链接 in both
 * modes. Page_Load keeps the menu mode, and the id when editing, in ViewState and fills the form.
 * EBtnSubmit_Click reads them back, refuses a name another link already uses, saves, and returns
 * to FSLinks.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Common;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class manage_WAP_Other_FSLink_Edit : System.Web.UI.Page
{
    B_WapNoverNVedio bnv = new EvreTix.BLL.B_WapNoverNVedio();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (!String.IsNullOrEmpty(Request.QueryString["menu"]))
            {
                string menu = Request.QueryString["menu"];
                this.ViewState["menu"] = menu;
                // Any menu value other than add is treated as edit here, but the submit handler
                // only acts on add or update.
                if (menu == "add")
                {
                    Label1.Text = "添加友情链接";
                    Label2.Text = "添加友情链接";
                }
                else
                {
                    Label1.Text = "修改友情链接";
                    Label2.Text = "修改友情链接";
                    int id = DataConverter.CLng(Request.QueryString["id"]);
                    this.ViewState["id"] = id;
                    M_WapNoverNVedio model = bnv.GetSelectByid(id);
                    if (model != null && model.Id > 0)
                    {
                        txtName.Text = model.Name;
                        txtUrl.Text = model.Url;
                    }
                }
            }
        }
    }
    protected void EBtnSubmit_Click(object sender, EventArgs e)
    {
        if (this.ViewState["menu"] != null && this.ViewState["menu"].ToString() == "add")
        {
            // Name clashes are looked up only among entries of type 友情链接.
            M_WapNoverNVedio b = bnv.GetSelectByName(txtName.Text.Trim(), "友情链接");
            if (b != null && b.Id > 0)
            {
                Response.Write("<script>alert('该友情链接已存在，请重新添加')</script>");
                return;
            }
            M_WapNoverNVedio model = new M_WapNoverNVedio();
            model.Name = txtName.Text.Trim();
            model.Url = txtUrl.Text;
            model.Type = "友情链接";
            // A result above zero counts as success.
            int d = bnv.GetInsert(model);
            if (d > 0)
            {
                function.WriteMessage("添加成功!", "FSLinks.aspx", "添加友情链接");
            }
            else
            {
                function.WriteErrMsg("添加失败!");
            }
        }
        if (this.ViewState["menu"] != null && this.ViewState["menu"].ToString() == "update")
        {
            int id = DataConverter.CLng(this.ViewState["id"]);
            // The record is reloaded by the id from ViewState and only Name, Url and Type are
            // overwritten on it; a name equal to the record's current name passes the clash check.
            M_WapNoverNVedio model = bnv.GetSelectByid(id);
            M_WapNoverNVedio old = bnv.GetSelectByName(txtName.Text.Trim(), "友情链接");
            if (old != null && old.Id > 0 && model != null && old.Name != model.Name)
            {
                Response.Write("<script>alert('该友情链接已存在，请重新添加')</script>");
                return;
            }
            if (model != null && model.Id > 0)
            {
                model.Name = txtName.Text.Trim();
                model.Url = txtUrl.Text;
                // The type is rewritten to 友情链接 even if the stored record had another.
                model.Type = "友情链接";
                bool g = bnv.GetUpdate(model);
                if (g)
                {
                    function.WriteMessage("修改成功!", "FSLinks.aspx", "修改友情链接");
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
        Response.Redirect("FSLinks.aspx");
    }
}
