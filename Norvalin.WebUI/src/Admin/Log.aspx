<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Log.aspx.cs" Inherits="Norvalin.WebUI.Admin.Log" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>搜索引擎日志</title>
    <link href="css/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <h2>搜索引擎日志分析</h2>
    <div class="bar">W3C日志文件（相对于本目录）：<asp:TextBox ID="txtDirPath" runat="server" Columns="50" /> <asp:Button ID="btnSumit" runat="server" Text=" 分析 " OnClick="btnSumit_Click" /></div>
    <div class="bar">百度 <asp:Literal ID="Literal1" runat="server" Text="0" /> 次，Google <asp:Literal ID="Literal2" runat="server" Text="0" /> 次，雅虎 <asp:Literal ID="Literal3" runat="server" Text="0" /> 次，搜搜 <asp:Literal ID="Literal4" runat="server" Text="0" /> 次，
        搜狗 <asp:Literal ID="Literal5" runat="server" Text="0" /> 次，有道 <asp:Literal ID="Literal6" runat="server" Text="0" /> 次，微软 <asp:Literal ID="Literal7" runat="server" Text="0" /> 次，Psbot <asp:Literal ID="Literal8" runat="server" Text="0" /> 次</div>
    <asp:GridView ID="gv" runat="server" CssClass="list" />
    </form>
</body>
</html>
