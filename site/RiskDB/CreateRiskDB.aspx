<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.RiskDB.CreateRiskDB" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>风险库建立</title></head>
<body>
<form id="form1" runat="server"><asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true" /></form>
<p>表名 <input id="t" value="TB_EXCEPTION_INFO" /> <button onclick="load()">查看风险树</button></p>
<table border="1" id="tree"></table>
<p>风险区间：编号 <input id="id" size="4" />（空为新建） 字段 <select id="c"></select> 描述 <input id="d" />
起始值 <input id="s" size="6" /> 终止值 <input id="e" size="6" /> 等级 <select id="l"><option>1</option><option>2</option><option>3</option></select>
<button onclick="save()">保存</button> <span id="msg"></span></p>
<script>
function $(i) { return document.getElementById(i); }
function pm(m, args) {
  return fetch('CreateRiskDB.aspx/' + m, { method: 'POST', credentials: 'same-origin', headers: { 'Content-Type': 'application/json; charset=utf-8' },
    body: JSON.stringify(args || {}) }).then(function (r) { return r.json(); }).then(function (j) { return j.d; });
}
function load() {
  fetch('Handler.ashx?name=' + encodeURIComponent($('t').value), { credentials: 'same-origin' }).then(function (r) { return r.json(); }).then(function (j) {
    var h = '<tr><th>字段/风险</th><th>类型</th><th>精度</th><th>起始值</th><th>终止值</th><th>等级</th></tr>', o = '';
    j.rows.filter(function (r) { return !r._parentId; }).forEach(function (col) {
      h += '<tr><td>' + col.Name + '</td><td>' + col.Type + '</td><td>' + col.Precision + '</td><td></td><td></td><td></td></tr>';
      o += '<option>' + col.Name + '</option>';
      j.rows.filter(function (r) { return r._parentId == col.id; }).forEach(function (r) {
        h += '<tr><td>&nbsp;&nbsp;' + r.Name + '</td><td></td><td></td><td>' + r.Start + '</td><td>' + r.End + '</td><td>' + r.Level + '</td></tr>';
      });
    });
    var keep = $('c').value; $('tree').innerHTML = h; $('c').innerHTML = o; if (keep) $('c').value = keep;
  });
}
async function save() {
  if (!$('id').value) $('id').value = await pm('genId');
  var node = { id: +$('id').value, Describe: $('d').value, Start: $('s').value, End: $('e').value, Level: $('l').value };
  $('msg').textContent = await pm('updateNode', { nodeData: JSON.stringify(node), pCname: $('c').value, Tname: $('t').value }) + '（编号 ' + $('id').value + '）';
  load();
}
load();
</script>
</body>
</html>
