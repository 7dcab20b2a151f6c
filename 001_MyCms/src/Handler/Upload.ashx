<%@ WebHandler Language="C#" Class="MyCms.Handler.Upload" %>
