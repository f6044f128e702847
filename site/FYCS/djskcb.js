// Cost sheet "计算": fills the amount boxes that the page reads back from the posted form, the sums
// brn_DB makes for the comparison column. Income is rate x thickness + travel fee where the page
// keeps the rate (hidJG); on the other sheets the server fills it from the price lists.
function calc() {
  function n(id) { var e = document.getElementById(id), v = e ? parseFloat(e.value) : NaN; return isNaN(v) ? 0 : v; }
  function put(id, v) { document.getElementById(id).value = Math.round(v * 100) / 100; }
  if (document.getElementById('hidJG') && document.getElementById('hidJG').value) put('txtDJSR', n('txtSKHD') * n('hidJG') + n('txtCLLTF'));
  var dje = n('txtDS') * n('txtDDJ'), qje = n('txtQC') * n('txtQDJ') + n('txtQC2') * n('txtQDJ2'), jcqje = n('txtJCQC') * n('txtJCQDJ');
  var sgfs = document.getElementById('txtSGFS') || document.getElementById('ddlst_SGFS');
  var ptybcl = n('txtYBCLDJXH') + (sgfs.value == '复合管输' ? 2120.92 : 0);
  var djclcb = qje + jcqje + dje + n('txtBZQCDJXH') + ptybcl, djcb = djclcb + n('txtGDFY') + n('txtZJF') + n('txtQTBDFY');
  put('txtDJE', dje); put('txtDJESZ', dje); put('txtQJE', qje); put('txtQJESZ', qje); put('txtJCQJE', jcqje); put('txtJCQJESZ', jcqje);
  put('txtQDHJJE', qje + jcqje + dje); put('txtPTYBCL', ptybcl); put('txtDJCLCB', djclcb); put('txtDJCB', djcb); put('txtYY', n('txtDJSR') - djcb);
}
