<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UpdatePassword.aspx.cs" Inherits="Norvalin.WebUI.Admin.Admin.UpdatePassword" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>修改密码</title>
    <link href="../css/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <h2>修改密码</h2>
    <table class="form">
        <tr><td class="label">用户名：</td><td><asp:TextBox ID="txtUserName" runat="server" /><asp:Label ID="lblID" runat="server" Visible="false" /><asp:Label ID="lblUserName" runat="server" Visible="false" /></td></tr>
        <tr><td class="label">旧密码：</td><td><asp:TextBox ID="txtoldPassword" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RFV1" runat="server" ControlToValidate="txtoldPassword" ErrorMessage="请输入旧密码" /></td></tr>
        <tr><td class="label">新密码：</td><td><asp:TextBox ID="txtnewPassword" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RFV2" runat="server" ControlToValidate="txtnewPassword" ErrorMessage="请输入新密码" /></td></tr>
        <tr><td class="label">确认新密码：</td><td><asp:TextBox ID="txtnewPassword2" runat="server" TextMode="Password" />
            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtnewPassword2" ControlToCompare="txtnewPassword" ErrorMessage="两次输入的密码不一致" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text=" 修改 " OnClick="btnSubmit_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
