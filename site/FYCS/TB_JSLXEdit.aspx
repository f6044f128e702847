<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.FYCS.TB_JSLXEdit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>结算类型</title></head>
<body>
  <form id="form1" runat="server">
    <p><asp:Label ID="lblPath" runat="server" /></p>
    <p>结算类型：<asp:TextBox ID="txtJSLX" runat="server" /> <asp:RequiredFieldValidator ID="JSLX_Null_Check" runat="server" ControlToValidate="txtJSLX" ErrorMessage="结算类型不能为空" Text="*" /></p>
    <p><asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" /><asp:Button ID="btnEdit" runat="server" Text="保存" OnClick="btnEdit_Click" />
      <a href="TB_JSLXList.aspx">返回</a></p>
    <asp:ValidationSummary ID="ValidationSummary" runat="server" />
    <asp:HiddenField ID="hidId" runat="server" />
    <p><asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
  </form>
</body>
</html>
