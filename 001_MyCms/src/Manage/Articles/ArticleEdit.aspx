<%@ Page Language="C#" MasterPageFile="~/Manage/Master/AdminMP.Master" Inherits="MyCms.Manage.Articles.ArticleEdit" ValidateRequest="false" %>
<%@ Register TagPrefix="CKEditor" Namespace="CKEditor.NET" Assembly="CKEditor.NET" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>标题：<asp:TextBox ID="tbTitle" runat="server" Width="400" /></p>
    <p>分类：<asp:DropDownList ID="ddlCategoryID" runat="server" /></p>
    <p>关键字：<asp:TextBox ID="tbKeywords" runat="server" Width="400" />（用英文逗号分隔）</p>
    <p>描述：<asp:TextBox ID="tbDescription" runat="server" TextMode="MultiLine" Width="400" /></p>
    <p>封面：<input type="text" name="CoverImg" value="<%=article == null ? "" : HttpUtility.HtmlAttributeEncode(article.CoverImg) %>" size="50" />
        <input type="file" name="UploadFile" onchange="upload(this, 'CoverImg')" /></p>
    <CKEditor:CKEditorControl ID="ckeAContent" runat="server" Width="600" Height="300" />
    <p><asp:CheckBox ID="chkIsTop" runat="server" Text="置顶" /></p>
    <asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
</asp:Content>
