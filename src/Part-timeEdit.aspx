<%@ Page Language="C#" CodeFile="Part-timeEdit.aspx.cs" Inherits="manage_WAP_Other_Part_timeEdit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>兼职信息</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="Label1" runat="server" /></h3>
    <table>
        <tr><th colspan="2"><asp:Label ID="Label2" runat="server" /></th></tr>
        <tr><td>标题：</td><td><asp:TextBox ID="txtName" runat="server" Width="300" /></td></tr>
        <tr><td>内容：</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="8" Columns="50" /></td></tr>
        <tr>
            <td colspan="2">
                <asp:Button ID="EBtnSubmit" runat="server" Text="保存" OnClick="EBtnSubmit_Click" />
                <asp:Button ID="BtnBack" runat="server" Text="返回列表" OnClick="BtnBack_Click" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
