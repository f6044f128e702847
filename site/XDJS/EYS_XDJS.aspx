<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.XDJS.EYS_XDJS" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>压力起爆装置作业参数计算</title></head>
<body>
  <form id="form1" runat="server">
    <h3>压力起爆装置作业参数计算</h3>
    <p>井号：<asp:TextBox ID="txt_JH" runat="server" /></p>
    <p>完井液密度(g/cm^3)：<asp:TextBox ID="txt_WJYMD" runat="server" /></p>
    <p>起爆装置垂直深度(米)：<asp:TextBox ID="txt_JS" runat="server" /></p>
    <p>安全压力(MPa)：<asp:TextBox ID="txt_AQYL" runat="server" /></p>
    <p>温度(°C)：<asp:TextBox ID="txt_WD" runat="server" /></p>
    <p><asp:Button ID="btn" runat="server" Text="计算" OnClick="btn_Click" /> <asp:Button ID="btn_Word" runat="server" Text="导出Word" Visible="false" OnClick="btn_Word_Click" /></p>
    <p><asp:Label ID="lbl_err" runat="server" ForeColor="Red" /></p>
    <div id="div_Content" runat="server"></div>
  </form>
</body>
</html>
