<%@ WebHandler Language="C#" Class="MyCms.Handler.LoadMore" %>
