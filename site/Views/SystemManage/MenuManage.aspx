<%@ Page Language="C#" AutoEventWireup="true" Inherits="BELVIDEX.RENVETRO.Web.Views.SystemManage.MenuManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>菜单管理</title></head>
<body>
  <form id="form1" runat="server">
    <p><asp:Label ID="lblPath" runat="server" /> <asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
    <div style="float:left;width:260px"><asp:TreeView ID="tvMenu" runat="server" OnSelectedNodeChanged="TreeView1_SelectedNodeChanged" /></div>
    <div style="margin-left:270px">
      <p>菜单名称：<asp:TextBox ID="txtMEN_MC" runat="server" /></p>
      <p>链接地址：<asp:TextBox ID="txtMEN_URL" runat="server" Width="320" /></p>
      <p>描述：<asp:TextBox ID="txtMEN_MS" runat="server" /></p>
      <p>备注：<asp:TextBox ID="txtMEN_BZ" runat="server" /></p>
      <asp:RadioButtonList ID="rbtnlMNU_ZT" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1" Text="启用" Selected="True" /><asp:ListItem Value="0" Text="停用" />
      </asp:RadioButtonList>
      <p><asp:Button ID="btnAddMenu" runat="server" Text="增加同级菜单" OnClick="btnAddMenu_Click" />
        <asp:Button ID="btnAddZMenu" runat="server" Text="增加子菜单" OnClick="btnAddZMenu_Click" />
        <asp:Button ID="btnEdit" runat="server" Text="修改" OnClick="btnEdit_Click" />
        <asp:Button ID="btnDel" runat="server" Text="删除" OnClick="btnDel_Click" OnClientClick="return confirm('确定删除该菜单？')" /></p>
      <p><asp:Label ID="lblMsg0" runat="server" ForeColor="Red" /></p>
      <input type="hidden" id="Hidden1" runat="server" /><input type="hidden" id="Hidden2" runat="server" /><input type="hidden" id="Hidden3" runat="server" />
    </div>
  </form>
</body>
</html>
