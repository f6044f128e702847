<%@ Page Language="C#" AutoEventWireup="true" Inherits="Maticsoft.Web.Admin.Logout" %>
<!DOCTYPE html>
<html><head runat="server"><meta charset="utf-8" /><title>Logout</title></head>
<body><form id="Form1" runat="server"></form></body></html>
