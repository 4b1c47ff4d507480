<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SposFunctionCategoryAdd.aspx.cs" Inherits="Norvalin.WebUI.Admin.SposFunctionCategoryAdd" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>添加/修改功能分类</title>
    <link href="css/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <h2>添加/修改功能分类</h2>
    <asp:Label ID="lblID" runat="server" Visible="false" />
    <table class="form">
        <tr><td class="label">所属主分类：</td><td><asp:DropDownList ID="ddlMCategory" runat="server" /></td></tr>
        <tr><td class="label">上级分类：</td><td><asp:DropDownList ID="ddlParentID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlParentID_SelectedIndexChanged" CausesValidation="false" />
            <asp:DropDownList ID="ddlParentID2" runat="server" AutoPostBack="true" Visible="false" OnSelectedIndexChanged="ddlParentID2_SelectedIndexChanged" CausesValidation="false" />
            <asp:TextBox ID="txtParentID" runat="server" Text="0" style="display:none" /></td></tr>
        <tr><td class="label">名称：</td><td><asp:TextBox ID="txtName" runat="server" />
            <asp:RequiredFieldValidator ID="RFV1" runat="server" ControlToValidate="txtName" ErrorMessage="请填写名称" /></td></tr>
        <tr><td class="label">别名：</td><td><asp:TextBox ID="txtNickName" runat="server" /></td></tr>
        <tr><td class="label">类型：</td><td><asp:DropDownList ID="ddlTypeID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTypeID_SelectedIndexChanged" CausesValidation="false">
                <asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="-1">其它类型</asp:ListItem>
            </asp:DropDownList>
            <asp:TextBox ID="txtTypeID" runat="server" Visible="false" Columns="4" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtTypeID" ValidationExpression="\d+" ErrorMessage="类型须为数字" /></td></tr>
        <tr><td class="label">排序：</td><td><asp:TextBox ID="txtSortID" runat="server" />
            <asp:RequiredFieldValidator ID="RFV2" runat="server" ControlToValidate="txtSortID" ErrorMessage="请填写排序" />
            <asp:RegularExpressionValidator ID="REV1" runat="server" ControlToValidate="txtSortID" ValidationExpression="\d+" ErrorMessage="排序须为数字" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text=" 添加 " OnClick="btnSubmit_Click" /> <asp:Button ID="btnBreak" runat="server" Text=" 返回 " OnClick="btnBreak_Click" CausesValidation="false" /></td></tr>
    </table>
    </form>
</body>
</html>
