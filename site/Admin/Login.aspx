<%@ Page Language="C#" AutoEventWireup="true" Inherits="Best.Framework.Web.Login" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>用户登录</title></head>
<body>
  <form id="form1" runat="server">
    <h2>射孔方案设计系统</h2>
    <p>用户名：<asp:TextBox ID="txtUserCode" runat="server" /></p>
    <p>密&nbsp;&nbsp;码：<asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
    <p><asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" /></p>
    <p><asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
  </form>
</body>
</html>
