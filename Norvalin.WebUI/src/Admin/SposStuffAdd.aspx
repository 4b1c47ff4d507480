<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SposStuffAdd.aspx.cs" Inherits="Norvalin.WebUI.Admin.SposStuffAdd" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>添加/修改食材</title>
    <link href="css/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <h2>添加/修改食材</h2>
    <asp:Label ID="lblID" runat="server" Visible="false" />
    <table class="form">
        <tr><td class="label">营养素分类：</td><td><asp:DropDownList ID="ddlParentID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlParentID_SelectedIndexChanged" CausesValidation="false" />
            <asp:DropDownList ID="ddlParentID2" runat="server" AutoPostBack="true" Visible="false" OnSelectedIndexChanged="ddlParentID2_SelectedIndexChanged" CausesValidation="false" />
            <asp:TextBox ID="txtParentID" runat="server" Text="0" style="display:none" /></td></tr>
        <tr><td class="label">名称：</td><td><asp:TextBox ID="txtName" runat="server" Columns="50" />
            <asp:RequiredFieldValidator ID="RFV1" runat="server" ControlToValidate="txtName" ErrorMessage="请填写名称" /></td></tr>
        <tr><td class="label">别名：</td><td><asp:TextBox ID="txtNickName" runat="server" Columns="50" /></td></tr>
        <tr><td class="label">简介：</td><td><asp:TextBox ID="txtAbstract" runat="server" TextMode="MultiLine" Rows="3" Columns="70" /></td></tr>
        <tr><td class="label">内容：</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="3" Columns="70" /></td></tr>
        <tr><td class="label">发现历史：</td><td><asp:TextBox ID="txtHistoryFound" runat="server" TextMode="MultiLine" Rows="3" Columns="70" /></td></tr>
        <tr><td class="label">代谢吸收：</td><td><asp:TextBox ID="txtMetabolicAbsorption" runat="server" TextMode="MultiLine" Rows="3" Columns="70" /></td></tr>
        <tr><td class="label">生理功能：</td><td><asp:TextBox ID="txtPhysiologicalFunction" runat="server" TextMode="MultiLine" Rows="3" Columns="70" /></td></tr>
        <tr><td class="label">正常需要量：</td><td><asp:TextBox ID="txtNormalNeed" runat="server" TextMode="MultiLine" Rows="3" Columns="70" /></td></tr>
        <tr><td class="label">过量表现：</td><td><asp:TextBox ID="txtExcessivePerformance" runat="server" TextMode="MultiLine" Rows="3" Columns="70" /></td></tr>
        <tr><td class="label">缺乏症：</td><td><asp:TextBox ID="txtDeficiency" runat="server" TextMode="MultiLine" Rows="3" Columns="70" /></td></tr>
        <tr><td class="label">食物来源：</td><td><asp:TextBox ID="txtFoodSources" runat="server" TextMode="MultiLine" Rows="3" Columns="70" /></td></tr>
        <tr><td class="label">相关人群：</td><td><asp:TextBox ID="txtRelatedGroups" runat="server" TextMode="MultiLine" Rows="3" Columns="70" /></td></tr>
        <tr><td class="label">其它：</td><td><asp:TextBox ID="txtOther" runat="server" TextMode="MultiLine" Rows="3" Columns="70" /></td></tr>
        <tr><td class="label">扩展属性：</td><td><asp:TextBox ID="txtExtendedAttributes" runat="server" TextMode="MultiLine" Rows="3" Columns="70" /></td></tr>
        <tr><td class="label">图片：</td><td><asp:TextBox ID="txtPic" runat="server" Columns="50" /> <asp:FileUpload ID="File1" runat="server" />
            <asp:LinkButton ID="lbtnUpdatePic" runat="server" OnClick="lbtnUpdatePic_Click" CausesValidation="false">上传</asp:LinkButton></td></tr>
        <tr><td class="label">英文排序：</td><td><asp:TextBox ID="txtSortEnID" runat="server" /></td></tr>
        <tr><td class="label">排序：</td><td><asp:TextBox ID="txtSortID" runat="server" />
            <asp:RequiredFieldValidator ID="RFV2" runat="server" ControlToValidate="txtSortID" ErrorMessage="请填写排序" />
            <asp:RegularExpressionValidator ID="REV1" runat="server" ControlToValidate="txtSortID" ValidationExpression="\d+" ErrorMessage="排序须为数字" /></td></tr>
        <tr><td class="label">创建时间：</td><td><asp:TextBox ID="txtCreateDT" runat="server" ReadOnly="true" /></td></tr>
        <tr><td class="label">发布时间：</td><td><asp:TextBox ID="txtDatetime" runat="server" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text=" 添加 " OnClick="btnSubmit_Click" /> <asp:Button ID="btnBreak" runat="server" Text=" 返回 " OnClick="btnBreak_Click" CausesValidation="false" /></td></tr>
    </table>
    </form>
</body>
</html>
