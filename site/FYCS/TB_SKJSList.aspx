<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.FYCS.TB_SKJSList" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>射孔结算</title></head>
<body>
  <form id="form1" runat="server">
    <p><asp:Label ID="lblPath" runat="server" /></p>
    <p>射孔方式：<asp:TextBox ID="txtName" runat="server" /> <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></p>
    <p><asp:Button ID="btnAdd" runat="server" Text="新增" OnClick="btnAdd_Click" /></p>
    <asp:GridView ID="gvData" runat="server" AutoGenerateColumns="false" OnRowCommand="gvData_RowCommand" OnRowDataBound="GvData_RowDataBound">
      <Columns>
        <asp:BoundField DataField="ID" HeaderText="编号" />
        <asp:TemplateField HeaderText="序号"><ItemTemplate><%# Container.DataItemIndex + 1 %></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="SK_FS" HeaderText="射孔方式" />
        <asp:BoundField DataField="SK_XM" HeaderText="射孔项目" />
        <asp:BoundField DataField="SK_XM_XL" HeaderText="项目小类" />
        <asp:BoundField DataField="SK_XM_MX" HeaderText="项目明细" />
        <asp:BoundField DataField="JSDW" HeaderText="结算单位" />
        <asp:BoundField DataField="JG" HeaderText="价格(元)" />
        <asp:BoundField DataField="BZ" HeaderText="备注" />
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
