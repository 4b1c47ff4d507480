<%@ Page Language="C#" MasterPageFile="~/Norvalin.Master" AutoEventWireup="true" CodeBehind="map.aspx.cs" Inherits="Norvalin.WebUI.map" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="path"><a href="Default.aspx">首页</a> &gt; 网站地图</div>
    <h3>食谱分类</h3>
    <asp:Repeater ID="rptCData" runat="server"><ItemTemplate><a href="spulist.aspx?cid=<%# Eval("ID") %>"><%# Eval("Name") %></a> </ItemTemplate></asp:Repeater>
    <h3>地方菜系</h3>
    <asp:Repeater ID="rptLData" runat="server"><ItemTemplate><a href="spulist.aspx?lid=<%# Eval("ID") %>"><%# Eval("Name") %></a> </ItemTemplate></asp:Repeater>
    <h3>功效分类</h3>
    <asp:Repeater ID="rptFData" runat="server"><ItemTemplate><a href="spulist.aspx?fid=<%# Eval("ID") %>"><%# Eval("Name") %></a> </ItemTemplate></asp:Repeater>
    <h3>其它分类</h3>
    <asp:Repeater ID="rptOData" runat="server"><ItemTemplate><a href="spulist.aspx?oid=<%# Eval("ID") %>"><%# Eval("Name") %></a> </ItemTemplate></asp:Repeater>
</asp:Content>
