<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.SystemManage.ResourceFileManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>资源文件管理</title></head>
<body>
  <form id="form1" runat="server">
    <h3>资源文件管理</h3>
  </form>
</body>
</html>
