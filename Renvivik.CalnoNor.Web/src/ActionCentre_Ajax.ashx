<%@ WebHandler Language="C#" CodeBehind="ActionCentre_Ajax.ashx.cs" Class="Renvivik.CalnoNor.Web.ActionCentre_Ajax" %>
