<%@ Control Language="C#" AutoEventWireup="true" Inherits="Best.Framework.Web.Controls.CopyRight1" %>
<div class="copyright">版权所有 &copy; 射孔方案设计系统</div>
