<?xml version="1.0" encoding="UTF-8"?>
<!-- Cadena original de los CFDI que escribe el programa (comprobante 3.3/4.0, complementos de pago y de nómina), escrita para
     este proyecto en lugar de la hoja del SAT: "||", los valores de los atributos del comprobante y de todos sus nodos en el
     orden del documento separados por "|" (con los espacios normalizados), y "||". No entran el Sello ni el Certificado del
     comprobante, los atributos xsi, el TimbreFiscalDigital ni la Addenda. El sustituto stubs/Pac calcula la misma cadena
     para revisar el Sello. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:tfd="http://www.sat.gob.mx/TimbreFiscalDigital">
  <xsl:output method="text" version="1.0" encoding="UTF-8" indent="no"/>
  <xsl:template match="/">|<xsl:apply-templates select="*"/>||</xsl:template>
  <xsl:template match="*">
    <xsl:for-each select="@*[namespace-uri() != 'http://www.w3.org/2001/XMLSchema-instance' and local-name() != 'schemaLocation']">
      <xsl:if test="not(count(../ancestor::*) = 0 and (local-name() = 'Sello' or local-name() = 'Certificado'))">|<xsl:value-of select="normalize-space(.)"/></xsl:if>
    </xsl:for-each>
    <xsl:apply-templates select="*"/>
  </xsl:template>
  <xsl:template match="*[local-name() = 'Addenda'] | tfd:TimbreFiscalDigital"/>
</xsl:stylesheet>
