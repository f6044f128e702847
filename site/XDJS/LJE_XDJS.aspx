<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.XDJS.LJE_XDJS" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>LJE计算</title></head>
<body>
  <form id="form1" runat="server">
    <h3>LJE计算</h3>
    <p>起爆装置型号：<asp:DropDownList ID="ddlst_QBZZXH" runat="server" /></p>
    <p>井号：<asp:TextBox ID="txt_JH" runat="server" /></p>
    <p>套管内液体密度(g/cm^3)：<asp:TextBox ID="txt_TGNYTMD" runat="server" /></p>
    <p>起爆装置垂深(米)：<asp:TextBox ID="txt_QBZZCZS" runat="server" /></p>
    <p>安全压力(MPa)：<asp:TextBox ID="txt_AQYL" runat="server" /></p>
    <p>油管内液体深度(米)：<asp:TextBox ID="txt_YGNYTSD" runat="server" /></p>
    <p>测试阀垂深(米)：<asp:TextBox ID="txt_CSFCS" runat="server" /></p>
    <p>油管内液体密度(g/cm^3)：<asp:TextBox ID="txt_YGNYTMD" runat="server" /></p>
    <p>单销剪切值(MPa)：<asp:TextBox ID="txt_DXJQZ" runat="server" /></p>
    <p>温度(°C)：<asp:TextBox ID="txt_WD" runat="server" /></p>
    <p>修正百分比(%)：<asp:TextBox ID="txt_XZBFB" runat="server" /></p>
    <p>剪切销数量：<asp:Label ID="lbl_JQXSL" runat="server" /> 最大加压：<asp:Label ID="lbl_ZDJY" runat="server" /> 最小加压：<asp:Label ID="lbl_ZXJY" runat="server" /></p>
    <p><asp:Button ID="btn_JiSuan" runat="server" Text="计算" /> <asp:Button ID="btn_ShuChu" runat="server" Text="输出" /></p>
  </form>
</body>
</html>
