<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.FASJ.BookMarkManagement" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>书签管理</title><link id="MyCss" runat="server" rel="stylesheet" /></head>
<body>
  <form id="form1" runat="server">
    <p><a href="bookMarkEdit.html">添加书签</a></p>
    <table id="TABLE1" runat="server"><tr id="GridUser2" runat="server"><td>
      <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowCommand="gv_RowCommand">
        <Columns>
          <asp:BoundField DataField="XH" HeaderText="顺序" />
          <asp:BoundField DataField="NAME" HeaderText="书签名" />
          <asp:BoundField DataField="TEXT" HeaderText="控件标识" />
          <asp:BoundField DataField="FIELD_NAME" HeaderText="数据字段" />
          <asp:BoundField DataField="DEFAULT_VARL" HeaderText="默认值" />
          <asp:BoundField DataField="MULTI_VAL" HeaderText="可选值" />
          <asp:BoundField DataField="FORMULA" HeaderText="公式" />
          <asp:BoundField DataField="XS" HeaderText="显示" />
          <asp:TemplateField><ItemTemplate>
            <a href="bookMarkEdit.html?action=update<%# string.Concat(Array.ConvertAll(new[] { "NAME", "TEXT", "FIELD_NAME", "DEFAULT_VARL", "MULTI_VAL", "FORMULA", "XH", "XS" }, c => "&" + c.ToLower() + "=" + Uri.EscapeDataString(Eval(c).ToString()))) %>">修改</a>
            <asp:LinkButton ID="lnkDel" runat="server" CommandName="delete_" CommandArgument='<%# Eval("ID") %>' OnClientClick="return confirm('确定删除？');">删除</asp:LinkButton>
          </ItemTemplate></asp:TemplateField>
        </Columns>
      </asp:GridView>
    </td></tr></table>
  </form>
</body>
</html>
