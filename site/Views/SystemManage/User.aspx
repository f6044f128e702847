<%@ Page Language="C#" AutoEventWireup="true" Inherits="BELVIDEX.RENVETRO.Web.Views.SystemManage.User" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>用户信息</title></head>
<body>
  <form id="form1" runat="server">
    <p><asp:Label ID="lblPath" runat="server" /></p>
    <p>用户代码：<asp:TextBox ID="txtUSE_CODE" runat="server" /> 姓名：<asp:TextBox ID="txtUSE_NAME" runat="server" /></p>
    <p>工号：<asp:TextBox ID="txtUSE_BH" runat="server" /> 电子邮件：<asp:TextBox ID="txtUSE_EMAIL" runat="server" /></p>
    <p>电话：<asp:TextBox ID="txtUSE_PHONE" runat="server" /> 状态：<asp:DropDownList ID="ddlUSE_ZT" runat="server" /></p>
    <p>部门：<asp:DropDownList ID="ddlBUM_MC" runat="server" /> 角色：<asp:DropDownList ID="ddlJSE_NAME" runat="server" /></p>
    <p>IP地址：<asp:TextBox ID="txtUSE_IPADRESS" runat="server" /> MAC地址：<asp:TextBox ID="txtUSE_MACDRESS" runat="server" /></p>
    <p>最后登录：<asp:TextBox ID="txtUSE_LASTTIME" runat="server" ReadOnly="true" /> 备注：<asp:TextBox ID="txtUSE_BZ" runat="server" /></p>
    <asp:HiddenField ID="hidId" runat="server" />
    <p><asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
      <asp:Button ID="btnEdit" runat="server" Text="保存" OnClick="btnEdit_Click" />
      <asp:Button ID="btnCZMM" runat="server" Text="重置密码" OnClick="btnCZMM_Click" />
      <a href="UserManage.aspx">返回</a></p>
    <p><asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
  </form>
</body>
</html>
