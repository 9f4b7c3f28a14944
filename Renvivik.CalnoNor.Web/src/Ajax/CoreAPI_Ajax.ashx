<%@ WebHandler Language="C#" CodeBehind="CoreAPI_Ajax.cs" Class="Renvivik.CalnoNor.Web.Ajax.CoreAPI_Ajax" %>
