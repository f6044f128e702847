<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.FAXZ.FAXZ" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>方案下载</title><link id="MyCss" runat="server" rel="stylesheet" /></head>
<body>
  <form id="form1" runat="server">
    <p>井号：<asp:TextBox ID="TextBoxTABLE_CODE_S" runat="server" /> <asp:Button ID="ButtonSeach" runat="server" Text="查询" OnClick="ButtonSeach_Click" /></p>
    <table id="TABLE2" runat="server"><tr id="GridUser1" runat="server"><td>
      <asp:GridView ID="GridViewTable" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
          OnPageIndexChanging="GridViewTable_PageIndexChanging" OnRowDataBound="GridViewTable_RowDataBound">
        <PagerSettings Visible="false" />
        <Columns>
          <asp:BoundField DataField="jh" HeaderText="井号" />
          <asp:BoundField DataField="xh" HeaderText="序号" />
          <asp:BoundField DataField="qyrq" HeaderText="启用日期" DataFormatString="{0:yyyy-MM-dd}" />
          <asp:TemplateField HeaderText="方案">
            <ItemTemplate><asp:DropDownList ID="faName" runat="server" OnSelectedIndexChanged="ddlFaName_SelectedIndexChanged" />
              <asp:LinkButton ID="lb" runat="server" Text="查看" OnClick="lb_Click" /></ItemTemplate>
          </asp:TemplateField>
        </Columns>
      </asp:GridView>
    </td></tr></table>
    <p><asp:Label ID="lblCurrentIndex" runat="server" /> <asp:Label ID="lblPageCount" runat="server" />
      <asp:LinkButton ID="btnFirst" runat="server" CommandArgument="0" OnClick="PagerButtonClick" />
      <asp:LinkButton ID="btnPrev" runat="server" CommandArgument="prev" OnClick="PagerButtonClick" />
      <asp:LinkButton ID="btnNext" runat="server" CommandArgument="next" OnClick="PagerButtonClick" />
      <asp:LinkButton ID="btnLast" runat="server" CommandArgument="last" OnClick="PagerButtonClick" /></p>
  </form>
</body>
</html>
