<%@ Page Language="C#" MasterPageFile="~/Manage/Master/AdminMP.Master" Inherits="MyCms.Manage.Advertisements.Default" ValidateRequest="false" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>右侧栏广告：<br /><asp:TextBox ID="tbAd1" runat="server" TextMode="MultiLine" Width="500" Height="100" /></p>
    <p>正文下方广告：<br /><asp:TextBox ID="tbAd2" runat="server" TextMode="MultiLine" Width="500" Height="100" /></p>
    <asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
</asp:Content>
