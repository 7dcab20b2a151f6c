<%@ WebHandler Language="C#" Class="MyCms.Handler.ViewCount" %>
