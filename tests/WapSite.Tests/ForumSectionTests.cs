/*
 * Tests forum sections, each of which has a parent chosen from a drop-down of existing sections.
 * OptionValue reads a section's Id from that drop-down, and ParentShown reads the parent name that
 * the list prints in a row's lblClassId element.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace WapSite.Tests
{
    public class ForumSectionTests
    {
        static string OptionValue(Page page, string text)
        {
            // Returns the digits in the value of the option whose text is exactly text, or an
            // empty string when there is none.
            return Regex.Match(page.Html, "<option[^>]*value=\"(\\d+)\">" + text + "</option>").Groups[1].Value;
        }

        static string ParentShown(Page list, string name)
        {
            // Starts at the cell showing name and, staying inside that row, takes the text of the
            // first lblClassId element after it.
            return Regex.Match(list.Html, ">" + name + "<(?:(?!</tr>).)*id=\"[^\"]*lblClassId[^\"]*\">([^<]*)<", RegexOptions.Singleline).Groups[1].Value;
        }

        [Fact]
        public async Task SectionsAreAddedUnderParentsListedEditedAndDeleted()
        {
            string top = Browser.Unique("版块"), child = Browser.Unique("子版块"), renamed = Browser.Unique("子版块");
            // A parent value of 0 means no parent.
            Assert.Contains("添加成功!", (await ListJob.Add("WapForum_Class_Edit.aspx", ("txtClassName", top), ("ddlC_ClassId", "0"))).Html);
            Page add = await Browser.Get("WapForum_Class_Edit.aspx?menu=add");
            // The child's parent is the new top section, given by its Id in the drop-down.
            Assert.Contains("添加成功!", (await Browser.Post(add, ("txtClassName", child), ("ddlC_ClassId", OptionValue(add, top)), ("EBtnSubmit", "保存"))).Html);
            Page list = await ListJob.List("WapForum_Class.aspx");
            // A section with ClassId 0 shows 无父版块 instead of a parent name.
            Assert.Equal("无父版块", ParentShown(list, top));
            Assert.Equal(top, ParentShown(list, child));

            Assert.Contains("修改成功!", (await ListJob.Edit("WapForum_Class.aspx", child, ("txtClassName", renamed))).Html);
            list = await ListJob.List("WapForum_Class.aspx");
            Assert.Null(list.Row(child));
            Assert.Equal(top, ParentShown(list, renamed));

            await ListJob.DeleteFromLastPage("WapForum_Class.aspx", renamed);
            list = await ListJob.List("WapForum_Class.aspx");
            Assert.Null(list.Row(renamed));
            // The top section is removed by checking its box and using the batch delete.
            list = await Browser.Post(list, (list.Row(top) + "chkSel", "on"), ("BtnDelete", "批量删除"));
            Assert.Null(list.Row(top));
        }

        [Fact]
        public async Task DuplicateSectionNameIsRefusedAndNoSectionIsItsOwnParent()
        {
            string first = Browser.Unique("版块"), second = Browser.Unique("版块");
            await ListJob.Add("WapForum_Class_Edit.aspx", ("txtClassName", first), ("ddlC_ClassId", "0"));
            await ListJob.Add("WapForum_Class_Edit.aspx", ("txtClassName", second), ("ddlC_ClassId", "0"));
            // Adding a third section with an existing name is refused.
            Assert.Contains("该版块已存在", (await ListJob.Add("WapForum_Class_Edit.aspx", ("txtClassName", first), ("ddlC_ClassId", "0"))).Html);

            Page list = await ListJob.List("WapForum_Class.aspx");
            Page edit = await Browser.Post(list, (list.Row(first) + "btnUpd", "修改"));
            // The edit page leaves the section out of its own parent options, while other sections
            // stay listed.
            Assert.DoesNotContain(">" + first + "</option>", edit.Html);
            Assert.Contains(">" + second + "</option>", edit.Html);
            // Renaming onto another section's name is refused on edit as well.
            Assert.Contains("该版块已存在", (await Browser.Post(edit, ("txtClassName", second), ("EBtnSubmit", "保存"))).Html);
        }
    }
}
