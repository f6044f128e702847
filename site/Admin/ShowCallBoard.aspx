<%@ Page Language="C#" AutoEventWireup="true" Inherits="Maticsoft.Web.Admin.ShowCallBoard" %>
<%@ Register TagPrefix="uc" TagName="CopyRight1" Src="~/Controls/CopyRight1.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>系统公告</title></head>
<body>
  <form id="Form2" runat="server">
    <h3><asp:Label ID="lblTitle" runat="server" /></h3>
    <p><asp:Label ID="lblCreateDate" runat="server" /></p>
    <div><asp:Label ID="lblContent" runat="server" /></div>
    <uc:CopyRight1 ID="Copyright2" runat="server" />
  </form>
</body>
</html>
