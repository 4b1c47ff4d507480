<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="sitelinksreg.aspx.cs" Inherits="Norvalin.WebUI.sitelinksreg" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>申请友情链接</title>
    <link href="css/index.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <div id="main">
        <h3>申请友情链接</h3>
        <p>网站名称：<asp:TextBox ID="txtSiteName" runat="server" />
            <asp:RequiredFieldValidator ID="RFV1" runat="server" ControlToValidate="txtSiteName" ErrorMessage="请填写网站名称" /></p>
        <p>网站地址：<asp:TextBox ID="txtSiteURL" runat="server" Text="http://" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtSiteURL" ErrorMessage="请填写网站地址" /></p>
        <p>Logo地址：<asp:TextBox ID="txtSiteLogo" runat="server" /></p>
        <p>网站简介：<asp:TextBox ID="txtSiteDesc" runat="server" TextMode="MultiLine" Rows="4" Columns="40" /></p>
        <p><asp:CheckBox ID="cbxIsPic" runat="server" Text="图片链接" /></p>
        <p><asp:Button ID="btnSubmit" runat="server" Text="提交申请" OnClick="btnSubmit_Click" /> <a href="Default.aspx">返回首页</a></p>
    </div>
    </form>
</body>
</html>
