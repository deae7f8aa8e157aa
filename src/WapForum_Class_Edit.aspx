<%@ Page Language="C#" CodeFile="WapForum_Class_Edit.aspx.cs" Inherits="manage_WAP_Other_WapForum_Class_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>论坛版块</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="Label1" runat="server" /></h3>
    <table>
        <tr><th colspan="2"><asp:Label ID="Label2" runat="server" /></th></tr>
        <tr><td>版块名称：</td><td><asp:TextBox ID="txtClassName" runat="server" Width="300" /></td></tr>
        <tr><td>父版块：</td><td><asp:DropDownList ID="ddlC_ClassId" runat="server" /></td></tr>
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
