<%@ Page Language="C#" CodeFile="WapForumGuide.aspx.cs" Inherits="manage_WAP_Other_WapForumGuide" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>WAP其他内容管理</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>WAP其他内容管理</h3>
    <ul>
        <li><a href="Default.aspx">文章页管理</a></li>
        <li><a href="FSLinks.aspx">友情链接管理</a></li>
        <li><a href="NovelManage.aspx">小说管理</a></li>
        <li><a href="VideoManage.aspx">视频管理</a></li>
        <li><a href="Part-timeInfo.aspx">兼职信息管理</a></li>
        <li><a href="Dalen_School.aspx">校园达人管理</a></li>
        <li><a href="WapForum_Class.aspx">论坛版块管理</a></li>
    </ul>
    </form>
</body>
</html>
