<%@ Page Language="C#" AutoEventWireup="true" Inherits="Maticsoft.Web.Admin.Main" %>
<%@ Register TagPrefix="uc" TagName="CopyRight1" Src="~/Controls/CopyRight1.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <meta charset="utf-8" /><title>射孔方案设计系统</title>
  <style>
    body { margin: 0; font: 14px sans-serif; }
    #head { padding: 6px 12px; background: #2d5f8b; color: #fff; }
    #head a { color: #fff; margin-left: 12px; }
    #menu { position: absolute; top: 34px; bottom: 24px; left: 0; width: 220px; overflow: auto; border-right: 1px solid #ccc; }
    #menu ul { list-style: none; margin: 0; padding-left: 14px; }
    #menu span { cursor: pointer; line-height: 22px; }
    #content { position: absolute; top: 34px; bottom: 24px; left: 221px; right: 0; }
    #content iframe { width: 100%; height: 100%; border: 0; }
    #foot { position: absolute; bottom: 0; height: 24px; width: 100%; text-align: center; }
  </style>
</head>
<body>
  <form id="Form1" runat="server">
    <div id="head">射孔方案设计系统 <a href="Relogin.aspx">重新登录</a> <a href="Logout.aspx">退出</a></div>
    <div id="menu"><ul id="tree"></ul></div>
    <div id="content"><iframe id="main" name="main"></iframe></div>
    <div id="foot"><uc:CopyRight1 ID="CopyRight1" runat="server" /></div>
  </form>
  <script>
    // Loads one level of the role's menu from RoleMenuHandler and opens a menu's url in the frame.
    function load(ul, id) {
      fetch('../Handlers/RoleMenuHandler.aspx?op=getusermenu&id=' + id, { credentials: 'same-origin' })
        .then(function (r) { return r.json(); })
        .then(function (items) {
          items.forEach(function (it) {
            var li = document.createElement('li'), span = document.createElement('span');
            span.textContent = it.text;
            span.onclick = function () {
              if (it.attributes.url) document.getElementById('main').src = '../' + it.attributes.url;
              if (!li.loaded) { li.loaded = true; var sub = document.createElement('ul'); li.appendChild(sub); load(sub, it.id); }
            };
            li.appendChild(span); ul.appendChild(li);
          });
        });
    }
    load(document.getElementById('tree'), 0);
  </script>
</body>
</html>
