<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.FAXZ.SaveDocToServer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>文档保存</title></head>
<body>
  <form id="form1" runat="server">
    <p><asp:Button ID="serverButton" runat="server" Text="保存到服务器" OnClick="serverButton_Click" />
      <a href="javascript:<%= MyClientScript %>">由脚本保存</a></p>
  </form>
</body>
</html>
