<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.FYCS.TB_DJSKCBDReport" %>
<%@ Register Assembly="FarPoint.Web.Spread" Namespace="FarPoint.Web.Spread" TagPrefix="FarPoint" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>单井射孔成本报表</title></head>
<body>
  <form id="form1" runat="server">
    <p><asp:Label ID="lblPath" runat="server" /></p>
    <p>日期：<asp:TextBox ID="txtSHRQ" runat="server" />
      <asp:Button ID="btnTJ" runat="server" Text="查询" OnClick="btnTJ_Click" />
      <asp:Button ID="btnDY" runat="server" Text="打印" OnClick="btnDY_Click" OnClientClick="window.print();" />
      <asp:Button ID="btnDCEXCEL" runat="server" Text="导出Excel" OnClick="btnDCEXCEL_Click" />
      <asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
    <FarPoint:FpSpread ID="fpSpread1" runat="server" />
  </form>
</body>
</html>
