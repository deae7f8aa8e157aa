/*
 * Tests the campus-star pages, where each entry needs an uploaded picture. Upload posts
 * AddDalen.aspx with a file, and PictureOf reads the picture URL from the list row that shows a
 * given name.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace WapSite.Tests
{
    public class CampusStarTests
    {
        /// <summary>
        /// The server must serve these bytes back unchanged from the saved picture's URL.
        /// </summary>
        static readonly byte[] Picture = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 1, 2, 3 };

        static async Task<Page> Upload(string name, string fileName)
        {
            Page edit = await Browser.Get("AddDalen.aspx?menu=add");
            // This page saves with BtnUpload rather than EBtnSubmit, so ListJob.Add does not fit
            // it.
            return await Browser.Post(edit, ("FupFile", fileName, Picture), ("txtName", name), ("BtnUpload", "保存"));
        }

        static string PictureOf(Page page, string name)
        {
            // (?!</tr>) keeps the match inside one row, so the image found belongs to the row
            // showing name.
            string row = Regex.Match(page.Html, "<tr>(?:(?!</tr>).)*>" + name + "<", RegexOptions.Singleline).Value;
            // Empty when that row has no single-quoted img src.
            return Regex.Match(row, "<img src='([^']+)'").Groups[1].Value;
        }

        [Fact]
        public async Task StarIsUploadedListedEditedAndDeleted()
        {
            string name = Browser.Unique("达人"), renamed = Browser.Unique("达人");
            // Another star is added first, so the list holds a second picture besides the one
            // being checked.
            await Upload(Browser.Unique("达人"), "other.png");
            Assert.Contains("添加成功!", (await Upload(name, "star.png")).Html);
            Page list = await ListJob.List("Dalen_School.aspx");
            string picture = PictureOf(list, name);
            // The stored file keeps the uploaded extension.
            Assert.EndsWith(".png", picture);
            // The URL is resolved against the list page and fetched with a separate client.
            Assert.Equal(Picture, await new HttpClient().GetByteArrayAsync(new Uri(list.Uri, picture)));

            Page edit = await Browser.Post(list, (list.Row(name) + "btnUpd", "修改"));
            // The edit page shows the current picture. Saving without a new file keeps that
            // picture, as the check after the rename shows.
            Assert.Contains("src=\"" + picture + "\"", edit.Html);
            Assert.Contains("修改成功!", (await Browser.Post(edit, ("txtName", renamed), ("BtnUpload", "保存"))).Html);
            list = await ListJob.List("Dalen_School.aspx");
            Assert.Null(list.Row(name));
            // The picture URL is unchanged after the rename, so no new file replaced it.
            Assert.Equal(picture, PictureOf(list, renamed));

            await ListJob.DeleteFromLastPage("Dalen_School.aspx", renamed);
            Assert.Null((await ListJob.List("Dalen_School.aspx")).Row(renamed));
        }

        [Fact]
        public async Task StarWithoutPictureOrWithAnotherFileIsRefused()
        {
            string name = Browser.Unique("达人");
            // A .txt upload is refused by its extension, and a post with no file is refused too.
            // Neither adds a row.
            Assert.Contains("上传的文件不是符合扩展名gif|jpg|png|wbmp的文件", (await Upload(name, "star.txt")).Html);
            Page edit = await Browser.Get("AddDalen.aspx?menu=add");
            Assert.Contains("请选择图片路径!", (await Browser.Post(edit, ("txtName", name), ("BtnUpload", "保存"))).Html);
            Assert.Null((await ListJob.List("Dalen_School.aspx")).Row(name));
        }
    }
}
