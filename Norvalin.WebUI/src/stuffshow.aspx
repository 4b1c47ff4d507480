<%@ Page Language="C#" MasterPageFile="~/Norvalin.Master" AutoEventWireup="true" CodeBehind="stuffshow.aspx.cs" Inherits="Norvalin.WebUI.stuffshow" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="content">
    <div class="path"><a href="Default.aspx">首页</a> &gt; <a href="stufflist.aspx">食材</a> <asp:Label ID="lblPath" runat="server" /><span style="display:none"><asp:Literal ID="ltlcId" runat="server" Mode="Encode" /></span></div>
    <h1><asp:Literal ID="ltlName" runat="server" /></h1>
    <asp:Image ID="imgPic" runat="server" Visible="false" />
    <p><asp:Literal ID="ltlNickName" runat="server" /><asp:Literal ID="ltlTips" runat="server" /></p>
    <div><asp:Literal ID="ltlContent" runat="server" /></div>
    <div><asp:Literal ID="ltlNutritionalAnalysis" runat="server" /></div>
    <div><asp:Literal ID="ltlRelatedGroups" runat="server" /></div>
    <div><asp:Literal ID="ltlGramsFood" runat="server" /></div>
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
