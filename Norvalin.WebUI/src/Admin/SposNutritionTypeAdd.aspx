<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SposNutritionTypeAdd.aspx.cs" Inherits="Norvalin.WebUI.Admin.SposNutritionTypeAdd" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>添加/修改营养素分类</title>
    <link href="css/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <h2>添加/修改营养素分类</h2>
    <asp:Label ID="lblID" runat="server" Visible="false" />
    <table class="form">
        <tr><td class="label">上级分类：</td><td><asp:DropDownList ID="ddlParentID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlParentID_SelectedIndexChanged" CausesValidation="false" />
            <asp:DropDownList ID="ddlParentID2" runat="server" AutoPostBack="true" Visible="false" OnSelectedIndexChanged="ddlParentID2_SelectedIndexChanged" CausesValidation="false" />
            <asp:TextBox ID="txtParentID" runat="server" Text="0" style="display:none" /></td></tr>
        <tr><td class="label">名称：</td><td><asp:TextBox ID="txtName" runat="server" />
            <asp:RequiredFieldValidator ID="RFV1" runat="server" ControlToValidate="txtName" ErrorMessage="请填写名称" /></td></tr>
        <tr><td class="label">排序：</td><td><asp:TextBox ID="txtSortID" runat="server" />
            <asp:RequiredFieldValidator ID="RFV2" runat="server" ControlToValidate="txtSortID" ErrorMessage="请填写排序" />
            <asp:RegularExpressionValidator ID="REV1" runat="server" ControlToValidate="txtSortID" ValidationExpression="\d+" ErrorMessage="排序须为数字" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text=" 添加 " OnClick="btnSubmit_Click" /> <asp:Button ID="btnBreak" runat="server" Text=" 返回 " OnClick="btnBreak_Click" CausesValidation="false" /></td></tr>
    </table>
    </form>
</body>
</html>
