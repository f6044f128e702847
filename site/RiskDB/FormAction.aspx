<%@ Page Language="C#" AutoEventWireup="true" Inherits="RalneFen.RiskDB.FormAction" %>
