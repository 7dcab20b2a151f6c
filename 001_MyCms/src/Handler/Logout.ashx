<%@ WebHandler Language="C#" Class="MyCms.Handler.Logout" %>
