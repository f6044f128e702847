<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.FAXZ.WordBrowse" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>方案文档</title></head>
<body>
  <form id="form1" runat="server">
    <% string doc = Request.QueryString["path"] ?? Request.QueryString["name"];
       if (Request.QueryString["path"] == null && doc != null && System.IO.File.Exists(Server.MapPath("~/tempDoc/" + doc))) doc = "tempDoc/" + doc; %>
    <p><% if (doc != null) { %><a href="<%= ResolveUrl("~/" + doc) %>">下载方案文档</a><% } %>
      <asp:Button ID="btnSubmit" runat="server" Text="提交方案" OnClick="btnSubmit_Click" />
      <asp:HiddenField ID="hidFJ" runat="server" /> <span id="fj"></span></p>
  </form>
  <% var query = HttpUtility.ParseQueryString(Request.QueryString.ToString()); query.Remove("op"); %>
  <form method="post" enctype="multipart/form-data" action="WordBrowse.aspx?op=saveWordDoc&amp;<%= Server.HtmlEncode(query.ToString()) %>">
    <p>修改后的文档：<input type="file" name="editfile" /> <input type="submit" value="保存到数据库" /></p>
  </form>
  <p>温度(℃)：<input id="wd" size="5" /> <button onclick="pm('GetBfl', { wd: document.getElementById('wd').value }).then(function (d) { document.getElementById('bfl').textContent = d + '%'; })">剪切强度保持率</button> <span id="bfl"></span></p>
<script>
function pm(m, args) {
  return fetch('WordBrowse.aspx/' + m, { method: 'POST', credentials: 'same-origin', headers: { 'Content-Type': 'application/json; charset=utf-8' },
    body: JSON.stringify(args) }).then(function (r) { return r.json(); }).then(function (j) { return j.d; });
}
var t = new URLSearchParams(location.search).get('tempalteid');
if (t) pm('GetFJ', { tmp_id: t }).then(function (d) { document.getElementById('hidFJ').value = d; document.getElementById('fj').textContent = d; });
</script>
</body>
</html>
