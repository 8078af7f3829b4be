<%@ Application Codebehind="Global.asax.cs" Inherits="EAD_Pro1.MvcApplication" Language="C#" %>
