<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.FASJ.WellSchemeManage" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>方案管理</title><link id="MyCss" runat="server" rel="stylesheet" /></head>
<body>
<form id="form1" runat="server">
<p><asp:Label ID="lblPath" runat="server" Text="方案设计 &gt;&gt; 方案管理" /></p>
<p>井号 <asp:TextBox ID="txtJH" runat="server" Columns="10" />
  设计人 <asp:TextBox ID="txtSJR" runat="server" Columns="10" />
  设计日期 <asp:TextBox ID="txtDateStart" runat="server" Columns="10" /> 至 <asp:TextBox ID="txtDateEnd" runat="server" Columns="10" />
  <asp:Button ID="btnQuery" runat="server" Text="查询" OnClick="btnQuery_Click" /></p>
<asp:GridView ID="gv_wellSchemeDesignList" runat="server" AutoGenerateColumns="false" EmptyDataText="没有方案">
  <Columns>
    <asp:BoundField DataField="JH" HeaderText="井号" />
    <asp:BoundField DataField="CB" HeaderText="采油厂" />
    <asp:BoundField DataField="SGLX" HeaderText="施工类型" />
    <asp:BoundField DataField="SKQX" HeaderText="射孔枪型" />
    <asp:BoundField DataField="SJR" HeaderText="设计人" />
    <asp:BoundField DataField="SJRQ" HeaderText="设计日期" DataFormatString="{0:yyyy-MM-dd}" />
    <asp:BoundField DataField="TMP_MC" HeaderText="方案标准" />
    <asp:BoundField DataField="SHENHE" HeaderText="审核状态" />
    <asp:TemplateField HeaderText="操作"><ItemTemplate>
      <asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click" OnClientClick="return confirm('删除该井此标准的方案？');" />
    </ItemTemplate></asp:TemplateField>
  </Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="aspNetPagerSearch" runat="server" PageSize="10" OnPageChanging="aspNetPagerSearch_PageChanging" />
</form>
</body>
</html>
