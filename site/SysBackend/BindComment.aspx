<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.SysBackend.BindComment" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>注释绑定</title></head>
<body>
  <form id="form1" runat="server">
    <h3>注释绑定</h3>
  </form>
</body>
</html>
