<%@ Page Language="C#" AutoEventWireup="true" Inherits="Maticsoft.Web.Admin.Relogin" %>
<!DOCTYPE html>
<html><head runat="server"><meta charset="utf-8" /><title>Relogin</title></head>
<body><form id="Form1" runat="server"></form></body></html>
