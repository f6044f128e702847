<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.FYCS.TB_SKJSEdit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>射孔结算</title></head>
<body>
  <form id="form1" runat="server">
    <p><asp:Label ID="lblPath" runat="server" /></p>
    <p>射孔方式(枪型)：<asp:DropDownList ID="ddlst_qx" runat="server" DataTextField="QX" DataValueField="ID" /></p>
    <p>射孔项目(弹型)：<asp:DropDownList ID="ddlst_DX" runat="server" DataTextField="DX" DataValueField="ID" /></p>
    <p>项目小类(施工类型)：<asp:TextBox ID="txtSGLX" runat="server" /></p>
    <p>项目明细(施工方式)：<asp:DropDownList ID="ddlst_sgfs" runat="server" DataTextField="SGFS" DataValueField="ID" /></p>
    <p>结算单位：<asp:TextBox ID="txtJSDW" runat="server" /> <asp:RequiredFieldValidator ID="JSDW_Null_Check" runat="server" ControlToValidate="txtJSDW" ErrorMessage="结算单位不能为空" Text="*" /></p>
    <p>价格(元)：<asp:TextBox ID="txtJG" runat="server" /> <asp:RequiredFieldValidator ID="JG_Null_Check" runat="server" ControlToValidate="txtJG" ErrorMessage="价格(元)不能为空" Text="*" /></p>
    <p>备注：<asp:TextBox ID="txtBZ" runat="server" /></p>
    <p><asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" /><asp:Button ID="btnEdit" runat="server" Text="保存" OnClick="btnEdit_Click" />
      <a href="TB_SKJSList.aspx">返回</a></p>
    <asp:ValidationSummary ID="ValidationSummary" runat="server" />
    <asp:HiddenField ID="hidId" runat="server" />
    <p><asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
  </form>
</body>
</html>
