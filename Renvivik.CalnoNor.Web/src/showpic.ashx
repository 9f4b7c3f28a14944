<%@ WebHandler Language="C#" CodeBehind="showpic.cs" Class="Renvivik.CalnoNor.Web.showpic" %>
