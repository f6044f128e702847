<%@ WebHandler Language="C#" Class="RalneFen.FASJ.bookMarkHander" %>
