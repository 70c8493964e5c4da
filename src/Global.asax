<%@ Application Codebehind="Global.asax.cs" Inherits="cash_supervisores.WebApiApplication" Language="C#" %>
