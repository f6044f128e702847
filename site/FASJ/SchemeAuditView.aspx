<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.FASJ.SchemeAuditView" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>方案审核</title></head>
<body>
<form id="form1" runat="server" onsubmit="return false;">
<p>审核意见 <input type="text" id="rmk" size="40" /> <span id="msg"></span></p>
<h3>待审核方案</h3><table id="getwait" border="1" cellspacing="0"></table>
<p>共 <span id="getwait_total">0</span> 条 <button type="button" onclick="turn('getwait',-1)">上一页</button> <button type="button" onclick="turn('getwait',1)">下一页</button></p>
<h3>已审核方案</h3><table id="getdone" border="1" cellspacing="0"></table>
<p>共 <span id="getdone_total">0</span> 条 <button type="button" onclick="turn('getdone',-1)">上一页</button> <button type="button" onclick="turn('getdone',1)">下一页</button></p>
<h3>审核日志</h3><table id="log" border="1" cellspacing="0"></table>
</form>
<script>
  // Lists, pass and send back go through SchemeAuditHandler (status: 0-2 waiting, 3 passed, -1 sent back).
  var url = '../Handlers/SchemeAuditHandler.aspx', pages = { getwait: 1, getdone: 1 }, rows = 15;
  function post(q, data) {
    return fetch(url + q, { method: 'POST', credentials: 'same-origin', body: new URLSearchParams(data || {}) })
      .then(function (r) { return r.json(); });
  }
  function cell(tr, html) { var td = tr.insertCell(); td.innerHTML = html; }
  function esc(v) { return v == null ? '' : String(v).replace(/&/g, '&amp;').replace(/</g, '&lt;'); }
  function load(op) {
    post('?op=' + op, { rows: rows, page: pages[op] }).then(function (j) {
      var t = document.getElementById(op);
      t.innerHTML = '<tr><th>井号</th><th>采油厂</th><th>方案标准</th><th>设计人</th><th>设计日期</th><th>状态</th><th>操作</th></tr>';
      document.getElementById(op + '_total').textContent = j.total;
      j.rows.forEach(function (r) {
        var tr = t.insertRow();
        [r.JH, r.CB, r.TMP_MC, r.SJR, r.SJRQ, r.SHENHE].forEach(function (v) { cell(tr, esc(v)); });
        var a = '<button type="button" onclick="showLog(' + r.ID + ')">日志</button>';
        if (op == 'getwait')
          a = '<button type="button" onclick="audit(\'pass\',' + r.ID + ',' + r.SHENHE + ')">通过</button> '
            + '<button type="button" onclick="audit(\'back\',' + r.ID + ',' + r.SHENHE + ')">退回</button> ' + a;
        cell(tr, a);
      });
    });
  }
  function turn(op, d) { if (pages[op] + d >= 1) { pages[op] += d; load(op); } }
  function audit(op, id, status) {
    post('?op=' + op, { ty: 'second', fromstatus: status, objid: id, opname: op == 'pass' ? '通过' : '退回', rmk: document.getElementById('rmk').value })
      .then(function (j) {
        document.getElementById('msg').textContent = j.success ? '已' + (op == 'pass' ? '通过' : '退回') : j.msg;
        load('getwait'); load('getdone'); showLog(id);
      });
  }
  function showLog(id) {
    fetch(url + '?objid=' + id, { credentials: 'same-origin' }).then(function (r) { return r.json(); }).then(function (j) {
      var t = document.getElementById('log');
      t.innerHTML = '<tr><th>方案</th><th>原状态</th><th>新状态</th><th>操作</th><th>意见</th><th>审核人</th><th>时间</th></tr>';
      j.rows.forEach(function (r) {
        var tr = t.insertRow();
        [r.OBJID, r.FROMSTATUS, r.TOSTATUS, r.SH_OP_NAME, r.SH_RMK, r.USE_NAME, r.SH_TIME].forEach(function (v) { cell(tr, esc(v)); });
      });
    });
  }
  load('getwait'); load('getdone');
</script>
</body>
</html>
