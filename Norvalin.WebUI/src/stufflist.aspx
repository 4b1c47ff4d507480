<%@ Page Language="C#" MasterPageFile="~/Norvalin.Master" AutoEventWireup="true" CodeBehind="stufflist.aspx.cs" Inherits="Norvalin.WebUI.stufflist" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="path"><a href="Default.aspx">首页</a> &gt; 食材</div>
    <asp:Repeater ID="rptStuffType" runat="server"><ItemTemplate>
        <h3><asp:Literal ID="lblTID" runat="server" Visible="false" Text='<%# Eval("ID") %>' /><%# Eval("Name") %></h3>
        <asp:Repeater ID="rptStuff" runat="server"><ItemTemplate><a href="stuffshow.aspx?id=<%# Eval("ID") %>"><%# Eval("Name") %></a> </ItemTemplate></asp:Repeater>
        <asp:Label ID="ltlMore" runat="server" Visible="false" Text="……" />
    </ItemTemplate></asp:Repeater>
</asp:Content>
