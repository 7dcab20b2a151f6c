<%@ WebHandler Language="C#" Class="MyCms.Handler.VerificationCode" %>
