/*
 * Checks every fact in the loaded instance document against the element declarations of the loaded
 * schemas, and records one error code for each failed check in error maps kept per file. Facts are
 * the plain elements followed by the items inside each tuple. A tuple itself is checked only for
 * carrying a period type. For each fact, the matching declaration supplies the substitution group,
 * type, period type, abstract flag and nillable flag. These drive a fixed order of context, unit,
 * measure, precision/decimals, blank-value, numeric, date and boolean checks, most of them handed
 * to InsElementValidator. Any exception that escapes the per-fact loop is printed, and no later
 * facts are checked.
 */
using org.apache.log4j;
using org.apache.commons.lang;
using com.brarozo.xbrl.validator.datamodel;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.ElementValidators;
using java.util;
using StringBuilder = java.lang.StringBuilder;

namespace com.brarozo.xbrl.validator.process
{
  public partial class XBRLValidator : java.lang.Object, java.lang.Runnable
  {
    public virtual void validateInsElement()
    {
      XbrlValidatorLogger.log(Level.INFO, "Entering validateInsElement method of XBRLValidator...");
      // The validator gets the same localDAO as this object, so its checks follow the same
      // settings, such as the isIxbrl mode tested below.
      InsElementValidator insElmt = new InsElementValidator(this.localDAO);
      // Plain elements are added first and tuple items after them, in tuple order, so errors for
      // tuple items are recorded after those for top-level facts.
      ArrayList elements = new ArrayList();
      ((List) elements).addAll(this.instanceDocument.getArrElement());
      for (int tupleIndex = 0; tupleIndex < this.instanceDocument.getTupleElement().size(); ++tupleIndex)
      {
        Tuple tuple = (Tuple) this.instanceDocument.getTupleElement().get(tupleIndex);
        InsElement insElement = new InsElement();
        insElement.setLocalName(tuple.getLocalName());
        insElement.setPeriodType(tuple.getPeriodType());
        // The error map is fetched for each tuple, using the same escaped file name and detail
        // collection that errorFile uses further down.
        TreeMap fileErrors = ErrorModel.addFile(StringEscapeUtils.escapeHtml(this.instanceDocument.getFileName()), this.localErrorDetail);
        if (insElement.getPeriodType() != null)
          ErrorModel.addErrorCode("xbrl_tuple_invalidPeriodType", fileErrors, new StringBuilder().append(tuple.getLocalName().Substring(tuple.getLocalName().IndexOf(':') + 1)).append("!!").append(tuple.getLinenumber()).toString());
        ((List) elements).addAll(((Tuple)this.instanceDocument.getTupleElement().get(tupleIndex)).getTupleItem());
      }
      // periodType, abstractValue and nillable are declared outside the item loop, so they change
      // only when a declaration matches a fact.
      string periodType = null;
      string abstractValue = null;
      string nillable = "";
      // A value of -1 means no matching declaration. It is set back to -1 only inside schemas that
      // have at least one declaration.
      int elementIndex = -1;
      // One probe object is reused for every lookup. Only its name is set, so contains and indexOf
      // depend on how XsdElement defines equality. The exact name comparison on the next matching
      // step confirms the hit.
      XsdElement xsdElement = new XsdElement();
      TreeMap errorFile = ErrorModel.addFile(StringEscapeUtils.escapeHtml(this.instanceDocument.getFileName()), this.localErrorDetail);
      // MCA-specific and US-GAAP-specific findings go to separate detail collections under the
      // same escaped file name, so they can be reported apart from the general errors.
      TreeMap mcaErrorFile = ErrorModel.addFile(StringEscapeUtils.escapeHtml(this.instanceDocument.getFileName()), this.localErrorDetailMCA);
      TreeMap usgaapErrorFile = ErrorModel.addFile(StringEscapeUtils.escapeHtml(this.instanceDocument.getFileName()), this.localErrorDetailUSGGAP);
      try
      {
        for (int itemIndex = 0; itemIndex < ((List) elements).size(); ++itemIndex)
        {
          string qualifiedName = ((InsElement) ((List) elements).get(itemIndex)).getLocalName();
          // Strips the namespace prefix: "uk-gaap:Turnover" becomes "Turnover". With no colon,
          // IndexOf gives -1, plus 1 is 0, so the whole name is kept.
          string localName = qualifiedName.Substring(qualifiedName.IndexOf(':') + 1);
          string substitutionGroup = "";
          string elementType = "";
          xsdElement.setName(localName);
          // Schemas are searched in list order, and the breaks below stop at the first declaration
          // whose name matches exactly, so an earlier schema wins over a later one.
          for (int schemaIndex = 0; schemaIndex < this.arrSchemaDocument.size(); ++schemaIndex)
          {
            if (((SchemaDocument) this.arrSchemaDocument.get(schemaIndex)).getArrXsdElement().size() > 0)
            {
              // This is reset for each non-empty schema, so after the loop elementIndex reflects
              // the schema where the search ended.
              elementIndex = -1;
              if (((SchemaDocument) this.arrSchemaDocument.get(schemaIndex)).getArrXsdElement().contains(xsdElement))
              {
                elementIndex = ((SchemaDocument) this.arrSchemaDocument.get(schemaIndex)).getArrXsdElement().indexOf(xsdElement);
                if (java.lang.String.instancehelper_equals(localName, ((XsdElement)((SchemaDocument)this.arrSchemaDocument.get(schemaIndex)).getArrXsdElement().get(elementIndex)).getName()))
                {
                  substitutionGroup = ((XsdElement) ((SchemaDocument) this.arrSchemaDocument.get(schemaIndex)).getArrXsdElement().get(elementIndex)).getSubstitutionGroup();
                  elementType = ((XsdElement) ((SchemaDocument) this.arrSchemaDocument.get(schemaIndex)).getArrXsdElement().get(elementIndex)).getType();
                  periodType = ((XsdElement) ((SchemaDocument) this.arrSchemaDocument.get(schemaIndex)).getArrXsdElement().get(elementIndex)).getPeriodType();
                  abstractValue = ((XsdElement) ((SchemaDocument) this.arrSchemaDocument.get(schemaIndex)).getArrXsdElement().get(elementIndex)).getAbstrct();
                  nillable = ((XsdElement) ((SchemaDocument) this.arrSchemaDocument.get(schemaIndex)).getArrXsdElement().get(elementIndex)).getNillable();
                  // Types prefixed "xbrli:" or "num:" end the search with the type left as
                  // declared. They skip the inline enumeration check and the chkType mapping.
                  if (java.lang.String.instancehelper_startsWith(elementType, "xbrli:") || java.lang.String.instancehelper_startsWith(elementType, "num:"))
                    break;
                  // In inline XBRL mode, a fact of one of the four listed types, with or without
                  // the "uk-types:" prefix, has its reported value passed to checkEnumratedValue.
                  // A return of 1 records ixbrl_fact_valueInvalid, with the raw value included in
                  // the message.
                  if (this.localDAO.isIxbrl() && (java.lang.String.instancehelper_equals(elementType, "entityAccountsTypeItemType") || java.lang.String.instancehelper_equals(elementType, "reportPeriodItemType") || java.lang.String.instancehelper_equals(elementType, "entityFormItemType") || java.lang.String.instancehelper_equals(elementType, "fixedItemType") || java.lang.String.instancehelper_equals(elementType, "uk-types:entityAccountsTypeItemType") || java.lang.String.instancehelper_equals(elementType, "uk-types:reportPeriodItemType") || java.lang.String.instancehelper_equals(elementType, "uk-types:entityFormItemType") || java.lang.String.instancehelper_equals(elementType, "uk-types:fixedItemType")) && insElmt.checkEnumratedValue(((InsElement) ((List) elements).get(itemIndex)).getReportValue(), elementType) == 1)
                    ErrorModel.addErrorCode("ixbrl_fact_valueInvalid", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append("Value : ").append(((InsElement) ((List) elements).get(itemIndex)).getReportValue()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
                  // Every other type is mapped through chkType. The later checks compare
                  // elementType with literals such as "xbrli:monetaryItemType", so this mapping
                  // decides which of those checks run.
                  elementType = CommonElementValidator.chkType(elementType, this.localDAO);
                  break;
                }
              }
            }
          }
          // A fact with no declaration gets xbrl_fact_notdefine, and all of its remaining checks
          // are skipped.
          if (elementIndex == -1)
          {
            ErrorModel.addErrorCode("xbrl_fact_notdefine", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
            continue;
          }
          // The comparison is with the exact string "true", so a null abstractValue is never
          // reported.
          if (java.lang.String.instancehelper_equals(abstractValue, "true"))
            ErrorModel.addErrorCode("xbrl_fact_abstract", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
          // The context check result is read by substitution group. For items, 1 gives xbrl_fact_1
          // and 2 gives xbrl_fact_2. For tuples, 2 or 0 gives xbrl_fact_3. Other groups ignore it.
          // The variable is later reused for the unitRef result.
          int result = insElmt.chkContextRef((InsElement) ((List) elements).get(itemIndex), this.instanceDocument, periodType);
          if (java.lang.String.instancehelper_equals(substitutionGroup, "item") || java.lang.String.instancehelper_equals(substitutionGroup, "xbrli:item"))
          {
            if (result == 1)
              ErrorModel.addErrorCode("xbrl_fact_1", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
            else if (result == 2)
              ErrorModel.addErrorCode("xbrl_fact_2", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
          }
          else if (java.lang.String.instancehelper_equals(substitutionGroup, "tuple") || java.lang.String.instancehelper_equals(substitutionGroup, "xbrli:tuple"))
          {
            if (result == 2 || result == 0)
              ErrorModel.addErrorCode("xbrl_fact_3", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
          }
          // For monetary facts, the unit is found by comparing a probe Unit that has only its id
          // set. If there is no match, the fresh probe is kept. Any unit with a non-empty
          // denominator records xbrl_invalidunit together with the unitRef.
          if (java.lang.String.instancehelper_equals(elementType, "xbrli:monetaryItemType") || java.lang.String.instancehelper_equals(elementType, "monetaryItemType"))
          {
            Unit unit = new Unit();
            unit.setId(((InsElement) ((List) elements).get(itemIndex)).getUnitRef());
            if (this.instanceDocument.getArrUnit().contains(unit))
              unit = (Unit) this.instanceDocument.getArrUnit().get(this.instanceDocument.getArrUnit().indexOf(unit));
            if (!java.lang.String.instancehelper_equals(unit.getUnitDenominator(), "") && !java.lang.String.instancehelper_equals(unit.getUnitDenominator(), null))
              ErrorModel.addErrorCode("xbrl_invalidunit", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append(" unitRef : ").append(unit.getId()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
          }
          // A QName-typed fact whose value fails chkValuePrefix against the instance document is
          // reported as xbrl_QNamed_FactValue.
          if (java.lang.String.instancehelper_equals(elementType, "xbrli:QNameItemType") && !insElmt.chkValuePrefix((InsElement) ((List) elements).get(itemIndex), this.instanceDocument))
            ErrorModel.addErrorCode("xbrl_QNamed_FactValue", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
          // chkMeasureBasedElementValue either returns a related fact from the linkbases and
          // schemas or returns null. Only a returned fact leads to the unit comparison that
          // follows.
          InsElement measureElement = insElmt.chkMeasureBasedElementValue((InsElement) ((List) elements).get(itemIndex), this.arrLinkbaseDocument, this.instanceDocument, this.arrSchemaDocument);
          if (measureElement != null)
          {
            Unit sourceUnit = null;
            Unit targetUnit = null;
            // When both facts use the same unitRef, the units are the same object and are not
            // compared. Otherwise both units are looked up by id.
            if (!java.lang.String.instancehelper_equals(measureElement.getUnitRef(), ((InsElement)((List)elements).get(itemIndex)).getUnitRef()))
            {
              List arrUnit = this.instanceDocument.getArrUnit();
              for (int unitIndex = 0; unitIndex < arrUnit.size(); ++unitIndex)
              {
                // The id of each unit is tested against the related fact's unitRef first. The two
                // unitRefs differ, so one unit can fill only one of the two slots.
                if (java.lang.String.instancehelper_equals(((Unit) arrUnit.get(unitIndex)).getId(), measureElement.getUnitRef()))
                  sourceUnit = (Unit) arrUnit.get(unitIndex);
                else if (java.lang.String.instancehelper_equals(((Unit) arrUnit.get(unitIndex)).getId(), ((InsElement)((List)elements).get(itemIndex)).getUnitRef()))
                  targetUnit = (Unit) arrUnit.get(unitIndex);
                // The loop stops as soon as both units are found. If either one is missing, no
                // alias error can be raised.
                if (sourceUnit != null && targetUnit != null)
                  break;
              }
            }
            // The units differ if either measure list does not contain all of the other unit's
            // entries or has a different size. A source of [iso4217:USD] against a target of
            // [iso4217:USD] passes. Against [iso4217:EUR], it records xbrl_measure_essence_alias.
            if (sourceUnit != null && targetUnit != null && (!sourceUnit.getMeasureTxt1().containsAll(targetUnit.getMeasureTxt1()) || sourceUnit.getMeasureTxt1().size() != targetUnit.getMeasureTxt1().size() || !sourceUnit.getMeasureTxt2().containsAll(targetUnit.getMeasureTxt2()) || sourceUnit.getMeasureTxt2().size() != targetUnit.getMeasureTxt2().size()))
              ErrorModel.addErrorCode("xbrl_measure_essence_alias", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
          }
          // chkMeasure writes its own findings straight into the general and US-GAAP maps. No
          // result is read here.
          insElmt.chkMeasure((InsElement) ((List) elements).get(itemIndex), this.instanceDocument, errorFile, usgaapErrorFile);
          // From here on, result holds the unitRef check instead of the context check.
          result = insElmt.chkUnitRef((InsElement) ((List) elements).get(itemIndex), this.instanceDocument);
          // This stays -1 unless decimals are actually checked, for numeric item facts that are
          // not nil.
          int decimalsResult = -1;
          // Numeric items get the precision, unitRef and decimals checks. For every other fact, a
          // unitRef result of 2 or 0 records xbrl_fact_8 instead.
          if ((java.lang.String.instancehelper_equals(substitutionGroup, "item") || java.lang.String.instancehelper_equals(substitutionGroup, "xbrli:item")) && (elementType != null && !java.lang.String.instancehelper_equals(elementType, "") && isNumeric(elementType)))
          {
            // Two cases record the same code: no precision flag while a decimals attribute name is
            // present, or a precision flag on a fact whose xsi:nil is "true".
            if (!((InsElement) ((List) elements).get(itemIndex)).isPrecisionflag() && ((InsElement) ((List) elements).get(itemIndex)).getDecimalsAttributeName() != null)
              ErrorModel.addErrorCode("xbrl_2.1_4.6.3", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
            else if (((InsElement) ((List) elements).get(itemIndex)).isPrecisionflag() && java.lang.String.instancehelper_equals(((InsElement) ((List) elements).get(itemIndex)).getXsiNil(), "true"))
              ErrorModel.addErrorCode("xbrl_2.1_4.6.3", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
            // For numeric items, a unitRef result of 1 maps to xbrl_fact_4 and 2 maps to
            // xbrl_fact_5. Any other value adds nothing.
            if (result == 1)
              ErrorModel.addErrorCode("xbrl_fact_4", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
            else if (result == 2)
              ErrorModel.addErrorCode("xbrl_fact_5", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
            // Decimals are checked only for facts not marked xsi:nil "true". Results 1 to 5 map in
            // order to xbrl_fact_6, xbrl_fact_7, xbrl_fact_10, xbrl_Pricision_Nil_3 and
            // xbrl_Pricision_Nil_2. Any other result adds no error.
            if (!java.lang.String.instancehelper_equals(((InsElement) ((List) elements).get(itemIndex)).getXsiNil(), "true"))
            {
              decimalsResult = insElmt.chkDecimals((InsElement) ((List) elements).get(itemIndex));
              if (decimalsResult == 1)
                ErrorModel.addErrorCode("xbrl_fact_6", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
              else if (decimalsResult == 2)
                ErrorModel.addErrorCode("xbrl_fact_7", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
              else if (decimalsResult == 3)
                ErrorModel.addErrorCode("xbrl_fact_10", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
              else if (decimalsResult == 4)
                ErrorModel.addErrorCode("xbrl_Pricision_Nil_3", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
              else if (decimalsResult == 5)
                ErrorModel.addErrorCode("xbrl_Pricision_Nil_2", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
            }
          }
          else if (result == 2 || result == 0)
            ErrorModel.addErrorCode("xbrl_fact_8", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
          // A null or empty value is reported only when neither the fact's xsi:nil nor the
          // declaration's nillable flag is "true". The continue skips the numeric, date and
          // boolean checks, which all need a value.
          if (!java.lang.String.instancehelper_equals(((InsElement) ((List) elements).get(itemIndex)).getXsiNil(), "true") && !java.lang.String.instancehelper_equals(nillable, "true") && (((InsElement) ((List) elements).get(itemIndex)).getReportValue() == null || java.lang.String.instancehelper_equals(((InsElement) ((List) elements).get(itemIndex)).getReportValue(), "")))
          {
            ErrorModel.addErrorCode("xbrl_reportvalue_blank", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
            continue;
          }
          // For numeric types, chkReportValue runs only when chkduplicate_item returns 0. An
          // exception from either call is caught here, so the loop goes on to the next checks and
          // facts.
          if (isNumeric(elementType))
          {
            try
            {
              if (insElmt.chkduplicate_item((InsElement) ((List) elements).get(itemIndex), this.instanceDocument) == 0)
                insElmt.chkReportValue((InsElement) ((List) elements).get(itemIndex), errorFile, mcaErrorFile, this.arrSchemaDocument, elementType);
            }
            catch (System.Exception)
            {
              // A thrown exception counts as a value format error, unless the fact is nil.
              if (!java.lang.String.instancehelper_equals(((InsElement) ((List) elements).get(itemIndex)).getXsiNil(), "true"))
                ErrorModel.addErrorCode("xbrl_reportvalue_format", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
            }
          }
          // Date values must match four digits, a hyphen, two digits, a hyphen, two digits as a
          // whole string, so a one-digit month fails. Boolean-typed facts, on the next branch,
          // accept only the exact strings "true" or "false".
          if (java.lang.String.instancehelper_endsWith(elementType, ":dateItemType") && ((InsElement) ((List) elements).get(itemIndex)).getReportValue() != null && !java.lang.String.instancehelper_equals(((InsElement) ((List) elements).get(itemIndex)).getReportValue(), ""))
          {
            if (!java.lang.String.instancehelper_matches(((InsElement) ((List) elements).get(itemIndex)).getReportValue(), "\\d{4}-\\d{2}-\\d{2}"))
              ErrorModel.addErrorCode("xbrl_reportvalue_date", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append(" value : ").append(((InsElement) ((List) elements).get(itemIndex)).getReportValue()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
          }
          else if (java.lang.String.instancehelper_endsWith(elementType, ":booleanItemType") && ((InsElement) ((List) elements).get(itemIndex)).getReportValue() != null && !java.lang.String.instancehelper_equals(((InsElement) ((List) elements).get(itemIndex)).getReportValue(), "") && !java.lang.String.instancehelper_equals(((InsElement) ((List) elements).get(itemIndex)).getReportValue(), "true") && !java.lang.String.instancehelper_equals(((InsElement) ((List) elements).get(itemIndex)).getReportValue(), "false"))
            ErrorModel.addErrorCode("xbrl_reportvalue_boolean", errorFile, new StringBuilder().append(((InsElement) ((List) elements).get(itemIndex)).getLocalName()).append("!!").append(((InsElement) ((List) elements).get(itemIndex)).getLinenumber()).toString());
        }
      }
      catch (System.Exception ex)
      {
        // The exception is only printed and not rethrown. Errors recorded so far are kept, but
        // facts after the failing one are not checked.
        java.lang.Throwable.instancehelper_printStackTrace(ex);
      }
      // This line is reached after a normal finish and also after a caught exception, so the exit
      // message does not mean every fact was checked.
      XbrlValidatorLogger.log(Level.INFO, "Exiting validateInsElement method of XBRLValidator.");
    }
  }
}
