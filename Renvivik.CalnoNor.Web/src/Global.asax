<%@ Application Codebehind="Global.asax.cs" Inherits="Renvivik.CalnoNor.Web.Global" Language="C#" %>
