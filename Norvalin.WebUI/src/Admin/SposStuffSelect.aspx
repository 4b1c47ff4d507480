<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SposStuffSelect.aspx.cs" Inherits="Norvalin.WebUI.Admin.SposStuffSelect" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>选择原料</title>
    <link href="css/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <h2>选择原料</h2>
    <div class="bar">原料分类：<asp:DropDownList ID="ddlSposStuffType" runat="server" /> <asp:Button ID="btnLoad" runat="server" Text="列出" OnClick="btnLoad_Click" />
        名称：<asp:TextBox ID="txtTag" runat="server" /> <asp:Button ID="btnSearch" runat="server" Text="查找" OnClick="btnSearch_Click" /></div>
    <asp:DataList ID="dlSposStuff" runat="server" RepeatColumns="3" RepeatDirection="Horizontal"><ItemTemplate>
        <asp:Label ID="lblID" runat="server" Visible="false" Text='<%# Eval("ID") %>' /><asp:CheckBox ID="cbxSposStuff" runat="server" Text='<%# Eval("Name") %>' />
        用量 <asp:TextBox ID="txtNum" runat="server" Columns="6" />
    </ItemTemplate></asp:DataList>
    <div class="bar"><asp:Button ID="btnAdd" runat="server" Text="加入选中的原料" OnClick="btnAdd_Click" /></div>
    <dtb:WebEditor ID="txtText" runat="server" Rows="4" Columns="70" />
    <div class="bar"><asp:Button ID="btnSubmit" runat="server" Text=" 确定 " OnClick="btnSubmit_Click" /></div>
    </form>
</body>
</html>
