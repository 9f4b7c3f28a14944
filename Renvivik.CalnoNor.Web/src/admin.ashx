<%@ WebHandler Language="C#" CodeBehind="Admin_ajax.ashx.cs" Class="Renvivik.CalnoNor.Web.Admin_ajax" %>
