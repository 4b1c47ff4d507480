<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SposAdd.aspx.cs" Inherits="Norvalin.WebUI.Admin.SposAdd" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>添加/修改食谱</title>
    <link href="css/admin.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        // 原料选择窗口：打开时带上字段原有的文字，提交后由 setDialogValue 写回字段
        var stuffField;
        function selectStuff(field) {
            stuffField = field;
            window.open("SposStuffSelect.aspx?s=" + encodeURIComponent(document.getElementById(field).value), "stuff", "width=700,height=560,scrollbars=yes");
        }
        function setDialogValue(value) {
            document.getElementById(stuffField).value = value;
            document.getElementById("div" + stuffField.substring(3)).innerHTML = value;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <h2>添加/修改食谱</h2>
    <asp:Label ID="lblID" runat="server" Visible="false" /><asp:Label ID="lblUserID" runat="server" Visible="false" /><asp:Label ID="lblIsUser" runat="server" Visible="false" />
    <table class="form">
        <tr><td class="label">标题：</td><td><asp:TextBox ID="txtTitle" runat="server" Columns="50" />
            <asp:RequiredFieldValidator ID="RFV1" runat="server" ControlToValidate="txtTitle" ErrorMessage="请填写标题" /></td></tr>
        <tr><td class="label">副标题：</td><td><asp:TextBox ID="txtTitle2" runat="server" Columns="50" /></td></tr>
        <tr><td class="label">属性：</td><td><asp:CheckBox ID="cbxIsTop" runat="server" Text="推荐" /> <asp:CheckBox ID="cbxIsIndexPic" runat="server" Text="首页轮播" /> <asp:CheckBox ID="cbxIsFeatures" runat="server" Text="特色菜" /></td></tr>
        <tr><td class="label">食谱分类：</td><td><unlv:DropDownCheckList ID="ddlCategory" runat="server" RepeatDirection="Horizontal" RepeatColumns="8" /></td></tr>
        <tr><td class="label">地区分类：</td><td><unlv:DropDownCheckList ID="ddlSposLocalCategory" runat="server" RepeatDirection="Horizontal" RepeatColumns="8" /></td></tr>
        <tr><td class="label">功能分类：</td><td><unlv:DropDownCheckList ID="ddlSposFunctionCategory" runat="server" RepeatDirection="Horizontal" RepeatColumns="8" /></td></tr>
        <tr><td class="label">其它分类：</td><td><unlv:DropDownCheckList ID="ddlSposOtherCategory" runat="server" RepeatDirection="Horizontal" RepeatColumns="8" /></td></tr>
        <tr><td class="label">适合季节：</td><td><unlv:DropDownCheckList ID="ddlFitSeason" runat="server" RepeatDirection="Horizontal" /></td></tr>
        <tr><td class="label">适合时间：</td><td><unlv:DropDownCheckList ID="ddlFitTime" runat="server" RepeatDirection="Horizontal" /></td></tr>
        <tr><td class="label">口味：</td><td><asp:TextBox ID="txtTaste" runat="server" /> 制作时间：<asp:TextBox ID="txtProductionTime" runat="server" /></td></tr>
        <tr><td class="label">标签：</td><td>
            <asp:Panel ID="lblTag" runat="server" Visible="false">
                <asp:Repeater ID="rptTag" runat="server"><ItemTemplate><asp:CheckBox ID="cbxDel" runat="server" Text='<%# Eval("TagName") %>' /><asp:Label ID="lblID" runat="server" Visible="false" Text='<%# Eval("ID") %>' /> </ItemTemplate></asp:Repeater>
                <asp:LinkButton ID="lblDeleteTag" runat="server" OnClick="lblDeleteTag_Click" CausesValidation="false">删除选中的标签</asp:LinkButton>
            </asp:Panel>
            新标签：<asp:TextBox ID="txtSposTag" runat="server" Columns="40" />（多个以逗号分隔）</td></tr>
        <tr><td class="label">简介：</td><td><dtb:WebEditor ID="txtContent" runat="server" Rows="6" Columns="80" /></td></tr>
        <tr><td class="label">主料：</td><td><asp:TextBox ID="txtTogethersSposStuffIDs" runat="server" style="display:none" /><div id="divTogethersSposStuffIDs" runat="server"></div>
            <a href="javascript:selectStuff('txtTogethersSposStuffIDs')">选择主料</a></td></tr>
        <tr><td class="label">辅料：</td><td><asp:TextBox ID="txtAccessoriesSposStuffIDs" runat="server" style="display:none" /><div id="divAccessoriesSposStuffIDs" runat="server"></div>
            <a href="javascript:selectStuff('txtAccessoriesSposStuffIDs')">选择辅料</a></td></tr>
        <tr><td class="label">调料：</td><td><asp:TextBox ID="txtSeasoningSposStuffIDs" runat="server" style="display:none" /><div id="divSeasoningSposStuffIDs" runat="server"></div>
            <a href="javascript:selectStuff('txtSeasoningSposStuffIDs')">选择调料</a></td></tr>
        <tr><td class="label">特点：</td><td><dtb:WebEditor ID="txtFeatures" runat="server" Rows="4" Columns="80" /></td></tr>
        <tr><td class="label">工艺：</td><td><dtb:WebEditor ID="txtSposTechnology" runat="server" Rows="4" Columns="80" /></td></tr>
        <tr><td class="label">烹饪方法：</td><td><dtb:WebEditor ID="txtMakeMethods" runat="server" Rows="8" Columns="80" /></td></tr>
        <tr><td class="label">其它：</td><td><dtb:WebEditor ID="txtOtherContent" runat="server" Rows="4" Columns="80" /></td></tr>
        <tr><td class="label">来源：</td><td><asp:TextBox ID="txtDataSource" runat="server" /> 作者：<asp:TextBox ID="txtAuthor" runat="server" /></td></tr>
        <tr><td class="label">图片：</td><td>
            <asp:Label ID="lblImgPic" runat="server" Visible="false"><asp:ImageButton ID="imgPic" runat="server" OnClick="imgPic_Click" CausesValidation="false" ToolTip="点击删除图片" /> 点击图片删除<br /></asp:Label>
            <asp:TextBox ID="txtPic" runat="server" Columns="50" /> <asp:FileUpload ID="File1" runat="server" />
            <asp:LinkButton ID="lbtnUpdatePic" runat="server" OnClick="lbtnUpdatePic_Click" CausesValidation="false">上传</asp:LinkButton><br />
            <asp:CheckBox ID="cbxSY" runat="server" Text="加水印" /> 水印文字：<asp:TextBox ID="txtSYFont" runat="server" />
            <asp:CheckBox ID="cbxSLT" runat="server" Text="生成缩略图" Checked="true" /> 宽 <asp:TextBox ID="txtSLTW" runat="server" Text="150" Columns="4" /> 高 <asp:TextBox ID="txtSLTH" runat="server" Text="113" Columns="4" /></td></tr>
        <tr><td class="label">发布时间：</td><td><asp:TextBox ID="txtDatetime" runat="server" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text=" 添加 " OnClick="btnSubmit_Click" /> <asp:Button ID="btnBreak" runat="server" Text=" 返回 " OnClick="btnBreak_Click" CausesValidation="false" /></td></tr>
    </table>
    </form>
</body>
</html>
