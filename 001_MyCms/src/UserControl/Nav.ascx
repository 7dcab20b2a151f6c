<%@ Control Language="C#" Inherits="MyCms.UserControl.Nav" %>
<ul class="nav">
    <asp:Repeater ID="rpNav" runat="server"><ItemTemplate>
        <li><a href="<%# Eval("NavUrl") %>" target="<%# Eval("Target") %>"><%# Eval("NavText") %></a></li>
    </ItemTemplate></asp:Repeater>
</ul>
