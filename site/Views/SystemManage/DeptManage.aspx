<%@ Page Language="C#" AutoEventWireup="true" Inherits="BELVIDEX.RENVETRO.Web.Views.SystemManage.DeptManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>部门管理</title></head>
<body>
  <form id="form1" runat="server">
    <p><asp:Label ID="lblPath" runat="server" /></p>
    <p>部门名称：<asp:TextBox ID="txtName" runat="server" />
      <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
      <asp:Button ID="btnAdd" runat="server" Text="新增" OnClick="btnAdd_Click" />
      <asp:Button ID="btnDel" runat="server" Text="删除" OnClick="btnDel_Click" OnClientClick="return confirm('确定删除选中的部门？')" /></p>
    <asp:GridView ID="gvData" runat="server" AutoGenerateColumns="false" OnRowDataBound="GvData_RowDataBound">
      <Columns>
        <asp:BoundField DataField="BUM_ID" HeaderText="编号" />
        <asp:BoundField DataField="BUM_FID" HeaderText="上级编号" />
        <asp:BoundField DataField="BUM_MC" HeaderText="部门名称" />
        <asp:BoundField DataField="BUM_BH" HeaderText="部门代码" />
        <asp:BoundField DataField="BUM_FZR" HeaderText="负责人" />
        <asp:BoundField DataField="BUM_ZT" HeaderText="状态" />
        <asp:BoundField DataField="BUM_DH" HeaderText="电话" />
        <asp:BoundField DataField="BUM_RS" HeaderText="人数" />
        <asp:TemplateField HeaderText="编辑"><ItemTemplate><asp:LinkButton ID="lnkbtnEdit" runat="server" Text="编辑" CommandArgument='<%# Eval("BUM_ID") %>' OnClick="lnkbtnEdit_Click" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="ckFlag" runat="server" /></ItemTemplate></asp:TemplateField>
      </Columns>
    </asp:GridView>
    <p><asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
  </form>
</body>
</html>
