<%@ Page Language="C#" CodeFile="Dalen_Edit.aspx.cs" Inherits="manage_WAP_Other_AddDalen" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>校园达人</title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
    <h3><asp:Label ID="Label1" runat="server" /></h3>
    <table>
        <tr><th colspan="2"><asp:Label ID="Label2" runat="server" /></th></tr>
        <tr><td>姓名：</td><td><asp:TextBox ID="txtName" runat="server" Width="300" /></td></tr>
        <tr>
            <td>图片：</td>
            <td>
                <asp:Image ID="img" runat="server" Width="120" /><br />
                <asp:FileUpload ID="FupFile" runat="server" />
                <asp:HiddenField ID="HdnType" runat="server" Value="1" />
                （gif、jpg、png、wbmp）
            </td>
        </tr>
        <tr>
            <td colspan="2">
                <asp:Button ID="BtnUpload" runat="server" Text="保存" OnClick="BtnUpload_Click" />
                <asp:Button ID="BtnBack" runat="server" Text="返回列表" OnClick="BtnBack_Click" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
