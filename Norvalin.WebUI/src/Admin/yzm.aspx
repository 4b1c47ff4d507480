<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="yzm.aspx.cs" Inherits="Norvalin.WebUI.Admin.yzm" %>
