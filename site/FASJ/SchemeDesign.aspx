<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.FASJ.SchemeDesign" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>井方案设计</title><link id="easyuiTheme" runat="server" rel="stylesheet" />
<style>.tab_header { font-weight: bold; }</style></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <p>井号：<asp:TextBox ID="txtCS" runat="server" /> <button type="button" onclick="loadWells()">查询</button>
      <select id="wells" onchange="pick(this.value)"><option value="">选择井</option></select></p>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
      <asp:HiddenField ID="HiddenField1" runat="server" />
      <asp:Button ID="btnRefresh" runat="server" Text="生成设计表" OnClick="btnRefresh_Click" />
      <asp:Table ID="tab_data" runat="server" />
    </ContentTemplate><Triggers><asp:PostBackTrigger ControlID="btnRefresh" /></Triggers></asp:UpdatePanel>
  </form>
  <script>
    // Lists the wells the user may design (SchemeDesignHandler); picking one builds its design form.
    function loadWells() {
      var body = new URLSearchParams({ jh: document.getElementById('txtCS').value, rows: '100', page: '1' });
      fetch('../Handlers/SchemeDesignHandler.aspx?op=getschemedesignwell', { method: 'POST', credentials: 'same-origin', body: body })
        .then(function (r) { return r.json(); })
        .then(function (j) {
          var s = document.getElementById('wells');
          s.length = 1;
          j.rows.forEach(function (w) { s.add(new Option(w.JH + ' ' + (w.CB || ''), w.ID)); });
        });
    }
    function pick(id) {
      if (!id) return;
      document.getElementById('HiddenField1').value = id;
      document.getElementById('btnRefresh').click();
    }
    // The code-behind calls this from the 井别 list; no row of tb_bookmark1 depends on the well type, so it has nothing to change.
    function showInput(sel) { }
  </script>
</body>
</html>
