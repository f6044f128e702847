<%@ WebHandler Language="C#" Class="RalneFen.Handlers.Upload" %>
