<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="Norvalin.WebUI.Admin.Main" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>后台首页</title>
    <link href="css/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <h2>后台首页</h2>
    <p>欢迎，<%= HttpUtility.HtmlEncode(Request.Cookies["Admin_cook_AdminName"] == null ? "" : Request.Cookies["Admin_cook_AdminName"].Value) %>。请从左侧菜单选择要管理的内容。</p>
    <p><a href="Spos.aspx">食谱管理</a> | <a href="SposAdd.aspx">添加食谱</a> | <a href="SposArticle.aspx">资讯管理</a> | <a href="sitelinks.aspx">友情链接</a></p>
</body>
</html>
