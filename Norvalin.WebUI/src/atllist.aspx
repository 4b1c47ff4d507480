<%@ Page Language="C#" MasterPageFile="~/Norvalin.Master" AutoEventWireup="true" CodeBehind="atllist.aspx.cs" Inherits="Norvalin.WebUI.atllist" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="content">
    <div class="path"><a href="Default.aspx">首页</a> &gt; 信息资讯</div>
    <div class="list"><asp:Repeater ID="rptListData" runat="server"><ItemTemplate>
        <div class="item"><img src="<%# GetPicUrl(Eval("Pic").ToString()) %>" alt="" />
            <strong><%# Eval("Title") %></strong><br /><%# GetxContent(Eval("Content").ToString()) %></div>
    </ItemTemplate></asp:Repeater></div>
    <div>共 <asp:Label ID="lblCount" runat="server" /> 条，第 <asp:Label ID="lblPageIndex" runat="server" />/<asp:Label ID="lblPageCount" runat="server" /> 页</div>
    <xzq:AspNetPager ID="Pager1" runat="server" PageSize="10" />
</div>
<div class="side">
    <h3>最近浏览</h3>
    <ul><asp:Repeater ID="rptRecently" runat="server"><ItemTemplate><li><a href="spushow.aspx?id=<%# HttpUtility.HtmlEncode(Eval("ID").ToString()) %>"><%# HttpUtility.HtmlEncode(Eval("Title").ToString()) %></a></li></ItemTemplate></asp:Repeater></ul>
    <h3>推荐资讯</h3>
    <ul><asp:Repeater ID="rptTJ" runat="server"><ItemTemplate><li><%# Eval("Title") %></li></ItemTemplate></asp:Repeater></ul>
    <h3>点击排行</h3>
    <ul><asp:Repeater ID="rptDJPH" runat="server"><ItemTemplate><li><%# Eval("Title") %></li></ItemTemplate></asp:Repeater></ul>
    <h3>浏览排行</h3>
    <ul><asp:Repeater ID="rptLNPH" runat="server"><ItemTemplate><li><%# Eval("Title") %></li></ItemTemplate></asp:Repeater></ul>
</div>
</asp:Content>
