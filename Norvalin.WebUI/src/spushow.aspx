<%@ Page Language="C#" MasterPageFile="~/Norvalin.Master" AutoEventWireup="true" CodeBehind="spushow.aspx.cs" Inherits="Norvalin.WebUI.spushow" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="content">
    <div class="path"><a href="Default.aspx">首页</a> &gt; <asp:Label ID="lblPath" runat="server" /><span style="display:none"><asp:Literal ID="ltlcId" runat="server" Mode="Encode" /></span></div>
    <h1><asp:Literal ID="ltlTitle" runat="server" /></h1>
    <asp:Image ID="imgPic" runat="server" Visible="false" />
    <p><asp:Literal ID="ltlCategoryIDs" runat="server" /><asp:Literal ID="ltlFitSeason" runat="server" /><asp:Literal ID="ltlFitTime" runat="server" /><asp:Literal ID="ltlTaste" runat="server" /><asp:Literal ID="ltlProductionTime" runat="server" /><asp:Literal ID="ltlTag" runat="server" /></p>
    <div><asp:Literal ID="ltlContent" runat="server" /></div>
    <div><asp:Literal ID="ltlFeatures" runat="server" /></div>
    <div><asp:Literal ID="ltlTogethersSposStuffIDs" runat="server" /></div>
    <div><asp:Literal ID="ltlAccessoriesSposStuffIDs" runat="server" /></div>
    <div><asp:Literal ID="ltlSeasoningSposStuffIDs" runat="server" /></div>
    <div><asp:Literal ID="ltlMakeMethods" runat="server" /></div>
    <div><asp:Literal ID="ltlSposTechnology" runat="server" /></div>
    <div><asp:Literal ID="ltlOtherContent" runat="server" /></div>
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
