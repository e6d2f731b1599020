<?xml version="1.0" encoding="utf-8"?>
<!-- Stands in for the phone SDK's build step: writes a .xaml's x:Class as a partial class with a field for
     each x:Name and an InitializeComponent that loads the .xaml and finds those fields in it. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml">
	<xsl:output method="text" />
	<xsl:param name="ns" />
	<xsl:param name="file" />
	<xsl:template name="type">
		<xsl:choose>
			<xsl:when test="starts-with(namespace-uri(), 'clr-namespace:')">
				<xsl:value-of select="substring-before(substring-after(namespace-uri(), 'clr-namespace:'), ';')" />
			</xsl:when>
			<xsl:otherwise>System.Windows.Controls</xsl:otherwise>
		</xsl:choose>
		<xsl:value-of select="concat('.', local-name())" />
	</xsl:template>
	<xsl:template match="/*">
		<xsl:text>namespace </xsl:text><xsl:value-of select="$ns" />
{
	public partial class <xsl:value-of select="substring-after(@x:Class, concat($ns, '.'))" />
	{
<xsl:for-each select="//*[@x:Name]">		internal <xsl:call-template name="type" /><xsl:value-of select="concat(' ', @x:Name)" />;
</xsl:for-each>
		public void InitializeComponent()
		{
			System.Windows.Application.LoadComponent(this, new System.Uri("/<xsl:value-of select="concat($ns, ';component/', $file)" />", System.UriKind.Relative));
<xsl:for-each select="//*[@x:Name]"><xsl:value-of select="concat('&#9;&#9;&#9;', @x:Name, ' = (')" /><xsl:call-template name="type" />)FindName("<xsl:value-of select="@x:Name" />");
</xsl:for-each>
		}
	}
}
</xsl:template>
</xsl:stylesheet>
