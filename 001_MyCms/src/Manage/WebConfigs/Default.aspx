<%@ Page Language="C#" MasterPageFile="~/Manage/Master/AdminMP.Master" Inherits="MyCms.Manage.WebConfigs.Default" ValidateRequest="false" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>网站名称：<asp:TextBox ID="tbSiteName" runat="server" /></p>
    <p>网站地址：<asp:TextBox ID="tbSiteAddress" runat="server" Width="300" /></p>
    <p>Logo：<img id="logoPreview" src="<%=HttpUtility.HtmlAttributeEncode(logo) %>" alt="" height="40" />
        <input type="text" name="logo" value="<%=HttpUtility.HtmlAttributeEncode(logo) %>" size="50" />
        <input type="file" name="UploadFile" onchange="upload(this, 'logo')" /></p>
    <p>邮箱：<asp:TextBox ID="tbEmail" runat="server" /></p>
    <p>公告：<asp:TextBox ID="tbNotice" runat="server" TextMode="MultiLine" Width="400" /></p>
    <p>版权信息：<asp:TextBox ID="tbCopyRight" runat="server" Width="400" /></p>
    <p>Meta 描述：<asp:TextBox ID="tbMetaDescription" runat="server" TextMode="MultiLine" Width="400" /></p>
    <p>Meta 关键字：<asp:TextBox ID="tbMetaKeyword" runat="server" Width="400" /></p>
    <p>统计代码：<asp:TextBox ID="tbStatistic" runat="server" TextMode="MultiLine" Width="400" /></p>
    <p><asp:CheckBox ID="chkFlashOn" runat="server" Text="首页显示轮播图" /></p>
    <p><asp:CheckBox ID="chkCommentAuto" runat="server" Text="评论自动审核" /></p>
    <asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
</asp:Content>
