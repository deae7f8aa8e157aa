/*
 * Adds or edits a forum board with a name and a parent board chosen from a drop-down. Page_Load
 * records the mode, and the id when editing, in ViewState and fills ddlC_ClassId through GetClass
 * before selecting the current parent. EBtnSubmit_Click reads the mode back, refuses a board name
 * already in use, and inserts or updates the board before returning to WapForum_Class.aspx.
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
using System.Collections.Generic;

public partial class manage_WAP_Other_WapForum_Class_Edit : System.Web.UI.Page
{
    B_WapForum_Class bclass = new B_WapForum_Class();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (!String.IsNullOrEmpty(Request.QueryString["menu"]))
            {
                string menu = Request.QueryString["menu"];
                this.ViewState["menu"] = menu;
                if (menu == "add")
                {
                    Label1.Text = "添加版块";
                    Label2.Text = "添加版块";
                    GetClass(null);
                }
                else
                {
                    Label1.Text = "修改版块";
                    Label2.Text = "修改版块";
                    int id = DataConverter.CLng(Request.QueryString["id"]);
                    this.ViewState["id"] = id;
                    M_WapForum_Class model = bclass.GetSelectByid(id);
                    if (model != null && model.Id > 0)
                    {
                        // The list is filled before the parent is selected, so the record's
                        // ClassId can match one of its values.
                        GetClass(model);
                        txtClassName.Text = model.Name;
                        ddlC_ClassId.Text = model.ClassId.ToString();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Builds the parent choices: a leading 无父版块 entry meaning no parent, then every board from
    /// GetSelectAll. When List.Contains finds classs, which depends on how M_WapForum_Class
    /// compares equal, it is removed so the board is not offered as its own parent; on add, null is
    /// passed.
    /// </summary>
    private void GetClass(M_WapForum_Class classs)
    {
        List<M_WapForum_Class> classlist = new List<M_WapForum_Class>();
        M_WapForum_Class a = new M_WapForum_Class(0, 0, "无父版块");
        classlist.Add(a);
        classlist.AddRange(bclass.GetSelectAll());
        if (classlist.Contains(classs))
        {
            classlist.Remove(classs);
        }
        ddlC_ClassId.DataSource = classlist;
        // The visible text is each board's name and the posted value its id, which submit reads
        // back as ClassId.
        ddlC_ClassId.DataTextField = "name";
        ddlC_ClassId.DataValueField = "id";
        ddlC_ClassId.DataBind();
    }
    protected void EBtnSubmit_Click(object sender, EventArgs e)
    {
        if (this.ViewState["menu"] != null && this.ViewState["menu"].ToString() == "add")
        {
            // The name must be unique across all boards, whatever their parent.
            M_WapForum_Class b = bclass.GetSelectByName(txtClassName.Text.Trim());
            if (b != null && b.Id > 0)
            {
                Response.Write("<script>alert('该版块已存在，请重新添加')</script>");
                return;
            }
            M_WapForum_Class model = new M_WapForum_Class();
            model.ClassId = DataConverter.CLng(ddlC_ClassId.SelectedValue);
            model.Name = txtClassName.Text.Trim();
            int d = bclass.GetInsert(model);
            if (d > 0)
            {
                function.WriteMessage("添加成功!", "WapForum_Class.aspx", "添加版块");
            }
            else
            {
                function.WriteErrMsg("添加失败!");
            }
        }
        if (this.ViewState["menu"] != null && this.ViewState["menu"].ToString() == "update")
        {
            int id = DataConverter.CLng(this.ViewState["id"]);
            M_WapForum_Class model = bclass.GetSelectByid(id);
            M_WapForum_Class old = bclass.GetSelectByName(txtClassName.Text.Trim());
            // Renaming to a name held by another board is refused, while keeping the current name
            // passes because the found board's name equals the record's. If the id finds no
            // record, nothing is checked or saved.
            if (old != null && old.Id > 0 && model != null && old.Name != model.Name)
            {
                Response.Write("<script>alert('该版块已存在，请重新添加')</script>");
                return;
            }
            if (model != null && model.Id > 0)
            {
                model.Name = txtClassName.Text.Trim();
                // The parent may change along with the name.
                model.ClassId = DataConverter.CLng(ddlC_ClassId.SelectedValue);
                bool g = bclass.GetUpdate(model);
                if (g)
                {
                    function.WriteMessage("修改成功!", "WapForum_Class.aspx", "修改版块");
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
        Response.Redirect("WapForum_Class.aspx");
    }
}
