<%@ WebHandler Language="C#" CodeBehind="NSubs.ashx.cs" Class="Renvivik.CalnoNor.Web.NSubs" %>
