<%@ Page Language="C#" CodeFile="NovelManage.aspx.cs" Inherits="manage_WAP_Other_NovelManage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>小说管理</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>小说管理</h3>
    <p><a href="WapForumGuide.aspx">返回导航</a> | <a href="NovelEdit.aspx?menu=add">添加小说</a></p>
    <asp:GridView ID="gvClass" runat="server" AutoGenerateColumns="False" OnRowCommand="gvClass_RowCommand">
        <Columns>
            <asp:TemplateField HeaderText="选择">
                <ItemTemplate>
                    <asp:CheckBox ID="chkSel" runat="server" />
                    <asp:HiddenField ID="hfId" runat="server" Value='<%# Eval("Id") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="Id" HeaderText="ID" />
            <asp:BoundField DataField="Name" HeaderText="小说名称" />
            <asp:BoundField DataField="Url" HeaderText="小说地址" />
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <asp:Button ID="btnUpd" runat="server" Text="修改" CommandName="Upd" CommandArgument='<%# Eval("Id") %>' />
                    <asp:Button ID="btnDel" runat="server" Text="删除" CommandName="Del" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定要删除吗？');" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <div id="nocontent" runat="server">暂无小说</div>
    <p>
        共 <asp:Label ID="Allnum" runat="server" /> 条
        <asp:Label ID="Toppage" runat="server" />
        <asp:Label ID="Nextpage" runat="server" />
        <asp:Label ID="Downpage" runat="server" />
        <asp:Label ID="Endpage" runat="server" />
        页次 <asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" /> 页
        每页 <asp:TextBox ID="txtPage" runat="server" Width="30" AutoPostBack="True" OnTextChanged="txtPage_TextChanged" /> 条
        转到第 <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" /> 页
    </p>
    <p>
        <asp:CheckBox ID="CheckSelectAll" runat="server" Text="全选" AutoPostBack="True" OnCheckedChanged="CheckSelectAll_CheckedChanged" />
        <asp:Button ID="BtnDelete" runat="server" Text="批量删除" OnClick="BtnDelete_Click" OnClientClick="return confirm('确定要删除选中的小说吗？');" />
    </p>
    </form>
</body>
</html>
