<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.FYCS.TB_SGFSEdit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>施工方式</title></head>
<body>
  <form id="form1" runat="server">
    <p><asp:Label ID="lblPath" runat="server" /></p>
    <p>施工方式：<asp:TextBox ID="txtSGFS" runat="server" /> <asp:RequiredFieldValidator ID="SGFS_Null_Check" runat="server" ControlToValidate="txtSGFS" ErrorMessage="施工方式不能为空" Text="*" /></p>
    <p><asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" /><asp:Button ID="btnEdit" runat="server" Text="保存" OnClick="btnEdit_Click" />
      <a href="TB_SGFSList.aspx">返回</a></p>
    <asp:ValidationSummary ID="ValidationSummary" runat="server" />
    <asp:HiddenField ID="hidId" runat="server" />
    <p><asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
  </form>
</body>
</html>
