<%@ Page Language="C#" CodeFile="NovelEdit.aspx.cs" Inherits="manage_WAP_Other_NovelEdit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>小说</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="Label1" runat="server" /></h3>
    <table>
        <tr><th colspan="2"><asp:Label ID="Label2" runat="server" /></th></tr>
        <tr>
            <td><asp:Label ID="ssjd_txt" runat="server" Text="小说名称：" /></td>
            <td>
                <asp:TextBox ID="txtName" runat="server" Width="300" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="小说名称不能为空" Display="Dynamic" />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="zt_txt" runat="server" Text="小说地址：" /></td>
            <td>
                <asp:TextBox ID="txtUrl" runat="server" Width="300" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtUrl" ErrorMessage="小说地址不能为空" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtUrl" ErrorMessage="请输入正确的网址" Display="Dynamic" ValidationExpression="https?://\S+" />
            </td>
        </tr>
        <tr>
            <td colspan="2">
                <asp:Button ID="EBtnSubmit" runat="server" Text="保存" OnClick="EBtnSubmit_Click" />
                <asp:Button ID="BtnBack" runat="server" Text="返回列表" OnClick="BtnBack_Click" CausesValidation="false" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
