public partial class manage_WAP_Other_NovelEdit : System.Web.UI.Page {
    /// <summary>
    /// One business object serves both the page load and the submit handler for every read and
    /// write of the novel records.
    /// </summary>
    private EvreTix.BLL.B_WapNoverNVedio bnv = new EvreTix.BLL.B_WapNoverNVedio();
    protected void Page_Load(object sender, System.EventArgs e) {
        // The mode is read only on first load and kept in ViewState, because the query string is
        // not what the submit postback relies on; without "menu", nothing is stored and submit
        // does nothing.
        if (!IsPostBack && !string.IsNullOrEmpty(Request.QueryString["menu"])) {
            string menu = Request.QueryString["menu"];
            this.ViewState["menu"] = menu;
            if (menu == "add") {
                Label1.Text = "添加小说";
                Label2.Text = "添加小说";
                return;
            }
            Label1.Text = "修改小说";
            Label2.Text = "修改小说";
            int id = EvreTix.Common.DataConverter.CLng(Request.QueryString["id"]);
            // The id is kept so the update branch can reload the same record on postback.
            this.ViewState["id"] = id;
            EvreTix.Model.M_WapNoverNVedio novel = bnv.GetSelectByid(id);
            // The text boxes are filled only when a record with a positive Id comes back.
            if (novel != null && novel.Id > 0) {
                txtName.Text = novel.Name;
                txtUrl.Text = novel.Url;
            }
        }
    }
    protected void EBtnSubmit_Click(object sender, System.EventArgs e) {
        if (this.ViewState["menu"] != null && this.ViewState["menu"].ToString() == "add") {
            // The name is looked up and saved trimmed, so outer spaces make no new name.
            EvreTix.Model.M_WapNoverNVedio existing = bnv.GetSelectByName(txtName.Text.Trim(), "小说");
            if (existing != null && existing.Id > 0) {
                Response.Write("<script>alert('该小说已存在，请重新添加')</script>");
                return;
            }
            EvreTix.Model.M_WapNoverNVedio novel = new EvreTix.Model.M_WapNoverNVedio();
            novel.Name = txtName.Text.Trim();
            // Unlike the name, the URL is stored exactly as typed.
            novel.Url = txtUrl.Text;
            novel.Type = "小说";
            int result = bnv.GetInsert(novel);
            if (result > 0) {
                EvreTix.Common.function.WriteMessage("添加成功!", "NovelManage.aspx", "添加小说");
            } else {
                EvreTix.Common.function.WriteErrMsg("添加失败!");
            }
        }
        // This is a separate check rather than an else, so any menu value other than "add" or
        // "update" skips both branches.
        if (this.ViewState["menu"] != null && this.ViewState["menu"].ToString() == "update") {
            int id = EvreTix.Common.DataConverter.CLng(this.ViewState["id"]);
            EvreTix.Model.M_WapNoverNVedio novel = bnv.GetSelectByid(id);
            EvreTix.Model.M_WapNoverNVedio existing = bnv.GetSelectByName(txtName.Text.Trim(), "小说");
            // A name clash is ignored when the found name equals the record's current name. For
            // example, saving "A" unchanged passes, but renaming it to "B" while "B" exists shows
            // the alert.
            if (existing != null && existing.Id > 0 && novel != null && existing.Name != novel.Name) {
                Response.Write("<script>alert('该小说已存在，请重新添加')</script>");
                return;
            }
            // If the record is missing, nothing is written and no message appears.
            if (novel != null && novel.Id > 0) {
                novel.Name = txtName.Text.Trim();
                novel.Url = txtUrl.Text;
                novel.Type = "小说";
                bool updated = bnv.GetUpdate(novel);
                if (updated) {
                    EvreTix.Common.function.WriteMessage("修改成功!", "NovelManage.aspx", "修改小说");
                    return;
                }
                EvreTix.Common.function.WriteErrMsg("修改失败!");
            }
        }
    }
    protected void BtnBack_Click(object sender, System.EventArgs e) {
        // Returns to the list without saving.
        Response.Redirect("NovelManage.aspx");
    }
}
