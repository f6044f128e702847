<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.FYCS.TB_CLLTFEdit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>车辆路途费</title></head>
<body>
  <form id="form1" runat="server">
    <p><asp:Label ID="lblPath" runat="server" /></p>
    <p>车辆类别：<asp:TextBox ID="txtCLLT" runat="server" /> <asp:RequiredFieldValidator ID="CLLT_Null_Check" runat="server" ControlToValidate="txtCLLT" ErrorMessage="车辆类别不能为空" Text="*" /></p>
    <p>车辆路途费(元)：<asp:TextBox ID="txtCLLTF" runat="server" /> <asp:RequiredFieldValidator ID="CLLTF_Null_Check" runat="server" ControlToValidate="txtCLLTF" ErrorMessage="车辆路途费(元)不能为空" Text="*" /></p>
    <p><asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" /><asp:Button ID="btnEdit" runat="server" Text="保存" OnClick="btnEdit_Click" />
      <a href="TB_CLLTFList.aspx">返回</a></p>
    <asp:ValidationSummary ID="ValidationSummary" runat="server" />
    <asp:HiddenField ID="hidId" runat="server" />
    <p><asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
  </form>
</body>
</html>
