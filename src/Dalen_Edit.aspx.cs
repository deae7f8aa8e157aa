/*
 * Serves one form that both adds and edits a record of the "校园达人" type through B_WapNoverNVedio.
 * The record's Url comes from an uploaded file when one is given. Page_Load picks the mode from
 * the menu query value and, for edits, stores the record id in ViewState. BtnUpload_Click reads
 * that id to choose update over insert. Uploads are checked against an extension list chosen by
 * HdnType. FileSavePath must run before the web path is built, because it is what fills
 * m_ShowPath.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.Common;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Components; 
public partial class manage_WAP_Other_AddDalen : System.Web.UI.Page
{
    protected B_Admin badmin = new B_Admin();
    B_WapNoverNVedio bnv = new B_WapNoverNVedio();
    /// <summary>
    /// Web-relative upload folder; it stays empty until FileSavePath has run during the current
    /// request.
    /// </summary>
    string m_ShowPath;
    /// <summary>
    /// Pipe-separated list of allowed extensions, set in BtnUpload_Click just before
    /// CheckFilePostfix reads it.
    /// </summary>
    string m_FileExtArr;
    static int MyAngle = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        // On postback the controls hold the posted values, so refilling them here would overwrite
        // what the user typed.
        if (IsPostBack)
        {
            return;
        }

        string menu = Request.QueryString["menu"];
        if (!string.IsNullOrEmpty(menu) && menu == "add")
        {
            Label1.Text = "添加达人";
            Label2.Text = "添加达人";
            img.Visible = false;
        }
        if (!string.IsNullOrEmpty(menu) && menu == "update")
        {
            Label1.Text = "修改达人";
            Label2.Text = "修改达人";
            img.Visible = true;
            int id = DataConverter.CLng(Request.QueryString["id"]);
            // Kept in ViewState so the upload click, a later request, knows this is an edit and
            // which record it is for.
            ViewState["id"] = id;

            M_WapNoverNVedio model = bnv.GetSelectByid(id);
            if (model != null && model.Id > 0)
            {
                img.ImageUrl = model.Url;
                txtName.Text = model.Name;
            }
            
        }
    }
    protected void BtnUpload_Click(object sender, System.EventArgs e)
    {
        string path = "";
        if (!String.IsNullOrEmpty(FupFile.FileName.Trim()))
        {
            // A HdnType value of 1 narrows uploads to image extensions; any other value allows the
            // wider list.
            int classid = DataConverter.CLng(HdnType.Value);
            if (classid == 1)
            {
                this.m_FileExtArr = "gif|jpg|png|wbmp";
            }
            else
            {
                m_FileExtArr = "swf|gif|jpg|png|rar|zip|doc|txt|xls|wbmp";
            }
            string fileExtension = System.IO.Path.GetExtension(FupFile.FileName).ToLower();
            // The extension is compared without its dot and in lower case, so "Photo.JPG" is
            // checked as "jpg". Rejection returns before anything is saved or written to the
            // database.
            if (!this.CheckFilePostfix(fileExtension.Replace(".", "")))
            {
                Response.Write("<script>alert('上传的文件不是符合扩展名" + this.m_FileExtArr + "的文件');</script>");
                return;
            }

            string saveFileName = DataSecurity.MakeFileRndName();
            // Calling FileSavePath here also sets m_ShowPath, which the stored web path depends
            // on. Slashes become backslashes so the folder joins the physical application root.
            string localPath = Request.PhysicalApplicationPath + this.FileSavePath().Replace("/", "\\");

            string savePath = FileSystemObject.CreateFileFolder(localPath, System.Web.HttpContext.Current) + saveFileName + fileExtension;
            if (fileExtension != ".swf")
            {
                FupFile.SaveAs(savePath);
            }

            // The stored Url is the web-relative folder plus the random name and original
            // extension, not the physical path.
            path = m_ShowPath + saveFileName + fileExtension;
        }
        if (this.ViewState["id"] != null)//修改操作
        {
            int id = DataConverter.CLng(this.ViewState["id"]);
            M_WapNoverNVedio model = bnv.GetSelectByid(id);
            if (model == null)
            {
                Response.Write("<script>alert('修改失败!');</script>");
                return;
            }
            model.Name = txtName.Text.Trim();
            // With no new file the existing Url is kept, so an edit may change only the name.
            if (!string.IsNullOrEmpty(path))
            {
                model.Url = path;
            }

            bool b = bnv.GetUpdate(model);
            if (b)
            {
                Response.Write("<script>alert('修改成功!');location.href='Dalen_School.aspx';</script>");
            }
            else
            {
                Response.Write("<script>alert('修改失败!');</script>");
            }
        }
        else
        {
            // A new record needs a file; without one the insert is refused.
            if (string.IsNullOrEmpty(FupFile.FileName.Trim()))
            {
                Response.Write("<script>alert('请选择图片路径!')</script>");
                return;
            }

            M_WapNoverNVedio model = new M_WapNoverNVedio();
            model.Name = txtName.Text.Trim();
            model.Type = "校园达人";
            model.Url = path;


            int id = bnv.GetInsert(model);
            if (id > 0)
            {
                Response.Write("<script>alert('添加成功!');location.href='Dalen_School.aspx';</script>");
            }
            else
            {
                Response.Write("<script>alert('添加失败!');</script>");
            }
        }


    }
    private bool CheckFilePostfix(string fileExtension)
    {
        // Both the list and the extension are lowercased before matching, with "|" as the
        // separator.
        return StringHelper.FoundCharInArr(this.m_FileExtArr.ToLower(), fileExtension.ToLower(), "|");
    }
    private string FileSavePath()
    {
        // Months are not zero-padded, so March adds "3" and October "10" after the year, under
        // UploadDir/Wap/. Backslashes are normalised to forward slashes so the result also works
        // as a web path.
        string path = SiteConfig.SiteOption.UploadDir + "/Wap/{$Year}{$Month}/";
        path = path.Replace("{$Year}", DateTime.Now.Year.ToString()).Replace("{$Month}", DateTime.Now.Month.ToString()).Replace("\\", "/");
        this.m_ShowPath = path;
        return path;
    }
    protected void BtnBack_Click(object sender, EventArgs e)
    {

        Response.Redirect("Dalen_School.aspx");
    }
}
