<?xml version="1.0" encoding="utf-8"?>
<!-- Stand-in listing stylesheet: a plain HTML table of the host listing's D (folder) and F (file) items. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" indent="yes"/>
  <xsl:param name="gCfgAttOrderP"/>
  <xsl:param name="gCssFile"/>
  <xsl:param name="gHideHeading" select="false()"/>
  <xsl:param name="gOnlyListDirs" select="false()"/>
  <xsl:param name="gHideDirs" select="false()"/>
  <xsl:param name="gShowHidden" select="true()"/>
  <xsl:param name="gSortAttribute" select="'~'"/>
  <xsl:param name="gSortType" select="'text'"/>
  <xsl:param name="gSortDirection" select="'ascending'"/>
  <xsl:variable name="cols" select="$gCfgAttOrderP/columns/column[@enabled='true']"/>

  <xsl:template match="/">
    <html>
      <head>
        <xsl:for-each select="$gCssFile/CSSFiles/CSSFileName">
          <link rel="stylesheet" type="text/css" href="{.}"/>
        </xsl:for-each>
      </head>
      <body>
        <table>
          <xsl:if test="not($gHideHeading)">
            <thead><tr><xsl:for-each select="$cols"><th class="{@attrname}"><xsl:value-of select="@caption"/></th></xsl:for-each></tr></thead>
          </xsl:if>
          <xsl:apply-templates select="*/D"/>
        </table>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="D">
    <xsl:if test="not($gHideDirs)">
      <xsl:call-template name="row"><xsl:with-param name="class" select="'Ditem'"/></xsl:call-template>
    </xsl:if>
    <xsl:if test="not($gOnlyListDirs)">
      <xsl:for-each select="F[$gShowHidden or not(@Hidden='true')]">
        <xsl:sort select="@*[name()=$gSortAttribute]" data-type="{$gSortType}" order="{$gSortDirection}"/>
        <xsl:call-template name="row"><xsl:with-param name="class" select="'Fitem'"/></xsl:call-template>
      </xsl:for-each>
    </xsl:if>
    <xsl:apply-templates select="D"/>
  </xsl:template>

  <xsl:template name="row">
    <xsl:param name="class"/>
    <xsl:variable name="item" select="."/>
    <tr class="{$class}">
      <xsl:for-each select="$cols">
        <td class="{@attrname}"><xsl:value-of select="$item/@*[name()=current()/@attrname]"/></td>
      </xsl:for-each>
    </tr>
  </xsl:template>
</xsl:stylesheet>
