<%@ Page Language="C#" CodeFile="Dalen_School.aspx.cs" Inherits="manage_WAP_Other_Dalen_School" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>校园达人管理</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>校园达人管理</h3>
    <p><a href="WapForumGuide.aspx">返回导航</a> | <a href="AddDalen.aspx?menu=add">添加达人</a></p>
    <div id="tab" runat="server">
    <asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand">
        <HeaderTemplate><table><tr><th>选择</th><th>ID</th><th>图片</th><th>姓名</th><th>操作</th></tr></HeaderTemplate>
        <ItemTemplate>
            <tr>
                <td>
                    <asp:CheckBox ID="chkSel" runat="server" />
                    <asp:HiddenField ID="hfId" runat="server" Value='<%# Eval("Id") %>' />
                </td>
                <td><%# Eval("Id") %></td>
                <td><img src='<%# Eval("Url") %>' alt="" width="60" /></td>
                <td><%# Eval("Name") %></td>
                <td>
                    <asp:Button ID="btnUpd" runat="server" Text="修改" CommandName="Upd" CommandArgument='<%# Eval("Id") %>' />
                    <asp:Button ID="btnDel" runat="server" Text="删除" CommandName="Del" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定要删除吗？');" />
                </td>
            </tr>
        </ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    </div>
    <div id="nocontent" runat="server">暂无校园达人</div>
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
        <asp:Button ID="BtnDelete" runat="server" Text="批量删除" OnClick="BtnDelete_Click" OnClientClick="return confirm('确定要删除选中的达人吗？');" />
    </p>
    </form>
</body>
</html>
