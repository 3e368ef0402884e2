<%@ Page Language="C#" MasterPageFile="~/Front.Master" AutoEventWireup="true" CodeBehind="Product.aspx.cs" Inherits="CyvoRio.Products.Product" %>
<%@ Register Src="~/Controls/Product/ProductConfiguration.ascx" TagName="ProductConfiguration" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Product/InfoFIelds.ascx" TagName="InfoFIelds" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <table>
    <tr>
      <td valign="top"><a id="ProductImageBigimg" runat="server" rel="lightbox"><asp:Image ID="ProductImageimg" runat="server" /></a></td>
      <td valign="top">
        Price: <asp:Label ID="ProductPricelbl" runat="server" /><br />
        <asp:Label ID="ProductStockInfo" runat="server" />
        <uc:ProductConfiguration ID="ProductConfigurationUC" runat="server" />
        Quantity: <asp:TextBox ID="Quantitytb" runat="server" Columns="4" />
        <ajaxToolkit:NumericUpDownExtender ID="Quantitytb_NumericUpDownExtender" runat="server" TargetControlID="Quantitytb" />
        <asp:Button ID="AddToCartbtn" runat="server" Text="Add to cart" OnClick="AddToCartbtn_Click" /><br />
        <asp:LinkButton ID="AddToFavlkb" runat="server" Text="Add to favorites" />
        <ajaxToolkit:ModalPopupExtender ID="AddToFavlkb_ModalPopupExtender" runat="server" TargetControlID="AddToFavlkb" />
        <asp:LinkButton ID="Recommandlkb" runat="server" Text="Recommend to a friend" />
        <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtender3" runat="server" TargetControlID="Recommandlkb" />
        <asp:LinkButton ID="AskMorelkb" runat="server" Text="Ask a question" />
        <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="AskMorelkb" />
      </td>
    </tr>
  </table>

  <asp:Panel ID="AddToFav" runat="server">
    <asp:Panel ID="AddToFavDragger" runat="server">Add to favorites</asp:Panel>
    <asp:UpdatePanel ID="AddToFavUpdatePanel" runat="server"><ContentTemplate>
      <asp:Label ID="AddToFaclbl" runat="server" /><br />
      <asp:Button ID="AddThisProductbtn" runat="server" Text="Add Product" OnClick="AddThisProductbtn_Click" CausesValidation="false" />
      <asp:Button ID="CancelAddProductbtn" runat="server" Text="Cancel" CausesValidation="false" />
    </ContentTemplate></asp:UpdatePanel>
  </asp:Panel>

  <asp:Panel ID="RecomandPanel" runat="server">
    <asp:Panel ID="RecomandDrag" runat="server">Recommend this product</asp:Panel>
    <asp:UpdatePanel ID="RecomandUpdatePanel" runat="server"><ContentTemplate>
      <asp:Label ID="RecomandLabel" runat="server" /><br />
      Your name: <asp:TextBox ID="RecomandYourName" runat="server" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="RecomandYourName" ErrorMessage="Your name is required" ValidationGroup="Recomand" /><br />
      Friend's email: <asp:TextBox ID="RecomandDestinationEmail" runat="server" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="RecomandDestinationEmail" ErrorMessage="The email is required" ValidationGroup="Recomand" /><br />
      <asp:Button ID="RecomandSubmit" runat="server" Text="Send" OnClick="RecomandSubmit_Click" ValidationGroup="Recomand" />
      <asp:Button ID="RecomandClose" runat="server" Text="Close" CausesValidation="false" />
    </ContentTemplate></asp:UpdatePanel>
  </asp:Panel>

  <asp:Panel ID="AskMorePanel" runat="server">
    <asp:Panel ID="AskMoreDrag" runat="server">Ask a question</asp:Panel>
    <asp:UpdatePanel ID="AskMoreUpdatePanel" runat="server"><ContentTemplate>
      <asp:Label ID="AskMoreLabel" runat="server" /><br />
      Your name: <asp:TextBox ID="AskMoreYourNametb" runat="server" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="AskMoreYourNametb" ErrorMessage="Your name is required" ValidationGroup="AskMore" /><br />
      Your email: <asp:TextBox ID="AskMoreYourEmailtb" runat="server" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="AskMoreYourEmailtb" ErrorMessage="Your email is required" ValidationGroup="AskMore" /><br />
      Subject: <asp:TextBox ID="AskQuestionSubject" runat="server" /><br />
      Question: <asp:TextBox ID="AskMoreQuestiontb" runat="server" TextMode="MultiLine" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="AskMoreQuestiontb" ErrorMessage="The question is required" ValidationGroup="AskMore" /><br />
      <asp:Button ID="AskMoreSubmit" runat="server" Text="Send" OnClick="AskMoreSubmit_Click" ValidationGroup="AskMore" />
      <asp:Button ID="AskMoreClose" runat="server" Text="Close" CausesValidation="false" />
    </ContentTemplate></asp:UpdatePanel>
  </asp:Panel>

  <table>
    <tr>
      <td id="GenInfolnkTd" runat="server"><a href="/Products/Product.aspx?ProductID=<%= _productID %>&amp;CategoryID=<%= _categoryID %>">General</a></td>
      <td id="ImageslnkTd" runat="server"><a href="/Products/Product.aspx?ProductID=<%= _productID %>&amp;CategoryID=<%= _categoryID %>&amp;Section=Images">Images</a></td>
      <td id="RelatedlnkTd" runat="server"><a href="/Products/Product.aspx?ProductID=<%= _productID %>&amp;CategoryID=<%= _categoryID %>&amp;Section=Related_Products">Related products</a></td>
      <td id="CommentslnkTd" runat="server"><a href="/Products/Product.aspx?ProductID=<%= _productID %>&amp;CategoryID=<%= _categoryID %>&amp;Section=Comments">Comments</a></td>
    </tr>
  </table>

  <table id="GeneralInfoTable" runat="server" visible="false">
    <tr><td><uc:InfoFIelds ID="InfoUserControl" runat="server" /></td></tr>
    <tr><td><asp:Label ID="SmallDesclbl" runat="server" /></td></tr>
    <tr><td><div id="BigDescriptionlbl" runat="server"></div></td></tr>
    <tr><td><table><asp:PlaceHolder ID="SpecificationsPlaceHolder" runat="server" /></table></td></tr>
  </table>

  <table id="ImagesTable" runat="server" visible="false">
    <tr><td>
      <asp:ListView ID="ImagesList" runat="server">
        <LayoutTemplate><div id="itemPlaceholder" runat="server" /></LayoutTemplate>
        <ItemTemplate><a href="<%# ShowBigImageURL(Eval("ProductImage").ToString()) %>" rel="lightbox[product]"><img src="<%# ShowImageURL(Eval("ProductImage").ToString()) %>" alt="" /></a></ItemTemplate>
      </asp:ListView>
    </td></tr>
  </table>

  <table id="RelatedProductsTable" runat="server" visible="false">
    <tr><td><asp:PlaceHolder ID="ProductPlaceHolder" runat="server" /></td></tr>
  </table>

  <table id="ProductComments" runat="server" visible="false">
    <tr><td>
      <asp:UpdateProgress ID="AddCommentUpdateProgress" runat="server" AssociatedUpdatePanelID="AddCommentUpdatePanel"><ProgressTemplate>Sending...</ProgressTemplate></asp:UpdateProgress>
      <asp:UpdatePanel ID="AddCommentUpdatePanel" runat="server" UpdateMode="Conditional"><ContentTemplate>
        <asp:LinkButton ID="AddCommentlkb" runat="server" Text="Add a comment" OnClick="AddCommentlkb_Click" CausesValidation="false" />
        <table id="AddCommentTable" runat="server" visible="false">
          <tr><td>Comment</td><td><asp:TextBox ID="Commenttb" runat="server" TextMode="MultiLine" />
            <asp:RequiredFieldValidator ID="CommenttbValidator" runat="server" ControlToValidate="Commenttb" ErrorMessage="The comment is required" Text="*" ValidationGroup="Comment" /></td></tr>
          <tr><td>Rating</td><td><asp:DropDownList ID="ProductRating" runat="server">
            <asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem>
            <asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem>
          </asp:DropDownList></td></tr>
          <tr><td>Your name</td><td><asp:TextBox ID="YourNametb" runat="server" />
            <asp:RequiredFieldValidator ID="YourNameFieldValidator" runat="server" ControlToValidate="YourNametb" ErrorMessage="Your name is required" Text="*" ValidationGroup="Comment" /></td></tr>
          <tr><td></td><td><asp:Button ID="AddCommentbtn" runat="server" Text="Add comment" OnClick="AddCommentbtn_Click" ValidationGroup="Comment" />
            <asp:ValidationSummary ID="AddCommentValidationSummary" runat="server" ValidationGroup="Comment" /></td></tr>
        </table>
        <table id="RatingAdded" runat="server" visible="false"><tr><td>Thank you, your comment was added.</td></tr></table>
      </ContentTemplate></asp:UpdatePanel>
    </td></tr>
    <tr><td>
      <asp:UpdateProgress ID="CommentsUpdateProgress" runat="server" AssociatedUpdatePanelID="CommentsUpdatePanel"><ProgressTemplate>Loading...</ProgressTemplate></asp:UpdateProgress>
      <asp:UpdatePanel ID="CommentsUpdatePanel" runat="server" UpdateMode="Conditional"><ContentTemplate>
        <asp:SqlDataSource ID="CommentsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
          SelectCommand="Front_Comments_GetProductComments" SelectCommandType="StoredProcedure">
          <SelectParameters><asp:QueryStringParameter Name="ProductID" QueryStringField="ProductID" Type="Int32" /></SelectParameters>
        </asp:SqlDataSource>
        <asp:ListView ID="CommentsList" runat="server" DataSourceID="CommentsDS">
          <LayoutTemplate><div id="itemPlaceholder" runat="server" /></LayoutTemplate>
          <ItemTemplate><p><strong><%# Eval("FullName") %></strong> (<%# Eval("Stars") %>/5, <%# Eval("Date") %>)<br /><%# Eval("Comment") %></p></ItemTemplate>
          <EmptyDataTemplate>No comments yet.</EmptyDataTemplate>
        </asp:ListView>
        <asp:DataPager ID="CommentsListPages" runat="server" PagedControlID="CommentsList" PageSize="10">
          <Fields><asp:NumericPagerField /></Fields>
        </asp:DataPager>
      </ContentTemplate></asp:UpdatePanel>
    </td></tr>
  </table>
</asp:Content>
