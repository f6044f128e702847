<%@ WebHandler Language="C#" Class="RalneFen.RiskDB.Handler11" %>
