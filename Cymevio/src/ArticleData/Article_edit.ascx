<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.Article_edit" %>
<script type="text/javascript">function Cimage(){var u=prompt('图片地址','http://');if(u)document.getElementById('Add_Article1_Content').value+='\n[IMG]'+u+'[/IMG]';}</script>
<table id="TABLE1" runat="server">
<tr><td>作者</td><td><asp:Label id="username" runat="server" /></td></tr>
<tr><td>标题</td><td><asp:TextBox id="title" runat="server" Columns="60" MaxLength="100" /></td></tr>
<tr><td>上传</td><td><asp:Label id="LabelUpload" runat="server" /><br><asp:Label id="CanUP" runat="server" />
<asp:Panel id="PanelUpload" runat="server"><input type="file" id="myFile" runat="server"> <asp:Button id="Upload" runat="server" Text="上传" /></asp:Panel>
<asp:Panel id="PanelCheckResult" runat="server" Visible="false"><asp:Label id="LabelCheckResult" runat="server" /><asp:Button id="Button2" runat="server" Text="继续上传" /></asp:Panel>
<asp:Panel id="PanelUploadNO" runat="server" Visible="false"><asp:Label id="LabelCanNO" runat="server" /></asp:Panel></td></tr>
<tr><td>内容</td><td><asp:TextBox id="Content" runat="server" TextMode="MultiLine" Columns="60" Rows="12" /></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="发表" /> 帖子编号 <asp:Label id="eid" runat="server" /> 所属主题 <asp:Label id="parent" runat="server" /></td></tr>
</table>
<table id="TABLE2" runat="server" visible="false">
<tr><td>修改成功，3秒后返回帖子。<asp:HyperLink id="HyperLink1" runat="server">返回帖子</asp:HyperLink> <asp:HyperLink id="HyperLink2" runat="server">返回版面</asp:HyperLink></td></tr>
</table>
