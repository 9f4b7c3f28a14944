<%@ WebHandler Language="C#" CodeBehind="SessionHeartbeat_Ajax.ashx.cs" Class="Renvivik.CalnoNor.Web.SessionHeartbeat_Ajax" %>
