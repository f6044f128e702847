<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.RiskDB.FXCX" %>
<%@ Register Assembly="com.flajaxian.FileUploader" Namespace="com.flajaxian" TagPrefix="fjx" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>风险查询</title></head>
<body>
<form id="form1" runat="server">
<h3>导入历史异常井</h3>
<p>Excel 工作簿（.xls 或 .xlsx），每个工作表首行为列名：厂别、井号、区块、传输方式、溢流、井涌、井喷、油底、油顶、地层压力、层位、有效厚度、有效渗透率、完井液密度。</p>
<fjx:FileUploader ID="FileUploader1" runat="server" />
</form>
</body>
</html>
