<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.FYCS.TB_DDJEdit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>弹单价</title></head>
<body>
  <form id="form1" runat="server">
    <p><asp:Label ID="lblPath" runat="server" /></p>
    <p>弹型：<asp:TextBox ID="txtDX" runat="server" /> <asp:RequiredFieldValidator ID="DX_Null_Check" runat="server" ControlToValidate="txtDX" ErrorMessage="弹型不能为空" Text="*" /></p>
    <p>弹单价(元/发)：<asp:TextBox ID="txtDDJ" runat="server" /></p>
    <p><asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" /><asp:Button ID="btnEdit" runat="server" Text="保存" OnClick="btnEdit_Click" />
      <a href="TB_DDJList.aspx">返回</a></p>
    <asp:ValidationSummary ID="ValidationSummary" runat="server" />
    <asp:HiddenField ID="hidId" runat="server" />
    <p><asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
  </form>
</body>
</html>
