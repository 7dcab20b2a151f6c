<%@ WebHandler Language="C#" Class="MyCms.Handler.Action" %>
