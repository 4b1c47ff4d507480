<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TagAjax.aspx.cs" Inherits="Norvalin.WebUI.Ajax.TagAjax" %>
