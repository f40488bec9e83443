<%@ Application Codebehind="WebApplication3/Global.asax.cs" Inherits="WebApplication3.Global" Language="C#" %>
