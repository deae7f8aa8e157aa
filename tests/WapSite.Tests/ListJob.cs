using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace WapSite.Tests
{
    /// <summary>
    /// The job that every list page and its edit page share: add two, see them listed, edit one,
    /// delete the newer as a checked row of the last page, then the other from its row.
    /// </summary>
    public static class ListJob
    {
        public static Task<Page> List(string listPage)
        {
            return Browser.Get(listPage + "?txtPage=1000");
        }

        public static async Task<Page> Add(string editPage, params (string Name, string Value)[] fields)
        {
            Page edit = await Browser.Get(editPage + "?menu=add");
            return await Browser.Post(edit, fields.Append(("EBtnSubmit", "保存")).ToArray());
        }

        public static async Task<Page> Edit(string listPage, string rowText, params (string Name, string Value)[] fields)
        {
            Page list = await List(listPage);
            Page edit = await Browser.Post(list, (list.Row(rowText) + "btnUpd", "修改"));
            return await Browser.Post(edit, fields.Append(("EBtnSubmit", "保存")).ToArray());
        }

        public static async Task Run(string listPage, string editPage, string nameField, params (string Name, string Value)[] fields)
        {
            string first = Browser.Unique("甲"), second = Browser.Unique("乙"), renamed = Browser.Unique("丙");
            Assert.Contains("添加成功!", (await Add(editPage, fields.Append((nameField, first)).ToArray())).Html);
            Assert.Contains("添加成功!", (await Add(editPage, fields.Append((nameField, second)).ToArray())).Html);
            Page list = await List(listPage);
            Assert.NotNull(list.Row(first));
            Assert.NotNull(list.Row(second));

            Page edit = await Browser.Post(list, (list.Row(first) + "btnUpd", "修改"));
            Assert.Contains("value=\"" + first + "\"", edit.Html);
            Assert.Contains("修改成功!", (await Browser.Post(edit, (nameField, renamed), ("EBtnSubmit", "保存"))).Html);
            list = await List(listPage);
            Assert.Null(list.Row(first));
            Assert.NotNull(list.Row(renamed));

            Page last = await Browser.Post(await LastPage(listPage), ("__EVENTTARGET", "txtPage"), ("txtPage", "abc"));
            Assert.Equal("1", last.Fields()["txtPage"]);
            Page before = await Browser.Post(last, (last.Row(second) + "chkSel", "on"), ("BtnDelete", "批量删除"));
            Assert.Equal((int.Parse(last.Label("Nowpage")) - 1).ToString(), before.Label("Nowpage"));
            Assert.Equal(1, before.RowCount);
            Assert.Null((await List(listPage)).Row(second));

            list = await List(listPage);
            list = await Browser.Post(list, (list.Row(renamed) + "btnDel", "删除"));
            Assert.Contains("删除成功!", list.Html);
            Assert.Null(list.Row(renamed));
        }

        /// <summary>
        /// The last page with one entry a page: the newest entry, alone.
        /// </summary>
        public static async Task<Page> LastPage(string listPage)
        {
            return await Browser.Get(listPage + "?txtPage=1&CurrentPage=" + (await List(listPage)).Label("Allnum"));
        }

        /// <summary>
        /// Deletes <paramref name="name"/>, the newest entry, from its row on the last page: the list
        /// then shows the page before.
        /// </summary>
        public static async Task DeleteFromLastPage(string listPage, string name)
        {
            Page last = await LastPage(listPage);
            Page before = await Browser.Post(last, (last.Row(name) + "btnDel", "删除"));
            Assert.Equal((int.Parse(last.Label("Nowpage")) - 1).ToString(), before.Label("Nowpage"));
        }
    }
}
