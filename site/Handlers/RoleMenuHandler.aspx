<%@ Page Language="C#" AutoEventWireup="true" Inherits="BELVIDEX.RENVETRO.Web.Handlers.RoleMenuHandler" %>
