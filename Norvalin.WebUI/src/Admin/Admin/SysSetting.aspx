<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SysSetting.aspx.cs" Inherits="Norvalin.WebUI.Admin.Admin.SysSetting" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>网站设置</title>
    <link href="../css/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <h2>网站设置</h2>
    <table class="form">
        <tr><td class="label">网站名称：</td><td><asp:TextBox ID="txtSiteName" runat="server" Columns="50" /></td></tr>
        <tr><td class="label">网站地址：</td><td><asp:TextBox ID="txtUrl" runat="server" Columns="50" /></td></tr>
        <tr><td class="label">关键字：</td><td><asp:TextBox ID="txtKeywords" runat="server" Columns="50" /></td></tr>
        <tr><td class="label">描述：</td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td class="label">数据库类型：</td><td><asp:RadioButton ID="rbtnSQL" runat="server" GroupName="dataType" Text="SQL Server" /> <asp:RadioButton ID="rbtnAccess" runat="server" GroupName="dataType" Text="Access" /></td></tr>
        <tr><td class="label">Access数据库路径：</td><td><asp:TextBox ID="txtdataAccPath" runat="server" Columns="50" /></td></tr>
        <tr><td class="label">数据库服务器：</td><td><asp:TextBox ID="txtDataIP" runat="server" /></td></tr>
        <tr><td class="label">数据库用户名：</td><td><asp:TextBox ID="txtDataUserID" runat="server" /></td></tr>
        <tr><td class="label">数据库密码：</td><td><asp:TextBox ID="txtDataPassword" runat="server" /></td></tr>
        <tr><td class="label">数据库名：</td><td><asp:TextBox ID="txtDataBase" runat="server" /></td></tr>
        <tr><td class="label">数据库文件：</td><td><asp:TextBox ID="txtDataPath" runat="server" Columns="50" />
            <asp:LinkButton ID="lbtnFJ" runat="server" OnClick="lbtnFJ_Click">附加数据库文件</asp:LinkButton> <asp:Label ID="lblDataMsg" runat="server" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text=" 保存 " OnClick="btnSubmit_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
