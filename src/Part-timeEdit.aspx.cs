/*
 * Adds or edits a part-time entry, stored as a record whose Type is the same string the listing
 * page filters on. Page_Load saves the menu query value in ViewState. For any value other than
 * "add", it loads the record named by the id query value. EBtnSubmit_Click acts only when the
 * saved value is "add" or "update". Other values therefore fill the form in edit mode, but
 * submitting does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Model;


public partial class manage_WAP_Other_Part_timeEdit : System.Web.UI.Page
{
    B_WapNoverNVedio bnv = new B_WapNoverNVedio();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["menu"]))
            {
                string menu = Request.QueryString["menu"];
                // Saved so the submit click, which runs on a later postback, still knows the mode.
                ViewState["menu"] = menu;
                if (menu == "add")
                {
                    this.Label1.Text = "添加兼职信息";
                    this.Label2.Text = "添加兼职信息";
                }
                else
                {
                    this.Label1.Text = "修改兼职信息";
                    this.Label2.Text = "修改兼职信息";
                    int id = DataConverter.CLng(Request.QueryString["id"]);
                    // The id also goes to ViewState, where the update branch of the submit handler
                    // reads it.
                    ViewState["id"] = id;
                    M_WapNoverNVedio model = bnv.GetSelectByid(id);
                    if (model != null && model.Id > 0)
                    {
                        this.txtName.Text = model.Name;
                        this.txtContent.Text = model.Content;
                    }
                }
            }
        }
    }
    protected void EBtnSubmit_Click(object sender, EventArgs e)
    {
        if (ViewState["menu"] != null && ViewState["menu"].ToString() == "add")
        {

            M_WapNoverNVedio model = new M_WapNoverNVedio();
            model.Name = txtName.Text;
            model.Content = txtContent.Text;
            model.Type = "兼职信息";
            int id = bnv.GetInsert(model);
            if (id > 0)
            {
                function.WriteMessage("添加成功!", "Part-timeInfo.aspx", "添加兼职信息");
            }
            else
            {
                function.WriteErrMsg("添加失败!");
            }


        }
        if (ViewState["menu"] != null && ViewState["menu"].ToString() == "update")
        {
            int id = DataConverter.CLng(ViewState["id"]);
            M_WapNoverNVedio model = bnv.GetSelectByid(id);

            // A record that is missing or has Id 0 leaves everything unchanged and shows no
            // message.
            if (model != null && model.Id > 0)
            {
                model.Name = txtName.Text;
                model.Content = txtContent.Text;
                // Type is reset on every update so the entry keeps matching the listing's type
                // filter.
                model.Type = "兼职信息";
                bool b = bnv.GetUpdate(model);
                if (b)
                {
                    function.WriteMessage("修改成功!", "Part-timeInfo.aspx", "修改兼职信息");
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

        Response.Redirect("Part-timeInfo.aspx");
    }
}
