<%@ Page Language="C#" AutoEventWireup="true" Inherits="BELVIDEX.RENVETRO.Web.Views.SystemManage.EditPwd" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改密码</title></head>
<body>
  <form id="form1" runat="server">
    <p><asp:Label ID="lblPath" runat="server" /></p>
    <p>用户：<asp:Label ID="lbUserName" runat="server" /></p>
    <p>原密码：<asp:TextBox ID="txtUSE_PASSWORD" runat="server" TextMode="Password" /></p>
    <p>新密码：<asp:TextBox ID="txtNEWPWD" runat="server" TextMode="Password" /></p>
    <p>确认新密码：<asp:TextBox ID="txtNEWPWD2" runat="server" TextMode="Password" /></p>
    <asp:HiddenField ID="hidId" runat="server" />
    <p><asp:Button ID="btnEdit" runat="server" Text="保存" OnClick="btnEdit_Click" /></p>
    <p><asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
  </form>
</body>
</html>
