/*
 * Tests the video pages: the shared list job, duplicate names, paging, deleting a row that is
 * already gone, and the guide that links every list. Paging is driven by txtPage, the page size,
 * and CurrentPage, given in the query string or by postbacks. The list reports the current page in
 * Nowpage, the page count in PageSize and the entry total in Allnum.
 */
using System;
using System.Threading.Tasks;
using Xunit;

namespace WapSite.Tests
{
    public class VideoTests
    {
        [Fact]
        public Task VideosAreAddedListedEditedAndDeleted()
        {
            // txtUrl is sent with each add, besides the names that Run generates.
            return ListJob.Run("VideoManage.aspx", "AddVideo.aspx", "txtName", ("txtUrl", "http://v.example.com/1.mp4"));
        }

        [Fact]
        public async Task DuplicateVideoNameIsRefusedOnAddAndOnRename()
        {
            string first = Browser.Unique("视频"), second = Browser.Unique("视频");
            await ListJob.Add("AddVideo.aspx", ("txtName", first), ("txtUrl", "http://v.example.com/a"));
            await ListJob.Add("AddVideo.aspx", ("txtName", second), ("txtUrl", "http://v.example.com/b"));

            // Spaces around the name are trimmed before the duplicate check.
            Assert.Contains("该视频已存在", (await ListJob.Add("AddVideo.aspx", ("txtName", " " + first + " "), ("txtUrl", "u"))).Html);
            // Renaming to another video's name is refused.
            Assert.Contains("该视频已存在", (await ListJob.Edit("VideoManage.aspx", second, ("txtName", first))).Html);
            // Saving a video under its own name does not count as a duplicate.
            Assert.Contains("修改成功!", (await ListJob.Edit("VideoManage.aspx", second, ("txtName", second), ("txtUrl", "http://v.example.com/c"))).Html);

            Page list = await ListJob.List("VideoManage.aspx");
            // After those refusals, exactly one cell shows the first name.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(list.Html, ">" + first + "<"));
            Assert.Contains(">http://v.example.com/c<", list.Html);
        }

        [Fact]
        public async Task PagingFollowsPageSizeAndNumberAndClamps()
        {
            for (int i = 0; i < 3; i++)
            {
                await ListJob.Add("AddVideo.aspx", ("txtName", Browser.Unique("分页")), ("txtUrl", "http://v.example.com/p"));
            }
            int total = int.Parse((await ListJob.List("VideoManage.aspx")).Label("Allnum"));
            // Page count at two entries per page, rounded up: 5 entries give (5 + 1) / 2 = 3.
            int last = (total + 1) / 2;

            // A non-numeric page number falls back to page 1.
            Page page = await Browser.Get("VideoManage.aspx?txtPage=2&CurrentPage=abc");
            Assert.Equal("1", page.Label("Nowpage"));
            Assert.Equal(last.ToString(), page.Label("PageSize"));
            Assert.Equal(2, page.RowCount);

            page = await Browser.Get("VideoManage.aspx?txtPage=2&CurrentPage=" + last);
            Assert.Equal(last.ToString(), page.Label("Nowpage"));
            // The last page holds the remainder: with 5 entries on 3 pages, 5 - 2 * 2 = 1 row.
            Assert.Equal(total - 2 * (last - 1), page.RowCount);

            // Choosing page 2 in the drop-down posts back with __EVENTTARGET naming the drop-down.
            page = await Browser.Post(page, ("__EVENTTARGET", "DropDownList1"), ("DropDownList1", "2"));
            Assert.Equal("2", page.Label("Nowpage"));

            // Changing the page size to 1 by postback makes the page count equal the total and
            // shows a single row.
            page = await Browser.Post(page, ("__EVENTTARGET", "txtPage"), ("txtPage", "1"));
            Assert.Equal(total.ToString(), page.Label("PageSize"));
            Assert.Equal(1, page.RowCount);

            // With every entry on one page, page 3 is out of range and falls back to 1.
            page = await Browser.Get("VideoManage.aspx?txtPage=" + total + "&CurrentPage=3");
            Assert.Equal("1", page.Label("Nowpage"));
            Assert.Equal(total, page.RowCount);
        }

        [Fact]
        public async Task DeletingAVideoThatIsAlreadyGoneShowsTheErrorPage()
        {
            string name = Browser.Unique("视频");
            await ListJob.Add("AddVideo.aspx", ("txtName", name), ("txtUrl", "http://v.example.com/d"));
            Page stale = await ListJob.List("VideoManage.aspx");
            Page list = await ListJob.List("VideoManage.aspx");
            await Browser.Post(list, (list.Row(name) + "btnDel", "删除"));
            // The stale page still shows the deleted row. Deleting it by its button, or through
            // the batch delete, brings up the error page.
            Assert.Contains("删除失败!", (await Browser.Post(stale, (stale.Row(name) + "btnDel", "删除"))).Html);
            Assert.Contains("删除失败!", (await Browser.Post(stale, (stale.Row(name) + "chkSel", "on"), ("BtnDelete", "批量删除"))).Html);
        }

        [Fact]
        public async Task GuideLinksToEveryListPage()
        {
            Page guide = await Browser.Get("WapForumGuide.aspx");
            // Each list page must be linked from the guide and must render its Allnum label.
            foreach (string page in new[] { "Default.aspx", "FSLinks.aspx", "NovelManage.aspx", "VideoManage.aspx", "Part-timeInfo.aspx", "Dalen_School.aspx", "WapForum_Class.aspx" })
            {
                Assert.Contains("href=\"" + page + "\"", guide.Html);
                Assert.Contains("id=\"Allnum\"", (await Browser.Get(page)).Html);
            }
        }
    }
}
