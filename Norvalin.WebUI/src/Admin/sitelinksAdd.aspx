<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="sitelinksAdd.aspx.cs" Inherits="Norvalin.WebUI.Admin.sitelinksAdd" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>添加/修改友情链接</title>
    <link href="css/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <h2>添加/修改友情链接</h2>
    <asp:Label ID="lblID" runat="server" Visible="false" />
    <table class="form">
        <tr><td class="label">网站名称：</td><td><asp:TextBox ID="txtSiteName" runat="server" />
            <asp:RequiredFieldValidator ID="RFV1" runat="server" ControlToValidate="txtSiteName" ErrorMessage="请填写网站名称" /></td></tr>
        <tr><td class="label">网站地址：</td><td><asp:TextBox ID="txtSiteURL" runat="server" Columns="50" /></td></tr>
        <tr><td class="label">Logo地址：</td><td><asp:TextBox ID="txtSiteLogo" runat="server" Columns="50" /></td></tr>
        <tr><td class="label">网站简介：</td><td><asp:TextBox ID="txtSiteDesc" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td class="label">图片链接：</td><td><asp:DropDownList ID="ddlIsPic" runat="server"><asp:ListItem Value="False">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td class="label">显示：</td><td><asp:DropDownList ID="ddlIsVisible" runat="server"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td class="label">排序：</td><td><asp:TextBox ID="txtSortID" runat="server" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text=" 添加 " OnClick="btnSubmit_Click" /> <asp:Button ID="btnBreak" runat="server" Text=" 返回 " OnClick="btnBreak_Click" CausesValidation="false" /></td></tr>
    </table>
    </form>
</body>
</html>
