<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Logon.aspx.cs" Inherits="Norvalin.WebUI.Admin.Logon" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>后台登录</title>
    <link href="css/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <h2>后台登录</h2>
    <table class="form">
        <tr><td class="label">用户名：</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
        <tr><td class="label">密码：</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
        <tr><td class="label">验证码：</td><td><asp:TextBox ID="txtCode" runat="server" Width="60" autocomplete="off" />
            <img src="yzm.aspx" alt="验证码" title="看不清？点击换一张" onclick="this.src='yzm.aspx?' + Math.random()" style="vertical-align: middle; cursor: pointer" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="cbCook" runat="server" Text="记住我" /></td></tr>
        <tr><td></td><td><asp:ImageButton ID="ibtnSubmit" runat="server" ImageUrl="images/logon.png" AlternateText="登录" OnClick="ibtnSubmit_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
