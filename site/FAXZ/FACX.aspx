<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.FAXZ.FACX" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>方案书签值</title><link id="MyCss" runat="server" rel="stylesheet" /></head>
<body>
  <form id="form1" runat="server">
    <p>井号：<%= Server.HtmlEncode(Request["jh"]) %> 方案：<%= Server.HtmlEncode(Request["fa"]) %>
      <asp:Image ID="Image1" runat="server" Visible="false" /></p>
    <table id="TABLE1" runat="server"><tr id="GridUser2" runat="server"><td>
      <asp:GridView ID="gv" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
          OnRowDataBound="gv_RowDataBound" OnPageIndexChanging="gv_PageIndexChanging">
        <PagerSettings Visible="false" />
        <Columns>
          <asp:BoundField DataField="NAME" HeaderText="书签" />
          <asp:TemplateField HeaderText="值"><ItemTemplate><asp:TextBox ID="txtValue" runat="server" Text='<%# Eval("VALUE") %>' /></ItemTemplate></asp:TemplateField>
        </Columns>
      </asp:GridView>
    </td></tr></table>
    <p><asp:Label ID="lblCurrentIndex" runat="server" /> <asp:Label ID="lblPageCount" runat="server" />
      <asp:LinkButton ID="btnFirst" runat="server" CommandArgument="0" OnClick="PagerButtonClick" />
      <asp:LinkButton ID="btnPrev" runat="server" CommandArgument="prev" OnClick="PagerButtonClick" />
      <asp:LinkButton ID="btnNext" runat="server" CommandArgument="next" OnClick="PagerButtonClick" />
      <asp:LinkButton ID="btnLast" runat="server" CommandArgument="last" OnClick="PagerButtonClick" /></p>
    <p><asp:Button ID="btnGenDoc" runat="server" Text="生成文档" OnClick="btnGenDoc_Click" />
      <asp:Button ID="btnBrowse" runat="server" Text="浏览" OnClick="btnBrowse_Click" />
      <asp:Button ID="btnBack" runat="server" Text="回读" OnClick="btnBack_Click" />
      <a href="FAXZ.aspx">返回</a></p>
  </form>
</body>
</html>
