<%@ WebHandler Language="C#" Class="MyCms.Handler.CommentAction" %>
