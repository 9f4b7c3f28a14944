<%@ WebHandler Language="C#" CodeBehind="Events_ajax.ashx.cs" Class="Renvivik.CalnoNor.Web.Events_ajax" %>
