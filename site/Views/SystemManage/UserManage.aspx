<%@ Page Language="C#" AutoEventWireup="true" Inherits="BELVIDEX.RENVETRO.Web.Views.SystemManage.UserManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>用户管理</title></head>
<body>
  <form id="form1" runat="server">
    <p><asp:Label ID="lblPath" runat="server" /></p>
    <p>姓名：<asp:TextBox ID="txtName" runat="server" />
      <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
      <asp:Button ID="btnAdd" runat="server" Text="新增" OnClick="btnAdd_Click" />
      <asp:Button ID="btnDel" runat="server" Text="删除" OnClick="btnDel_Click" OnClientClick="return confirm('确定删除选中的用户？')" />
      <asp:Button ID="btnCZPWD" runat="server" Text="重置密码" OnClick="btnCZPWD_Click" /></p>
    <asp:GridView ID="gvData" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
      OnRowDataBound="GvData_RowDataBound" OnPageIndexChanging="gvData_PageIndexChanging">
      <Columns>
        <asp:BoundField DataField="USE_ID" HeaderText="编号" />
        <asp:BoundField DataField="BUM_ID" HeaderText="部门编号" />
        <asp:BoundField DataField="JSE_ID" HeaderText="角色编号" />
        <asp:TemplateField HeaderText="序号" />
        <asp:BoundField DataField="USE_CODE" HeaderText="用户代码" />
        <asp:BoundField DataField="USE_NAME" HeaderText="姓名" />
        <asp:BoundField DataField="USE_BH" HeaderText="工号" />
        <asp:BoundField DataField="BUM_MC" HeaderText="部门" />
        <asp:BoundField DataField="JSE_NAME" HeaderText="角色" />
        <asp:BoundField DataField="USE_PHONE" HeaderText="电话" />
        <asp:BoundField DataField="USE_EMAIL" HeaderText="电子邮件" />
        <asp:BoundField DataField="USE_IPADRESS" HeaderText="IP地址" />
        <asp:BoundField DataField="USE_MACDRESS" HeaderText="MAC地址" />
        <asp:BoundField DataField="USE_LASTTIME" HeaderText="最后登录" />
        <asp:BoundField DataField="USE_ZT" HeaderText="状态" />
        <asp:BoundField DataField="USE_BZ" HeaderText="备注" />
        <asp:TemplateField HeaderText="编辑"><ItemTemplate><asp:LinkButton ID="lnkbtnEdit" runat="server" Text="编辑" CommandArgument='<%# Eval("USE_ID") %>' OnClick="lnkbtnEdit_Click" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="ckFlag" runat="server" /></ItemTemplate></asp:TemplateField>
      </Columns>
    </asp:GridView>
    <p><asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
  </form>
</body>
</html>
