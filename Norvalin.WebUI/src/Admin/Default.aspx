<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Norvalin.WebUI.Admin.Default" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>后台管理</title>
    <link href="css/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <div id="menu">
        <a href="Main.aspx" target="main">后台首页</a>
        <h3>食谱</h3>
        <a href="Spos.aspx" target="main">食谱管理</a>
        <a href="SposAdd.aspx" target="main">添加食谱</a>
        <a href="SposCategory.aspx" target="main">食谱分类</a>
        <a href="SposCategoryAdd.aspx" target="main">添加食谱分类</a>
        <a href="SposLocalCategory.aspx" target="main">地区分类</a>
        <a href="SposLocalCategoryAdd.aspx" target="main">添加地区分类</a>
        <a href="SposFunctionCategory.aspx" target="main">功能分类</a>
        <a href="SposFunctionCategoryAdd.aspx" target="main">添加功能分类</a>
        <a href="SposOtherCategory.aspx" target="main">其它分类</a>
        <a href="SposOtherCategoryAdd.aspx" target="main">添加其它分类</a>
        <h3>食材与营养</h3>
        <a href="SposStuff.aspx" target="main">食材管理</a>
        <a href="SposStuffAdd.aspx" target="main">添加食材</a>
        <a href="SposStuffType.aspx" target="main">食材分类</a>
        <a href="SposStuffTypeAdd.aspx" target="main">添加食材分类</a>
        <a href="SposNutrition.aspx" target="main">营养素管理</a>
        <a href="SposNutritionAdd.aspx" target="main">添加营养素</a>
        <a href="SposNutritionType.aspx" target="main">营养素分类</a>
        <a href="SposNutritionTypeAdd.aspx" target="main">添加营养素分类</a>
        <h3>资讯</h3>
        <a href="SposArticle.aspx" target="main">资讯管理</a>
        <a href="SposArticleAdd.aspx" target="main">添加资讯</a>
        <a href="SposArticleCategory.aspx" target="main">资讯分类</a>
        <a href="SposArticleCategoryAdd.aspx" target="main">添加资讯分类</a>
        <h3>系统</h3>
        <a href="sitelinks.aspx" target="main">友情链接</a>
        <a href="sitelinksAdd.aspx" target="main">添加友情链接</a>
        <a href="Log.aspx" target="main">搜索引擎日志</a>
        <a href="Admin/SysSetting.aspx" target="main">网站设置</a>
        <a href="Admin/UpdatePassword.aspx" target="main">修改密码</a>
        <a href="../Default.aspx" target="_blank">网站首页</a>
        <a href="Logout.aspx" target="_top">退出</a>
    </div>
    <div id="frame"><iframe name="main" src="Main.aspx"></iframe></div>
</body>
</html>
