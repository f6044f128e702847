<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.Handlers.DJSKCBHandler" %>
