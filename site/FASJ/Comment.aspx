<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.FASJ.Comment" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>表注释维护</title><link id="MyCss" runat="server" rel="stylesheet" /></head>
<body>
  <form id="form1" runat="server">
    <table id="TABLE1" runat="server">
      <tr><td>表名：<asp:DropDownList ID="ddlTname" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTname_SelectedIndexChanged" />
        表注释：<asp:TextBox ID="txtComment" runat="server" />
        <asp:Button ID="btnMdyCom" runat="server" Text="修改表注释" OnClick="btnMdyCom_Click" />
        <asp:Label ID="labMessage" runat="server" ForeColor="Red" /></td></tr>
      <tr id="GridUser2" runat="server"><td>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" OnRowDataBound="GridView1_RowDataBound">
          <PagerSettings Visible="false" />
          <Columns>
            <asp:BoundField DataField="COLUMN_NAME" HeaderText="列名" />
            <asp:TemplateField HeaderText="列注释"><ItemTemplate><asp:TextBox ID="txtComment" runat="server" Text='<%# Eval("COMMENTS") %>' /></ItemTemplate></asp:TemplateField>
          </Columns>
        </asp:GridView></td></tr>
      <tr><td><asp:Label ID="lblCurrentIndex" runat="server" /> <asp:Label ID="lblPageCount" runat="server" />
        <asp:LinkButton ID="btnFirst" runat="server" CommandArgument="0" OnClick="PagerButtonClick" />
        <asp:LinkButton ID="btnPrev" runat="server" CommandArgument="prev" OnClick="PagerButtonClick" />
        <asp:LinkButton ID="btnNext" runat="server" CommandArgument="next" OnClick="PagerButtonClick" />
        <asp:LinkButton ID="btnLast" runat="server" CommandArgument="last" OnClick="PagerButtonClick" />
        <asp:Button ID="btnSave" runat="server" Text="保存列注释" OnClick="btnSave_Click" /></td></tr>
    </table>
  </form>
</body>
</html>
