<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SposStuffType.aspx.cs" Inherits="Norvalin.WebUI.Admin.SposStuffType" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>食材分类</title>
    <link href="css/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <h2>食材分类</h2>
    <div class="bar"><a href="SposStuffTypeAdd.aspx">添加食材分类</a></div>
    <table class="list">
        <tr><th>ID</th><th>名称</th><th>上级ID</th><th>排序</th><th>操作</th></tr>
        <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <tr><td><%# Eval("ID") %></td><td><%# Eval("Name") %></td><td><%# Eval("ParentID") %></td><td><%# Eval("SortID") %></td>
            <td><a href="SposStuffTypeAdd.aspx?id=<%# Eval("ID") %>&amp;p=<%# lblPageIndex.Text %>">修改</a>
                <asp:LinkButton ID="lbtnDelete" runat="server" CommandArgument='<%# Eval("ID") %>' OnClick="lbtnDelete_Click" OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <div class="bar">共 <asp:Label ID="lblCount" runat="server" /> 条，第 <asp:Label ID="lblPageIndex" runat="server" />/<asp:Label ID="lblPageCount" runat="server" /> 页
        <xzq:AspNetPager ID="Pager1" runat="server" PageSize="20" />
        转到 <asp:DropDownList ID="ddlPage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPage_SelectedIndexChanged" /> 页</div>
    </form>
</body>
</html>
