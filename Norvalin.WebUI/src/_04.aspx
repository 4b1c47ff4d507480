<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_04.aspx.cs" Inherits="Norvalin.WebUI._04" %>
