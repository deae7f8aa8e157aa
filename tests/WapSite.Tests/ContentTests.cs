/*
 * Tests the novel, friend-link, article-page and part-time pages. The plain cases run ListJob.Run
 * with the list page, edit page, name field and the extra fields each form is sent. The others
 * check duplicate-name rules, the order of article types and the cut content in the part-time
 * list.
 */
using System;
using System.Threading.Tasks;
using Xunit;

namespace WapSite.Tests
{
    public class ContentTests
    {
        [Fact]
        public Task NovelsAreAddedListedEditedAndDeleted()
        {
            // txtUrl is sent with each add, besides the names that Run generates.
            return ListJob.Run("NovelManage.aspx", "NovelEdit.aspx", "txtName", ("txtUrl", "http://n.example.com/1"));
        }

        [Fact]
        public async Task NovelRenamedToAnotherNovelsNameIsRefused()
        {
            string first = Browser.Unique("小说"), second = Browser.Unique("小说");
            await ListJob.Add("NovelEdit.aspx", ("txtName", first), ("txtUrl", "http://n.example.com/a"));
            await ListJob.Add("NovelEdit.aspx", ("txtName", second), ("txtUrl", "http://n.example.com/b"));
            // Renaming the second novel to the first novel's name is refused, and the second novel
            // keeps its row.
            Assert.Contains("该小说已存在", (await ListJob.Edit("NovelManage.aspx", second, ("txtName", first))).Html);
            Assert.NotNull((await ListJob.List("NovelManage.aspx")).Row(second));
        }

        [Fact]
        public Task FriendLinksAreAddedListedEditedAndDeleted()
        {
            return ListJob.Run("FSLinks.aspx", "FSLink_Edit.aspx", "txtName", ("txtUrl", "http://l.example.com/"));
        }

        [Fact]
        public Task ArticlePagesAreAddedListedEditedAndDeleted()
        {
            // ddlType chooses the article type among the options the edit page offers.
            return ListJob.Run("Default.aspx", "Default_Add.aspx", "txtName", ("ddlType", "友链"), ("txtContent", "友链内容"));
        }

        [Fact]
        public async Task ArticleTypesAreListedInTheirFixedOrderAndKeptOnEdit()
        {
            string link = Browser.Unique("友链"), work = Browser.Unique("合作"), notice = Browser.Unique("声明");
            await ListJob.Add("Default_Add.aspx", ("txtName", link), ("ddlType", "友链"), ("txtContent", "c"));
            await ListJob.Add("Default_Add.aspx", ("txtName", work), ("ddlType", "合作"), ("txtContent", "c"));
            await ListJob.Add("Default_Add.aspx", ("txtName", notice), ("ddlType", "声明"), ("txtContent", "c"));
            Page list = await ListJob.List("Default.aspx");
            // The link was added first but listed last: the notice comes before the cooperation
            // entry, which comes before the link, so types follow a fixed order rather than insert
            // order.
            Assert.True(list.Html.IndexOf(notice) < list.Html.IndexOf(work));
            Assert.True(list.Html.IndexOf(work) < list.Html.IndexOf(link));

            Page edit = await Browser.Post(list, (list.Row(link) + "btnUpd", "修改"));
            // The edit page preselects the stored type and puts the stored content in the
            // textarea.
            Assert.Contains("selected=\"selected\" value=\"友链\"", edit.Html);
            Assert.Contains("c</textarea>", edit.Html);
        }

        [Fact]
        public async Task DuplicateArticleNameIsRefusedWithinItsTypeOnly()
        {
            string name = Browser.Unique("文章");
            await ListJob.Add("Default_Add.aspx", ("txtName", name), ("ddlType", "声明"), ("txtContent", "c"));
            // The same name under the same type is refused.
            Assert.Contains("该文章页已存在", (await ListJob.Add("Default_Add.aspx", ("txtName", name), ("ddlType", "声明"), ("txtContent", "c"))).Html);
            // The same name under another type is accepted, so names are unique only within a
            // type.
            Assert.Contains("添加成功!", (await ListJob.Add("Default_Add.aspx", ("txtName", name), ("ddlType", "友链"), ("txtContent", "c"))).Html);

            string other = Browser.Unique("文章");
            await ListJob.Add("Default_Add.aspx", ("txtName", other), ("ddlType", "声明"), ("txtContent", "c"));
            // Renaming to a name that already exists under the same type is refused as well.
            Assert.Contains("该文章页已存在", (await ListJob.Edit("Default.aspx", other, ("txtName", name))).Html);
        }

        [Fact]
        public Task PartTimePostsAreAddedListedEditedAndDeleted()
        {
            return ListJob.Run("Part-timeInfo.aspx", "Part-timeEdit.aspx", "txtName", ("txtContent", "周末招聘"));
        }

        [Fact]
        public async Task PartTimeContentIsCutTo30CharactersInTheList()
        {
            // Thirty copies of one character, followed by two more characters.
            string name = Browser.Unique("兼职"), head = new string('长', 30);
            await ListJob.Add("Part-timeEdit.aspx", ("txtName", name), ("txtContent", head + "尾巴"));
            Page list = await ListJob.List("Part-timeInfo.aspx");
            Assert.Contains(head, list.Html);
            // Because head is present and head followed by 尾 is absent, the list cuts the content
            // at exactly 30 characters.
            Assert.DoesNotContain(head + "尾", list.Html);
        }
    }
}
