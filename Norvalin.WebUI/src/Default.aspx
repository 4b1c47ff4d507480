<%@ Page Language="C#" MasterPageFile="~/Norvalin.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Norvalin.WebUI._Default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="content">
    <div id="imgADPlayer"></div>
    <div id="fontADPlayer"></div>
    <h3>推荐食谱</h3>
    <div class="pics"><asp:Repeater ID="rptTJ" runat="server"><ItemTemplate><a href="spushow.aspx?id=<%# Eval("ID") %>"><img src="<%# Eval("Pic").ToString().Length > 0 ? Eval("Pic") : "images/nopic.jpg" %>" alt="" /><br /><%# Eval("Title") %></a></ItemTemplate></asp:Repeater></div>
    <h3>最新图片</h3>
    <div class="pics"><asp:Repeater ID="rptPicNew" runat="server"><ItemTemplate><a href="spushow.aspx?id=<%# Eval("ID") %>"><img src="<%# Eval("Pic") %>" alt="" /><br /><%# Eval("Title") %></a></ItemTemplate></asp:Repeater></div>
    <h3>特色菜</h3>
    <asp:Repeater ID="rptTS" runat="server"><ItemTemplate><p><a href="spushow.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a>：<%# GetTSContent(Eval("Content").ToString(), Eval("MakeMethods").ToString()) %></p></ItemTemplate></asp:Repeater>
    <h3><asp:Literal ID="lblJJTJ" runat="server" Text="夏季推荐" /></h3>
    <ul><asp:Repeater ID="rptJJTJ" runat="server"><ItemTemplate><li><a href="spushow.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a></li></ItemTemplate></asp:Repeater></ul>
    <h3>地方美食 <a href="spulist.aspx?lid=0">更多</a></h3>
    <ul><asp:Repeater ID="rptDFMS" runat="server"><ItemTemplate><li><a href="spushow.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a> <%# GetLCPNameStr(Eval("LocalCategoryIDs").ToString()) %></li></ItemTemplate></asp:Repeater></ul>
    <h3>分类食谱 <a href="spulist.aspx?cid=1">更多</a></h3>
    <ul><asp:Repeater ID="rptZSMW" runat="server"><ItemTemplate><li><a href="spushow.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a></li></ItemTemplate></asp:Repeater></ul>
    <h3>分类食谱 <a href="spulist.aspx?cid=2">更多</a></h3>
    <ul><asp:Repeater ID="rptXSFW" runat="server"><ItemTemplate><li><a href="spushow.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a></li></ItemTemplate></asp:Repeater></ul>
    <h3>分类食谱 <a href="spulist.aspx?cid=4">更多</a></h3>
    <ul><asp:Repeater ID="rptJMTP" runat="server"><ItemTemplate><li><a href="spushow.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a></li></ItemTemplate></asp:Repeater></ul>
    <h3>分类食谱 <a href="spulist.aspx?cid=5">更多</a></h3>
    <ul><asp:Repeater ID="rptJPXC" runat="server"><ItemTemplate><li><a href="spushow.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a></li></ItemTemplate></asp:Repeater></ul>
    <h3>分类食谱 <a href="spulist.aspx?cid=6">更多</a></h3>
    <ul><asp:Repeater ID="rptJKZD" runat="server"><ItemTemplate><li><a href="spushow.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a></li></ItemTemplate></asp:Repeater></ul>
    <h3>功效食谱 <a href="spulist.aspx?fid=3">更多</a></h3>
    <ul><asp:Repeater ID="rptMRSS" runat="server"><ItemTemplate><li><a href="spushow.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a></li></ItemTemplate></asp:Repeater></ul>
    <h3>功效食谱 <a href="spulist.aspx?fid=8">更多</a></h3>
    <ul><asp:Repeater ID="rptMWYS" runat="server"><ItemTemplate><li><a href="spushow.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a></li></ItemTemplate></asp:Repeater></ul>
</div>
<div class="side">
    <h3>点击排行</h3>
    <ul><asp:Repeater ID="rptDJPH" runat="server"><ItemTemplate><li><a href="spushow.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a></li></ItemTemplate></asp:Repeater></ul>
    <h3>浏览排行</h3>
    <ul><asp:Repeater ID="rptLNPH" runat="server"><ItemTemplate><li><a href="spushow.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a></li></ItemTemplate></asp:Repeater></ul>
    <h3>热门标签</h3>
    <asp:Repeater ID="rptTagChk" runat="server"><ItemTemplate><a href="Search.aspx?t=<%# HttpUtility.UrlEncode(Eval("TagName").ToString()) %>"><%# Eval("TagName") %></a> </ItemTemplate></asp:Repeater>
</div>
<div id="links">
    <h3>友情链接</h3>
    <asp:Repeater ID="rptpicLinks" runat="server"><ItemTemplate><a href="<%# Eval("SiteURL") %>" target="_blank"><img src="<%# Eval("SiteLogo") %>" alt="<%# Eval("SiteName") %>" width="88" height="31" /></a> </ItemTemplate></asp:Repeater>
    <br />
    <asp:Repeater ID="rptfontLinks" runat="server"><ItemTemplate><a href="<%# Eval("SiteURL") %>" target="_blank"><%# Eval("SiteName") %></a> </ItemTemplate></asp:Repeater>
</div>
</asp:Content>
