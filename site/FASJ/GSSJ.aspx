<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.FASJ.GSSJ" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>公式设计</title><link id="MyCss" runat="server" rel="stylesheet" /></head>
<body>
  <form id="form1" runat="server">
    <p>公式文档：<asp:FileUpload ID="FileUpload1" runat="server" />
      <asp:Button ID="btnUplaod" runat="server" Text="上传" OnClick="btnUplaod_Click" />
      <asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></p>
    <table id="TABLE1" runat="server"><tr id="GridUser2" runat="server"><td>
      <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowDataBound="GridView1_RowDataBound" OnDataBound="GridView1_DataBound">
        <Columns>
          <asp:BoundField DataField="Name" HeaderText="书签名" />
          <asp:BoundField DataField="Text" HeaderText="书签内容" />
          <asp:TemplateField HeaderText="数据表"><ItemTemplate><asp:DropDownList ID="ddlTableName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTableName_SelectedIndexChanged" /></ItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="主键字段"><ItemTemplate><asp:DropDownList ID="ddlPkFieldName" runat="server" /></ItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="数据字段"><ItemTemplate><asp:DropDownList ID="ddlFieldName" runat="server" /></ItemTemplate></asp:TemplateField>
        </Columns>
      </asp:GridView>
    </td></tr></table>
    <p>主表：<asp:DropDownList ID="ddlTbName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTbName_SelectedIndexChanged" />
      主键字段：<asp:DropDownList ID="ddlFieldName" runat="server" /></p>
    <p>公式名称：<asp:TextBox ID="txtSjName" runat="server" />
      <asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
      <asp:HiddenField ID="hiddenPath" runat="server" /></p>
  </form>
</body>
</html>
