<%@ WebHandler Language="C#" CodeBehind="Miscelaneous_ajax.ashx.cs" Class="Renvivik.CalnoNor.Web.Miscelaneous_ajax" %>
