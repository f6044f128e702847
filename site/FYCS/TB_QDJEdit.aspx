<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.FYCS.TB_QDJEdit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>枪单价</title></head>
<body>
  <form id="form1" runat="server">
    <p><asp:Label ID="lblPath" runat="server" /></p>
    <p>弹型：<asp:DropDownList ID="ddlst_DX" runat="server" DataTextField="DX" DataValueField="DX" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddlst_DX" ErrorMessage="弹型不能为空" Text="*" /></p>
    <p>枪型：<asp:TextBox ID="txtQX" runat="server" /> <asp:RequiredFieldValidator ID="QX_Null_Check" runat="server" ControlToValidate="txtQX" ErrorMessage="枪型不能为空" Text="*" /></p>
    <p>装药量枪型：<asp:TextBox ID="txtZYLQX" runat="server" /> <asp:RequiredFieldValidator ID="ZYLQX_Null_Check" runat="server" ControlToValidate="txtZYLQX" ErrorMessage="装药量枪型不能为空" Text="*" /></p>
    <p>枪单价(元/米)：<asp:TextBox ID="txtQDJ" runat="server" /> <asp:RequiredFieldValidator ID="QDJ_Null_Check" runat="server" ControlToValidate="txtQDJ" ErrorMessage="枪单价(元/米)不能为空" Text="*" /></p>
    <p>弹单价(元/发)：<asp:TextBox ID="txt_DDJ" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txt_DDJ" ErrorMessage="弹单价(元/发)不能为空" Text="*" /></p>
    <p><asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" /><asp:Button ID="btnEdit" runat="server" Text="保存" OnClick="btnEdit_Click" />
      <a href="TB_QDJList.aspx">返回</a></p>
    <asp:ValidationSummary ID="ValidationSummary" runat="server" />
    <asp:HiddenField ID="hidId" runat="server" />
    <p><asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
  </form>
</body>
</html>
