<%@ Page Language="C#" AutoEventWireup="true" Inherits="BELVIDEX.RENVETRO.Web.Views.SystemManage.RoleSet" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>权限设置</title></head>
<body>
  <form id="form1" runat="server">
    <p><asp:Label ID="lblPath" runat="server" /></p>
    <asp:GridView ID="gvData" runat="server" AutoGenerateColumns="false" OnRowDataBound="GvData_RowDataBound">
      <Columns>
        <asp:BoundField DataField="MNU_ID" HeaderText="编号" />
        <asp:TemplateField HeaderText="序号" />
        <asp:BoundField DataField="MNU_MC" HeaderText="菜单名称" />
        <asp:TemplateField HeaderText="类型" />
        <asp:BoundField DataField="MNU_URL" HeaderText="链接地址" />
        <asp:TemplateField HeaderText="授权"><ItemTemplate><asp:CheckBox ID="ckFlag" runat="server" /></ItemTemplate></asp:TemplateField>
      </Columns>
    </asp:GridView>
    <p><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /> <a href="RoleManage.aspx">返回</a></p>
    <p><asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
  </form>
</body>
</html>
