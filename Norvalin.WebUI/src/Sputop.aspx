<%@ Page Language="C#" MasterPageFile="~/Norvalin.Master" AutoEventWireup="true" CodeBehind="Sputop.aspx.cs" Inherits="Norvalin.WebUI.sputop" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="content">
    <div class="path"><a href="Default.aspx">首页</a> &gt; <asp:Label ID="lblPath" runat="server" /></div>
    <div class="list"><asp:Repeater ID="rptListData" runat="server"><ItemTemplate>
        <div class="item"><a href="spushow.aspx?id=<%# Eval("ID") %>"><img src="<%# GetPicUrl(Eval("Pic").ToString()) %>" alt="" /></a>
            <a href="spushow.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a><br />
            <%# setCategoryString(Eval("CategoryName").ToString(), Eval("LocalCategoryName").ToString(), Eval("SposFunctionCategoryName").ToString(), Eval("OtherCategoryName").ToString()) %><%# Eval("MakeMethods") %></div>
    </ItemTemplate></asp:Repeater></div>
    <div>共 <asp:Label ID="lblCount" runat="server" /> 条，第 <asp:Label ID="lblPageIndex" runat="server" />/<asp:Label ID="lblPageCount" runat="server" /> 页</div>
    <xzq:AspNetPager ID="Pager1" runat="server" PageSize="10" />
</div>
<div class="side">
    <h3>最近浏览</h3>
    <ul><asp:Repeater ID="rptRecently" runat="server"><ItemTemplate><li><a href="spushow.aspx?id=<%# HttpUtility.HtmlEncode(Eval("ID").ToString()) %>"><%# HttpUtility.HtmlEncode(Eval("Title").ToString()) %></a></li></ItemTemplate></asp:Repeater></ul>
    <h3>推荐食谱</h3>
    <ul><asp:Repeater ID="rptTJ" runat="server"><ItemTemplate><li><a href="spushow.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a></li></ItemTemplate></asp:Repeater></ul>
    <h3>点击排行</h3>
    <ul><asp:Repeater ID="rptDJPH" runat="server"><ItemTemplate><li><a href="spushow.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a></li></ItemTemplate></asp:Repeater></ul>
    <h3>浏览排行</h3>
    <ul><asp:Repeater ID="rptLNPH" runat="server"><ItemTemplate><li><a href="spushow.aspx?id=<%# Eval("ID") %>"><%# Eval("Title") %></a></li></ItemTemplate></asp:Repeater></ul>
</div>
</asp:Content>
