<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewDocPage.aspx.cs" Inherits="Renvivik.CalnoNor.Web.ViewDocPage" %>
