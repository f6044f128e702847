<%@ Page Language="C#" AutoEventWireup="true" Inherits="BELVIDEX.RENVETRO.Web.Views.SystemManage.Role" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>角色信息</title></head>
<body>
  <form id="form1" runat="server">
    <p><asp:Label ID="lblPath" runat="server" /></p>
    <p>角色名称：<asp:TextBox ID="txtJSE_NAME" runat="server" /></p>
    <p>角色描述：<asp:TextBox ID="txtJSE_MS" runat="server" /></p>
    <p><asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
      <asp:Button ID="btnEdit" runat="server" Text="保存" OnClick="btnEdit_Click" />
      <a href="RoleManage.aspx">返回</a></p>
    <p><asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
  </form>
</body>
</html>
