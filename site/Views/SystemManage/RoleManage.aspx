<%@ Page Language="C#" AutoEventWireup="true" Inherits="BELVIDEX.RENVETRO.Web.Views.SystemManage.RoleManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>角色管理</title></head>
<body>
  <form id="form1" runat="server">
    <p><asp:Label ID="lblPath" runat="server" /></p>
    <p>角色名称：<asp:TextBox ID="txtName" runat="server" />
      <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
      <asp:Button ID="btnAdd" runat="server" Text="新增" OnClick="btnAdd_Click" />
      <asp:Button ID="btnDel" runat="server" Text="删除" OnClick="btnDel_Click" OnClientClick="return confirm('确定删除选中的角色？')" /></p>
    <asp:GridView ID="gvData" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
      OnRowDataBound="GvData_RowDataBound" OnPageIndexChanging="gvData_PageIndexChanging">
      <Columns>
        <asp:BoundField DataField="JSE_ID" HeaderText="编号" />
        <asp:TemplateField HeaderText="序号" />
        <asp:BoundField DataField="JSE_NAME" HeaderText="角色名称" />
        <asp:BoundField DataField="JSE_RS" HeaderText="用户数" />
        <asp:BoundField DataField="JSE_DESCRIPTION" HeaderText="角色描述" />
        <asp:TemplateField HeaderText="操作"><ItemTemplate>
          <asp:LinkButton ID="lnkbtnEdit" runat="server" Text="编辑" CommandArgument='<%# Eval("JSE_ID") %>' OnClick="lnkbtnEdit_Click" />
          <asp:LinkButton ID="lnkbtnQXSZ" runat="server" Text="权限设置" CommandArgument='<%# Eval("JSE_ID") %>' OnClick="lnkbtnQXSZ_Click" />
        </ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="ckFlag" runat="server" /></ItemTemplate></asp:TemplateField>
      </Columns>
    </asp:GridView>
    <p><asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
  </form>
</body>
</html>
