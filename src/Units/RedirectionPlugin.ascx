<%@ Control Language="C#" Inherits="EPiServer.MobilePack.Units.RedirectionPlugin" %>
<EPiServer:ToolButton ID="AddRowButton" Text="Add rule" OnClick="AddNewRow" runat="server" />
<asp:DataGrid ID="Grid" AutoGenerateColumns="false" DataKeyField="VisitorGroup" OnEditCommand="EditRow" OnUpdateCommand="SaveRow" OnCancelCommand="CancelEditing" OnDeleteCommand="DeleteRow" runat="server">
    <Columns>
        <asp:TemplateColumn HeaderText="Visitor group">
            <ItemTemplate><%# Eval("VisitorGroup") %></ItemTemplate>
            <EditItemTemplate>
                <asp:DropDownList ID="VisitorGroup" DataSource="<%# VGList %>" DataTextField="Name" DataValueField="Name" SelectedValue='<%# Eval("VisitorGroup") %>' runat="server" />
            </EditItemTemplate>
        </asp:TemplateColumn>
        <asp:TemplateColumn HeaderText="Destination page">
            <ItemTemplate><%# GetPageName((Guid)Eval("DestinationPage")) %></ItemTemplate>
            <EditItemTemplate>
                <EPiServer:InputPageReference ID="DestinationPage" runat="server" />
            </EditItemTemplate>
        </asp:TemplateColumn>
        <asp:EditCommandColumn EditText="Edit" UpdateText="Save" CancelText="Cancel" />
        <asp:TemplateColumn>
            <ItemTemplate>
                <asp:LinkButton CommandName="Delete" Text="Delete" Enabled="<%# ButtonEnabled(Container.ItemIndex) %>" runat="server" />
            </ItemTemplate>
        </asp:TemplateColumn>
    </Columns>
</asp:DataGrid>
