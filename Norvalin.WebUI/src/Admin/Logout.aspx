<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Logout.aspx.cs" Inherits="Norvalin.WebUI.Admin.Logout" %>
