<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.RiskDB.ImgDisp" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>井位图</title></head>
<body>
<form method="get" action="ImgDisp.aspx">井编号 <input name="id" size="4" value="<%= Server.HtmlEncode(Request.QueryString["id"]) %>" />
井号 <input name="jh" value="<%= Server.HtmlEncode(Request.QueryString["jh"]) %>" /> 缩放 <input name="scale" size="2" value="12" />
<select name="map_type"><option>roadmap</option><option>satellite</option></select> <input type="submit" value="显示" /></form>
<form id="form1" runat="server"><asp:Image ID="Image1" runat="server" AlternateText="井位图" /></form>
</body>
</html>
