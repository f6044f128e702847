<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.RiskDB.RiskBlockMap" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>风险区块图</title></head>
<body>
<h3>风险区块</h3>
<table border="1" id="blocks"></table>
<p>新区块（多边形），每行一个顶点“经度,纬度”：<br /><textarea id="coords" rows="4" cols="30"></textarea><br />
等级 <select id="rank"><option>1</option><option>2</option><option>3</option></select> 描述 <input id="desc" />
<button onclick="saveBlock()">保存区块</button> <button onclick="identify()">识别井位风险</button> <span id="bmsg"></span></p>
<h3>井位</h3>
<p>井号 <input id="jh" /> 风险等级 <select id="fxjb"><option value="">全部</option><option value="-1">未检测</option><option>0</option><option>1</option><option>2</option><option>3</option></select>
<button onclick="page = 1; loadWells()">查询</button> <button onclick="queryRisk()">风险提示</button> <span id="msg"></span></p>
<table border="1" id="wells"></table>
<p><button onclick="if (page > 1) { page--; loadWells(); }">上一页</button> <span id="pg"></span> <button onclick="page++; loadWells()">下一页</button></p>
<p>编号 <input id="wid" size="4" />（空为新增） 井号 <input id="name" /> 经度 <input id="lng" size="10" /> 纬度 <input id="lat" size="10" />
井别 <input id="jb" size="6" /> 工艺 <input id="gy" /> 地址 <input id="address" /> <button onclick="saveWell()">保存井</button> <span id="wmsg"></span></p>
<p>上传文件 <input type="file" id="file" /> <button onclick="upload()">上传</button> <span id="umsg"></span></p>
<script>
var page = 1, H = 'Handler.ashx?op=';
function $(i) { return document.getElementById(i); }
function esc(s) { return s == null ? '' : String(s).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/"/g, '&quot;'); }
function post(url, data) {
  return fetch(url, { method: 'POST', credentials: 'same-origin', body: data instanceof FormData ? data : new URLSearchParams(data || {}) })
    .then(function (r) { return r.text(); });
}
function loadBlocks() {
  post(H + 'getall').then(function (t) {
    var h = '<tr><th>编号</th><th>坐标</th><th>等级</th><th>描述</th><th></th></tr>';
    JSON.parse(t).forEach(function (b) {
      h += '<tr><td>' + b.ID + '</td><td>' + esc(b.DATA) + '</td><td><input id="r' + b.ID + '" size="2" value="' + b.RANK + '" /></td><td><input id="d' + b.ID + '" value="' + esc(b.DES) +
        '" /></td><td><button onclick="updBlock(' + b.ID + ')">修改</button> <button onclick="delBlock(' + b.ID + ')">删除</button></td></tr>';
    });
    $('blocks').innerHTML = h;
  });
}
function saveBlock() {
  var pts = $('coords').value.trim().split(/\n+/).map(function (l) { var p = l.split(','); return { lng: +p[0], lat: +p[1] }; });
  var data = JSON.stringify([{ type: 'polygon', rank: $('rank').value, desc: $('desc').value, data: pts }]);
  post(H + 'SaveRiskBlockInfo', { data: data }).then(function (t) { $('bmsg').textContent = '已保存区块 ' + t; loadBlocks(); });
}
function updBlock(id) { post(H + 'update', { id: id, fx: $('r' + id).value, des: $('d' + id).value }).then(function (t) { $('bmsg').textContent = t; loadBlocks(); }); }
function delBlock(id) { post(H + 'delete', { id: id }).then(function (t) { $('bmsg').textContent = t; loadBlocks(); }); }
function identify() { post(H + 'identification').then(function () { $('bmsg').textContent = '识别完成'; loadWells(); }); }
function queryRisk() { post(H + 'queryrisk', { name: $('jh').value }).then(function (t) { $('msg').textContent = t; }); }
var wells = {};
function loadWells() {
  post('Handler11.ashx', { rows: 10, page: page, jh: $('jh').value, fxjb: $('fxjb').value }).then(function (t) {
    var j = JSON.parse(t), h = '<tr><th>编号</th><th>井号</th><th>经度</th><th>纬度</th><th>井别</th><th>工艺</th><th>风险等级</th><th>地址</th><th>区块</th><th></th></tr>';
    j.rows.forEach(function (w) {
      wells[w.ID] = w;
      h += '<tr><td>' + w.ID + '</td><td>' + esc(w.NAME) + '</td><td>' + w.LNG + '</td><td>' + w.LAT + '</td><td>' + esc(w.JB) + '</td><td>' + esc(w.GY) + '</td><td>' + w.RANK +
        '</td><td>' + esc(w.ADDRESS) + '</td><td>' + esc(w.DES) + '</td><td><button onclick="editWell(' + w.ID + ')">编辑</button> <button onclick="delWell(' + w.ID +
        ')">删除</button> <a href="ImgDisp.aspx?id=' + w.ID + '&jh=' + encodeURIComponent(w.NAME) + '">井位图</a></td></tr>';
    });
    $('wells').innerHTML = h; $('pg').textContent = '第 ' + page + ' 页，共 ' + j.total + ' 口井';
  });
}
function editWell(id) { var w = wells[id]; ['name', 'lng', 'lat', 'jb', 'gy', 'address'].forEach(function (k) { $(k).value = w[k.toUpperCase()] || ''; }); $('wid').value = id; }
function saveWell() {
  var f = {}; ['name', 'lng', 'lat', 'jb', 'gy', 'address'].forEach(function (k) { f[k] = $(k).value; });
  post('FormAction.aspx?action=' + ($('wid').value ? 'update&id=' + $('wid').value : 'add'), f).then(function (t) { $('wmsg').textContent = t; loadWells(); });
}
function delWell(id) { post('FormAction.aspx?action=delete&id=' + id).then(function (t) { $('wmsg').textContent = t; loadWells(); }); }
function upload() { var fd = new FormData(); fd.append('file', $('file').files[0]); post('FormAction.aspx?action=upload', fd).then(function (t) { $('umsg').textContent = t; }); }
loadBlocks(); loadWells();
</script>
</body>
</html>
