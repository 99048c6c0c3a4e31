<?xml version="1.0" encoding="utf-8"?>
<!-- Stand-in for Office's OMML2MML.XSL, which can't be had off Windows: turns each oMath of a Word
     range into mml:-prefixed MathML whose root declares both the mml and the m prefix, as Office's
     does. A run becomes mn when it holds only digits, mo when it holds no letter or digit, and mi
     otherwise; fractions, sub- and superscripts, radicals and delimiters are kept; other OMML is
     flattened. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:m="http://schemas.openxmlformats.org/officeDocument/2006/math"
    xmlns:mml="http://www.w3.org/1998/Math/MathML">
  <xsl:output method="xml" indent="no" omit-xml-declaration="yes"/>

  <xsl:template match="/">
    <xsl:apply-templates select="//m:oMath[not(ancestor::m:oMath)]"/>
  </xsl:template>

  <xsl:template match="m:oMath">
    <mml:math><xsl:apply-templates select="*"/></mml:math>
  </xsl:template>

  <xsl:template match="m:r">
    <xsl:variable name="text" select="string(m:t)"/>
    <xsl:choose>
      <xsl:when test="translate($text, '0123456789', '') = ''"><mml:mn><xsl:value-of select="$text"/></mml:mn></xsl:when>
      <xsl:when test="translate($text, '0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZαβγδεζηθικλμνξοπρστυφχψωΓΔΘΛΞΠΣΦΨΩ', '') = $text"><mml:mo><xsl:value-of select="$text"/></mml:mo></xsl:when>
      <xsl:otherwise><mml:mi><xsl:value-of select="$text"/></mml:mi></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <xsl:template match="m:f">
    <mml:mfrac><xsl:apply-templates select="m:num | m:den"/></mml:mfrac>
  </xsl:template>

  <xsl:template match="m:sSup">
    <mml:msup><xsl:apply-templates select="m:e | m:sup"/></mml:msup>
  </xsl:template>

  <xsl:template match="m:sSub">
    <mml:msub><xsl:apply-templates select="m:e | m:sub"/></mml:msub>
  </xsl:template>

  <xsl:template match="m:sSubSup">
    <mml:msubsup><xsl:apply-templates select="m:e"/><xsl:apply-templates select="m:sub"/><xsl:apply-templates select="m:sup"/></mml:msubsup>
  </xsl:template>

  <xsl:template match="m:rad">
    <xsl:choose>
      <xsl:when test="m:radPr/m:degHide[not(@m:val = '0' or @m:val = 'off')] or not(m:deg/*)">
        <mml:msqrt><xsl:apply-templates select="m:e/*"/></mml:msqrt>
      </xsl:when>
      <xsl:otherwise><mml:mroot><xsl:apply-templates select="m:e | m:deg"/></mml:mroot></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <!-- Delimiters: begChr, sepChr and endChr default to "(", "|" and ")". -->
  <xsl:template match="m:d">
    <xsl:variable name="separator">
      <xsl:choose>
        <xsl:when test="m:dPr/m:sepChr"><xsl:value-of select="m:dPr/m:sepChr/@m:val"/></xsl:when>
        <xsl:otherwise>|</xsl:otherwise>
      </xsl:choose>
    </xsl:variable>
    <mml:mrow>
      <mml:mo>
        <xsl:choose>
          <xsl:when test="m:dPr/m:begChr"><xsl:value-of select="m:dPr/m:begChr/@m:val"/></xsl:when>
          <xsl:otherwise>(</xsl:otherwise>
        </xsl:choose>
      </mml:mo>
      <xsl:for-each select="m:e">
        <xsl:if test="position() &gt; 1"><mml:mo><xsl:value-of select="$separator"/></mml:mo></xsl:if>
        <xsl:apply-templates select="."/>
      </xsl:for-each>
      <mml:mo>
        <xsl:choose>
          <xsl:when test="m:dPr/m:endChr"><xsl:value-of select="m:dPr/m:endChr/@m:val"/></xsl:when>
          <xsl:otherwise>)</xsl:otherwise>
        </xsl:choose>
      </mml:mo>
    </mml:mrow>
  </xsl:template>

  <xsl:template match="m:e | m:num | m:den | m:sub | m:sup | m:deg">
    <mml:mrow><xsl:apply-templates select="*"/></mml:mrow>
  </xsl:template>

  <xsl:template match="*[substring(local-name(), string-length(local-name()) - 1) = 'Pr']"/>

  <xsl:template match="*">
    <xsl:apply-templates select="*"/>
  </xsl:template>
</xsl:stylesheet>
