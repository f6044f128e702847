<%@ Page Language="C#" AutoEventWireup="true" Inherits="TALTELIO.Belraro.Web.WebFileExplorer.WebServices.Download1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>帮助下载</title></head>
<body><form id="form1" runat="server"></form></body>
</html>
