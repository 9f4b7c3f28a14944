<?xml version="1.0" encoding="utf-8"?>
<!-- Turns myDetails.xml into the page's markup (parsed by MyDetailsPage with Page.ParseControl) in its plainest working
     form: the menu of the form's items, then for the selected item a callback panel per group ("callbackpanel_<group>")
     with its syn_<Field> editors (the stored or pending value), the group's grids (ux: user controls) with their Edit, Save
     and Cancel, its hidden field ("hiddenfield_<group>"), and the confirmation of the section (confirmDetailsCheckbox, buttonConfirmDetails,
     hiddenfieldConfirm). The helper methods of HelperMethods are called through the namespace http://www.renvivik.net.au. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:h="http://www.renvivik.net.au"
    xmlns:asp="remove" xmlns:ux="remove" xmlns:syn="remove" xmlns:dx="remove" exclude-result-prefixes="h">
  <xsl:output method="xml" omit-xml-declaration="yes" indent="no" />
  <xsl:param name="paramContactType" />
  <xsl:param name="CONTROL_PREFIX" />
  <xsl:param name="MenuItemNameSelected" />
  <xsl:param name="CommunityID" />

  <xsl:template match="/myDetails">
    <xsl:text disable-output-escaping="yes">&lt;%@ Control LinePragmas="false" %&gt;&lt;%@ Assembly Name="Renvivik.Model" %&gt;&lt;%@ Assembly Name="Renvivik.CalnoNor.Web" %&gt;</xsl:text>
    <div class="myDetails">
      <script type="text/javascript" src="scripts/mydetails.js"><xsl:text> </xsl:text></script>
      <ul class="myDetailsMenu">
        <xsl:for-each select="menuItem[h:RenderNode($paramContactType, string(@hideContactTypes), string(@showContactTypes)) and h:IsMenuItemVisible(string(@name))]">
          <li>
            <xsl:if test="@name = $MenuItemNameSelected"><xsl:attribute name="class">selected</xsl:attribute></xsl:if>
            <xsl:variable name="url" select="h:GetMenuItemURL(string(@name))" />
            <xsl:text disable-output-escaping="yes">&lt;a href="</xsl:text>
            <xsl:value-of select="substring($url, 1 + 2 * starts-with($url, '~/'))" disable-output-escaping="yes" />
            <xsl:text disable-output-escaping="yes">"&gt;</xsl:text><xsl:value-of select="@title" /><xsl:text disable-output-escaping="yes">&lt;/a&gt;</xsl:text>
          </li>
        </xsl:for-each>
      </ul>
      <xsl:for-each select="menuItem[@name = $MenuItemNameSelected and h:RenderNode($paramContactType, string(@hideContactTypes), string(@showContactTypes))]/group">
        <xsl:variable name="section" select="string(@id)" />
        <h2 class="myDetailsSection"><xsl:value-of select="h:GetSectionNameBannerDisplayText($section)" /></h2>
        <xsl:for-each select="text"><p class="myDetailsText"><xsl:value-of select="." /></p></xsl:for-each>
        <xsl:if test="field">
          <div class="myDetailsPart">
          <syn:QUATAVIOAspxCallbackPanel ID="callbackpanel_{$section}" runat="server" ClientSideEvents-EndCallback="function(s, e) {{ _Syn.MyDetails.EndCallback(s, e); }}">
            <PanelCollection><dx:PanelContent runat="server">
              <table class="myDetailsFields">
                <xsl:for-each select="field[h:IsFieldVisible($section, string(@id))]">
                  <tr>
                    <td><xsl:value-of select="@label" /></td>
                    <td><syn:QUATAVIOAspxTextBox ID="{$CONTROL_PREFIX}{@id}" runat="server" Text="{h:SetValue(string(@id))}" /></td>
                    <td><xsl:if test="h:IsUnactionedChangeForField(string(@id))"><span class="myDetailsPending">Change sent, awaiting the school (now <xsl:value-of select="h:GetInitialFieldValue(string(@id))" />)</span></xsl:if></td>
                  </tr>
                </xsl:for-each>
              </table>
              <input type="button" value="Save" onclick="_Syn.MyDetails.Save(this, '{$section}')" />
              <input type="button" value="Cancel" onclick="_Syn.MyDetails.Cancel(this, '{$section}')" />
            </dx:PanelContent></PanelCollection>
          </syn:QUATAVIOAspxCallbackPanel>
          <span class="myDetailsMessage"><xsl:text> </xsl:text></span>
          </div>
        </xsl:if>
        <syn:QUATAVIOAspxHiddenField ID="hiddenfield_{$section}" runat="server" />
        <xsl:for-each select="grid">
          <div class="myDetailsPart">
            <h3><xsl:value-of select="@title" /></h3>
            <xsl:element name="ux:{@control}" namespace="remove"><xsl:attribute name="ID">ux<xsl:value-of select="@control" /></xsl:attribute><xsl:attribute name="runat">server</xsl:attribute></xsl:element>
            <input type="button" value="Edit" onclick="_Syn.MyDetails.GridEdit(this, '{@control}')" />
            <input type="button" value="Save" onclick="_Syn.MyDetails.GridSave(this, '{@control}')" />
            <input type="button" value="Cancel" onclick="_Syn.MyDetails.GridCancel(this, '{@control}')" />
            <span class="myDetailsMessage"><xsl:text> </xsl:text></span>
          </div>
        </xsl:for-each>
      </xsl:for-each>
      <div class="myDetailsConfirm">
        <syn:QUATAVIOAspxHiddenField ID="hiddenfieldConfirm" runat="server" />
        <syn:QUATAVIOAspxCheckBox ID="confirmDetailsCheckbox" runat="server" Text="{h:FooterText($MenuItemNameSelected)}" />
        <syn:QUATAVIOButton ID="buttonConfirmDetails" runat="server" Text="Confirm" AutoPostBack="false" />
      </div>
    </div>
  </xsl:template>
</xsl:stylesheet>
