<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.FAXZ.ExcelBrowse" %>
<%@ Register Assembly="FarPoint.Web.Spread" Namespace="FarPoint.Web.Spread" TagPrefix="FarPoint" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>Excel方案浏览</title></head>
<body>
  <form id="form1" runat="server">
    <p>目录：<asp:ListBox ID="ListBox1" runat="server" Rows="1" AutoPostBack="true" OnSelectedIndexChanged="ListBox1_SelectedIndexChanged" />
      <asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmitClicked" />
      <asp:Button ID="Button1" runat="server" Text="记录位置" OnClick="Button1_Click" /></p>
    <FarPoint:FpSpread ID="FpSpread2" runat="server" OnCellClick="FpSpread2_CellClick" />
  </form>
</body>
</html>
