<%@ Page Language="C#" MasterPageFile="~/Manage/Master/AdminMP.Master" Inherits="MyCms.Manage.Banners.BannerEdit" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>名称：<asp:TextBox ID="tbBannerName" runat="server" /></p>
    <p>图片：<%=imgHtml %><br /><input type="text" name="imgurl" value="<%=HttpUtility.HtmlAttributeEncode(imgurl) %>" size="50" />
        <input type="file" name="UploadFile" onchange="upload(this, 'imgurl')" /></p>
    <p>链接：<asp:TextBox ID="tbUrl" runat="server" Width="400" /></p>
    <p>打开方式：<asp:TextBox ID="tbTarget" runat="server" />（_blank 新窗口，_self 本窗口）</p>
    <p>排序：<asp:TextBox ID="tbSort" runat="server" />（大的在前）</p>
    <asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
</asp:Content>
