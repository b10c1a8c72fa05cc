/*
 * Runs the dimensional checks on XBRL contexts: segment and scenario children, explicit and typed
 * members, and dimension-default arcs. It checks them against the parsed schema and linkbase
 * documents that the LocalDAO given to the constructor exposes. Each check is a stand-alone method
 * that returns an int of 0 or 1, and the meaning of 1 differs between methods (a failed lookup in
 * some, a detected condition in others), so callers must read each one. getLabel is the only
 * helper shared inside the class: USGAAPDimensionItem calls it to turn a dimension id into locator
 * labels before scanning arcs.
 */
namespace com.brarozo.xbrl.validator.ElementValidators{
using System;
using com.brarozo.xbrl.validator.dao;
using org.apache.log4j;
public class SegmentValidator : java.lang.Object
{
internal string name = "";
internal global::java.util.ArrayList localname = (global::java.util.ArrayList)null;
internal global::java.util.ArrayList dimension = (global::java.util.ArrayList)null;
internal global::java.util.ArrayList value = (global::java.util.ArrayList)null;
internal global::java.util.ArrayList tlocalname = (global::java.util.ArrayList)null;
internal global::java.util.ArrayList tdimension = (global::java.util.ArrayList)null;
/// <summary>
/// Supplies the schema document list and linkbase document list that the lookup checks scan; it is
/// set once in the constructor and never replaced.
/// </summary>
private global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO;
private static global::org.apache.log4j.Logger logger;

/// <summary>
/// Returns the labels of every locator whose href fragment (the part after the first '#') equals
/// dimensionValue, ignoring case, in locator order and with duplicates kept. For example, href
/// "a.xsd#us-gaap_Seg" matches "US-GAAP_SEG". An empty list comes back when nothing matches.
/// </summary>
public virtual global::java.util.List getLabel(global::java.util.ArrayList arrLocator, string dimensionValue) 
{
global::java.util.ArrayList arry = new global::java.util.ArrayList();
for(int j = 0;j < arrLocator.size();j++)
{
// 35 is '#'. If the href has no '#', indexOf gives -1, so the substring starts at 0 and the whole
// href is compared.
string lableName = java.lang.String.instancehelper_substring(((global::com.brarozo.xbrl.validator.dao.Locator)arrLocator.get(j)).getHref(), java.lang.String.instancehelper_indexOf(((global::com.brarozo.xbrl.validator.dao.Locator)arrLocator.get(j)).getHref(), 35) + 1);
if(java.lang.String.instancehelper_equalsIgnoreCase(dimensionValue, lableName))
{
((global::java.util.List)arry).add((object)((global::com.brarozo.xbrl.validator.dao.Locator)arrLocator.get(j)).getLabel());
}


}
return (global::java.util.List)arry;
}

static SegmentValidator()
{
    logger = global::org.apache.log4j.Logger.getLogger((global::java.lang.Class)ikvm.@internal.ClassLiteral<global::com.brarozo.xbrl.validator.ElementValidators.SegmentValidator>.Value);
}

/// <summary>
/// Each instance gets its own fresh lists, so validators built on the same LocalDAO do not share
/// them.
/// </summary>
public SegmentValidator(global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
{
    this.localname = (global::java.util.ArrayList)new global::java.util.ArrayList();
    this.dimension = (global::java.util.ArrayList)new global::java.util.ArrayList();
    this.value = (global::java.util.ArrayList)new global::java.util.ArrayList();
    this.tlocalname = (global::java.util.ArrayList)new global::java.util.ArrayList();
    this.tdimension = (global::java.util.ArrayList)new global::java.util.ArrayList();
    this.localDAO = localDAO;
}

/// <summary>
/// Looks up the schema element named by tdim and checks that its typedDomainRef points at an
/// element id that exists. It returns 0 when such a target is found for some element with that
/// name. It returns 1 when none is found, including when no element has that name at all.
/// </summary>
public virtual int chkTypedMemberNotTypedDimensionError(string tdim) 
{
    logger.log((global::org.apache.log4j.Priority)global::org.apache.log4j.Level.INFO, (object)"Entering chkTypedMemberNotTypedDimensionError method,which takes String as parameter, of SegmentValidator");
    // 58 is ':'. The prefix is dropped, so "ex:Dim" becomes "Dim", and a name without a colon is
    // kept whole.
    string expName = java.lang.String.instancehelper_substring(tdim, java.lang.String.instancehelper_indexOf(tdim, 58) + 1);
    global::java.lang.Boolean flagelementFound = global::java.lang.Boolean.valueOf(false);
    global::java.util.List arrSchemaDocument = this.localDAO.getArrSchemaDocument();
    for(int i = 0;i < arrSchemaDocument.size();i++)
    {
    for(int j = 0;j < ((global::com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().size();j++)
    {
    if(java.lang.String.instancehelper_equals(expName, (object)((global::com.brarozo.xbrl.validator.dao.XsdElement)((global::com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(j)).getName()))
    {
    string typedDomainRef = ((global::com.brarozo.xbrl.validator.dao.XsdElement)((global::com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(j)).getTypedDomainRef();
    string typedDomainRef_fileName = null;
    // A file name is taken only when '#' sits after position 0. So "dom.xsd#ex_Dom" gives file
    // "dom.xsd", while "#ex_Dom" or a ref with no '#' leaves it null and makes the search fall
    // back to the element's own schema document.
    if(!java.lang.String.instancehelper_equals(typedDomainRef, (object)"") && java.lang.String.instancehelper_indexOf(typedDomainRef, 35) > 0)
    {
    typedDomainRef_fileName = java.lang.String.instancehelper_substring(typedDomainRef, 0, java.lang.String.instancehelper_indexOf(typedDomainRef, 35));
    }
    
    // With "dom.xsd#ex_Dom" this gives "ex_Dom". With no '#' the whole ref is used as the id.
    string typedDomainRef_id = java.lang.String.instancehelper_substring(typedDomainRef, java.lang.String.instancehelper_indexOf(typedDomainRef, 35) + 1);
    if(typedDomainRef_fileName != null)
    {
    for(int k = 0;k < arrSchemaDocument.size();k++)
    {
    if(java.lang.String.instancehelper_equals(typedDomainRef_fileName, (object)((global::com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(k)).getFileName()))
    {
    for(int l = 0;l < ((global::com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(k)).getArrXsdElement().size();l++)
    {
    if(java.lang.String.instancehelper_equals(typedDomainRef_id, (object)((global::com.brarozo.xbrl.validator.dao.XsdElement)((global::com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(k)).getArrXsdElement().get(l)).getId()))
    {
    flagelementFound = global::java.lang.Boolean.valueOf(true);
    // The break only leaves the innermost loop, so scanning goes on. The flag stays true once it
    // is set, so the result is unchanged.
    break;
    }
    
    }
    
    }
    
    }

    }
    else
    {
    for(int l = 0;l < ((global::com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().size();l++)
    {
    if(java.lang.String.instancehelper_equals(typedDomainRef_id, (object)((global::com.brarozo.xbrl.validator.dao.XsdElement)((global::com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(l)).getId()))
    {
    flagelementFound = global::java.lang.Boolean.valueOf(true);
    break;
    }
    
    }
    
    }
    
    }
    
    }
    
    }

    if(flagelementFound.booleanValue() == false)
    {
    logger.log((global::org.apache.log4j.Priority)global::org.apache.log4j.Level.INFO, (object)"Exiting for if statement chkTypedMemberNotTypedDimensionError method,which takes Strings as parameter, of SegmentValidator,return 1");
    return 1;
    }
    
    logger.log((global::org.apache.log4j.Priority)global::org.apache.log4j.Level.INFO, (object)"Exiting for if statement chkTypedMemberNotTypedDimensionError method,which takes String as parameter, of SegmentValidator,return 0");
    return 0;
}

/// <summary>
/// Turns a QName into a schema id by swapping ':' for '_' ("ex:Dim" becomes "ex_Dim") and looks for
/// an element with that id whose substitution group is one of the three accepted dimensionItem
/// spellings. It returns 0 only when such an element is found. It returns 1 when no element has the
/// id or when none of the matching elements is a dimension item.
/// </summary>
public virtual int checkSegment(string s) 
{
    logger.log((global::org.apache.log4j.Priority)global::org.apache.log4j.Level.INFO, (object)"Entering if statement checkSegment method,which takes String as parameter, of SegmentValidator.");
    int dimensionFound = (int)0;
    int dimensionTagFound = (int)0;
    global::java.util.List arrSchemaDocument = this.localDAO.getArrSchemaDocument();
    string Id = java.lang.String.instancehelper_replace(s, ':', '_');
    for(int i = 0;i < arrSchemaDocument.size();i++)
    {
    // Schema documents with no element list are skipped rather than dereferenced.
    if((object)((global::com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement() != null)
    {
    for(int j = 0;j < ((global::com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().size();j++)
    {
    if(java.lang.String.instancehelper_equals(Id, (object)((global::com.brarozo.xbrl.validator.dao.XsdElement)((global::com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(j)).getId()))
    {
    dimensionTagFound = (int)1;
    if(java.lang.String.instancehelper_equals(((global::com.brarozo.xbrl.validator.dao.XsdElement)((global::com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(j)).getSubstitutionGroup(), (object)"dimensionItem") || java.lang.String.instancehelper_equals(((global::com.brarozo.xbrl.validator.dao.XsdElement)((global::com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(j)).getSubstitutionGroup(), (object)"xbrldi:dimensionItem") || java.lang.String.instancehelper_equals(((global::com.brarozo.xbrl.validator.dao.XsdElement)((global::com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(j)).getSubstitutionGroup(), (object)"xbrldt:dimensionItem"))
    {
    dimensionFound = (int)1;
    // This leaves only the element loop. The check below then stops the document loop, so the
    // first dimension item found ends the search.
    break;
    }
    
    }
    
    }
    
    }
    
    if(dimensionFound != (int)0)
    {
    break;
    }
    
    }

    // dimensionFound is only set after dimensionTagFound, so in practice this returns 1 exactly
    // when no matching element is a dimension item.
    if(dimensionFound == (int)0 || dimensionTagFound == (int)0)
    {
    logger.log((global::org.apache.log4j.Priority)global::org.apache.log4j.Level.INFO, (object)"Exiting for if statement checkSegment method,which takes Strings as parameter, of SegmentValidator,return 1");
    return 1;
    }
    
    logger.log((global::org.apache.log4j.Priority)global::org.apache.log4j.Level.INFO, (object)"Exiting for if statement checkSegment method,which takes Strings as parameter, of SegmentValidator,return 0");
    return 0;
}

/// <summary>
/// Accepts only the exact node names "xbrldi:explicitMember" and "#text", the DOM name for
/// whitespace text nodes, by returning 0. Any other name, including a typed member, returns 1.
/// </summary>
public virtual int chkUSGAAPDimension(string dimensionName) 
{
    if(!java.lang.String.instancehelper_equals(dimensionName, (object)"xbrldi:explicitMember") && !java.lang.String.instancehelper_equals(dimensionName, (object)"#text"))
    {
    return (int)1;
    }
    
    return (int)0;
}

/// <summary>
/// Returns 0 when the value has a colon and its first colon is neither the first nor the last
/// character. For example "us-gaap:Seg" gives 0, while ":Seg", "Seg:" and "Seg" give 1.
/// </summary>
public virtual int chkUSGAAPDimensionValue(string dimensionValue) 
{
    if(dimensionValue.Contains(":") && java.lang.String.instancehelper_indexOf(dimensionValue, 58) != (int)0 && java.lang.String.instancehelper_indexOf(dimensionValue, 58) != java.lang.String.instancehelper_length(dimensionValue) - 1)
    {
    return (int)0;
    }
    
    return (int)1;
}

/// <summary>
/// Returns 0 when some definitionLink in any linkbase has a dimension-default arc whose "from"
/// label belongs to a locator pointing at dimensionValue. It returns 1 otherwise. The value is
/// first converted to id form ("us-gaap:Seg" becomes "us-gaap_Seg") so that it can be compared with
/// href fragments.
/// </summary>
public virtual int USGAAPDimensionItem(string dimensionValue) 
{
    int expFlag = (int)0;
    dimensionValue = java.lang.String.instancehelper_replace(dimensionValue, ':', '_');
    global::java.util.List linkbaseDocumentList = this.localDAO.getArrLinkbaseDocument();
    for(int i = 0;i < linkbaseDocumentList.size();i++)
    {
    global::java.util.ArrayList arrExtendedLinks = ((global::com.brarozo.xbrl.validator.dao.LinkbaseDocument)linkbaseDocumentList.get(i)).getArrExtendedLink();
    for(int j = 0;j < arrExtendedLinks.size();j++)
    {
    if(((global::com.brarozo.xbrl.validator.dao.ExtendedLink)arrExtendedLinks.get(j)).getLocalName().Contains("definitionLink"))
    {
    // getLabel compares case-insensitively, so labels are found even when the id's case differs.
    // If the list is empty, no arcs are examined for this link.
    global::java.util.List lables = this.getLabel(((global::com.brarozo.xbrl.validator.dao.ExtendedLink)arrExtendedLinks.get(j)).getArrLocators(), dimensionValue);
    for(int k = 0;k < lables.size();k++)
    {
    global::java.util.ArrayList arrArcs = ((global::com.brarozo.xbrl.validator.dao.ExtendedLink)arrExtendedLinks.get(j)).getArrArcs();
    for(int l = 0;l < arrArcs.size();l++)
    {
    try 
    {
    // Both the label match and the arcrole are exact, case-sensitive comparisons. A single
    // matching arc is enough, and later arcs cannot clear the flag.
    if(lables.get(k) != null && java.lang.String.instancehelper_equals((string)lables.get(k), (object)((global::com.brarozo.xbrl.validator.dao.Arcs)arrArcs.get(l)).getFrom()) && java.lang.String.instancehelper_equals(((global::com.brarozo.xbrl.validator.dao.Arcs)arrArcs.get(l)).getArcRole(), (object)"http://xbrl.org/int/dim/arcrole/dimension-default"))
    {
    expFlag = (int)1;
    }
    else
    {
    continue;
    }
    
    }
    catch (global::System.Exception __ex)
    {
    // The caught exception is mapped so that it can be tested as a Java exception. Non-Java
    // exceptions are rethrown, while Java ones print a trace and make the whole check report 1.
    global::System.Exception e = global::ikvm.runtime.Util.mapException(__ex);
    if(!(e is global::java.lang.Exception))
    {
    throw;
    }
    global::java.lang.Throwable.instancehelper_printStackTrace(e);
    return (int)1;
    }
    }
    
    }
    
    }
    
    }
    
    }

    if(expFlag != (int)0)
    {
    return (int)0;
    }
    
    return (int)1;
}

/// <summary>
/// Returns 1 only when both the context's own segment and the entity's segment have a name set and
/// contain no members. It returns 0 when either has members or lacks a name.
/// </summary>
public virtual int chkSegmentBlank(global::com.brarozo.xbrl.validator.dao.Context context) 
{
    if(context.getSegm().getName() != null && context.getSegm().getArrExplicitMember().size() == (int)0 && context.getEntity().getSegment().getName() != null && context.getEntity().getSegment().getArrExplicitMember().size() == (int)0)
    {
    return (int)1;
    }
    
    return (int)0;
}

/// <summary>
/// Looks only at the entity's segment. It returns 1 as soon as a member whose local name contains
/// "typedMember" carries more than one entry in its typed dimension map, and returns 0 otherwise.
/// </summary>
public virtual int chkTypedMember(global::com.brarozo.xbrl.validator.dao.Context context) 
{
    for(int i = 0;i < context.getEntity().getSegment().getArrExplicitMember().size();i++)
    {
    if(((global::com.brarozo.xbrl.validator.dao.ExplicitMember)context.getEntity().getSegment().getArrExplicitMember().get(i)).getLocalName().Contains("typedMember") && ((global::com.brarozo.xbrl.validator.dao.ExplicitMember)context.getEntity().getSegment().getArrExplicitMember().get(i)).getTypedDimension().size() > (int)1)
    {
    return (int)1;
    }
    
    }
    
    return (int)0;
}

/// <summary>
/// Uses substring tests, so prefixed names such as "xbrldi:explicitMember" pass. It returns 1 only
/// when the name contains none of the three accepted forms.
/// </summary>
public virtual int chkSegamentNameSpaceInvalid(global::com.brarozo.xbrl.validator.dao.ExplicitMember explicitMember) 
{
    if(!explicitMember.getLocalName().Contains("explicitMember") && !explicitMember.getLocalName().Contains("typedMember") && !explicitMember.getLocalName().Contains("#text"))
    {
    return (int)1;
    }
    
    return (int)0;
}

/// <summary>
/// Scans the list passed in, not the LocalDAO. It returns 1 when an element with exactly this name
/// has substitution group exactly "xbrli:item", so an unprefixed "item" does not count.
/// </summary>
public virtual int chkSegmentSubstitutiongrp(string name, global::java.util.List arrSchemaDocument) 
{
    for(int i = 0;i < arrSchemaDocument.size();i++)
    {
    global::java.util.List sadList = ((global::com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement();
    for(int j = 0;j < sadList.size();j++)
    {
    if(java.lang.String.instancehelper_equals(name, (object)((global::com.brarozo.xbrl.validator.dao.XsdElement)sadList.get(j)).getName()) && java.lang.String.instancehelper_equals(((global::com.brarozo.xbrl.validator.dao.XsdElement)sadList.get(j)).getSubstitutionGroup(), (object)"xbrli:item"))
    {
    return (int)1;
    }
    
    }
    
    }
    
    return (int)0;
}

/// <summary>
/// Returns 1 when the entity segment's type text contains "scenario", meaning a scenario is held
/// where a segment is read.
/// </summary>
public virtual int chkScenario(global::com.brarozo.xbrl.validator.dao.Context context) 
{
    if(context.getEntity().getSegment().getType().Contains("scenario"))
    {
    return (int)1;
    }
    
    return (int)0;
}

/// <summary>
/// Returns 1 when the context's own segment holder is typed as a segment.
/// </summary>
public virtual int chkOutsideSegment(global::com.brarozo.xbrl.validator.dao.Context context) 
{
    if(context.getSegm().getType().Contains("segment"))
    {
    return (int)1;
    }
    
    return (int)0;
}

/// <summary>
/// Combines both holders: it returns 1 if either the context's own holder or the entity's segment
/// is typed as a scenario.
/// </summary>
public virtual int USGAAPChkScenario(global::com.brarozo.xbrl.validator.dao.Context context) 
{
    if(context.getSegm().getType().Contains("scenario") || context.getEntity().getSegment().getType().Contains("scenario"))
    {
    return (int)1;
    }
    
    return (int)0;
}
}

}
