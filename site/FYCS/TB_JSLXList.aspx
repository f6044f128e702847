<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.FYCS.TB_JSLXList" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>结算类型</title></head>
<body>
  <form id="form1" runat="server">
    <p><asp:Label ID="lblPath" runat="server" /></p>
    <p><asp:Button ID="btnAdd" runat="server" Text="新增" OnClick="btnAdd_Click" /></p>
    <asp:GridView ID="gvData" runat="server" AutoGenerateColumns="false" OnRowCommand="gvData_RowCommand">
      <Columns>
        <asp:BoundField DataField="ID" HeaderText="编号" />
        <asp:TemplateField HeaderText="序号"><ItemTemplate><%# Container.DataItemIndex + 1 %></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="JSLX" HeaderText="结算类型" />
        <asp:TemplateField HeaderText="操作"><ItemTemplate>
          <asp:Button ID="btnEditRow" runat="server" Text="编辑" CommandName="EditRow" CommandArgument='<%# Eval("ID") %>' />
          <asp:Button ID="btnDeleteRow" runat="server" Text="删除" CommandName="DeleteRow" CommandArgument='<%# Eval("ID") %>' OnClientClick="return confirm('确定删除？');" />
        </ItemTemplate></asp:TemplateField>
      </Columns>
    </asp:GridView>
    <p><asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
  </form>
</body>
</html>
