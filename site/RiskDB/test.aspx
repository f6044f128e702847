<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.RiskDB.test" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>风险测试</title></head>
<body><form id="form1" runat="server"><asp:Button ID="Button1" runat="server" Text="测试" OnClick="Button1_Click" /></form></body>
</html>
