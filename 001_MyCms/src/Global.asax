<%@ Application Language="C#" Inherits="MyCms.Global" %>
