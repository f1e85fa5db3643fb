<%@ Application Codebehind="Global.asax.cs" Inherits="EasySite.Web.MvcApplication" Language="C#" %>
