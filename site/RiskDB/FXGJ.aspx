<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.RiskDB.FXGJ" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>风险告警</title></head>
<body><form id="form1" runat="server"><h3>风险告警</h3></form></body>
</html>
