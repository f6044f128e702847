<%@ Page Language="C#" AutoEventWireup="true" Inherits="BELVIDEX.RENVETRO.Web.Views.SystemManage.Dept" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>部门信息</title></head>
<body>
  <form id="form1" runat="server">
    <p><asp:Label ID="lblPath" runat="server" /></p>
    <p>部门名称：<asp:TextBox ID="txtBUM_MC" runat="server" /></p>
    <p>部门代码：<asp:TextBox ID="txtBUM_BH" runat="server" /></p>
    <p>负责人：<asp:TextBox ID="txtBUM_FZR" runat="server" /></p>
    <p>电话：<asp:TextBox ID="txtBUM_DH" runat="server" /></p>
    <p><asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
      <asp:Button ID="btnEdit" runat="server" Text="保存" OnClick="btnEdit_Click" />
      <a href="DeptManage.aspx">返回</a></p>
    <p><asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
  </form>
</body>
</html>
