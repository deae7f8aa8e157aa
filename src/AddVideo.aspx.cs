/*
 * Serves one form for adding or editing a video entry. The first load reads the menu query value
 * and keeps it in view state, along with the record id when editing. On postback the submit
 * handler reads both back to choose between an insert and an update. Each path first looks up the
 * entered name within the 视频 type to refuse duplicates.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Common;
public partial class manage_WAP_Other_AddVideo : System.Web.UI.Page
{
    /// <summary>
    /// One business object per page instance, shared by the load and submit handlers.
    /// </summary>
    B_WapNoverNVedio bnv = new B_WapNoverNVedio();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["menu"]))
            {
                //获取QueryString从而得到视频的添加或修改
                string menu = Request.QueryString["menu"];
                // Kept in view state so the submit handler decides between add and update from the
                // value seen on the first load.
                this.ViewState["menu"] = menu;
                //添加
                if (menu == "add")
                {
                    //标题
                    this.Label1.Text = "添加视频";
                    this.Label2.Text = "添加视频";
                }
                //编辑
                else
                {
                    //标题
                    this.Label1.Text = "修改视频";
                    // Any menu value other than add takes this edit path, but the submit handler
                    // acts only on exactly add or update.
                    this.Label2.Text = "修改视频";
                    //获取视频的id
                    int n = DataConverter.CLng(Request.QueryString["id"]);
                    // Saved for the submit handler, which reloads the record by this id before
                    // applying the edited fields.
                    this.ViewState["id"] = n;
                    M_WapNoverNVedio WapNVedio = bnv.GetSelectByid(n);
                    //赋值
                    if (WapNVedio != null && WapNVedio.Id > 0)
                    {
                        // The text boxes stay empty when no record with this id is found.
                        this.txtName.Text = WapNVedio.Name;
                        this.txtUrl.Text = WapNVedio.Url;
                       
                    }

                }
            }

        }
    }

    protected void EBtnSubmit_Click(object sender, EventArgs e)
    {
        //添加
        if (this.ViewState["menu"] != null && this.ViewState["menu"].ToString() == "add")
        {
            // The trimmed name is used both for this lookup and for the saved Name, so the check
            // and the stored value agree.
            M_WapNoverNVedio m = bnv.GetSelectByName(this.txtName.Text.Trim(), "视频");
            if (m!=null && m.Id > 0)
            {
                Response.Write("<script>alert('该视频已存在，请重新添加')</script>");
                return;
            }


            M_WapNoverNVedio model = new M_WapNoverNVedio();

            model.Name = this.txtName.Text.Trim();
            model.Url = this.txtUrl.Text;
            model.Type = "视频";
            int n = bnv.GetInsert(model);
            if (n > 0)
            {
                function.WriteMessage("添加成功!", "VideoManage.aspx", "添加视频");
            }
            else
            {
                function.WriteErrMsg("添加失败!");
            }
        }
        //更新
        if (this.ViewState["menu"] != null && this.ViewState["menu"].ToString() == "update")
        {
            int id = DataConverter.CLng(this.ViewState["id"]);
            M_WapNoverNVedio m = bnv.GetSelectByid(id);
            M_WapNoverNVedio s = bnv.GetSelectByName(this.txtName.Text.Trim(), "视频");
            // A clash counts only when the found record's name differs from this record's stored
            // name. Renaming A to B is refused when B exists. Saving A unchanged passes because
            // the lookup returns A itself.
            if (s != null && s.Id > 0 && m != null && s.Name!=m.Name)
            {
                Response.Write("<script>alert('该视频已存在，请重新添加')</script>");
                return;
            }
            // When no record has the stored id, nothing is saved and no message is shown.
            if (m != null && m.Id > 0)
            {
                m.Name = this.txtName.Text.Trim();
                m.Url = this.txtUrl.Text;
                m.Type = "视频";

                bool IsOk = bnv.GetUpdate(m);
                if (IsOk == true)
                {
                    function.WriteMessage("修改成功!", "VideoManage.aspx", "修改视频");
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
        Response.Redirect("VideoManage.aspx");
    }
}
