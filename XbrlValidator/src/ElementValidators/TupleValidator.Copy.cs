/*
 * Detects duplicate tuples and duplicate items in a parsed instance document. chkduplicate_tuple
 * compares a tuple's child items with those of each tuple in the instance, and chktuple_item
 * counts instance items that share a context, unit and local name with a given item. Both return 1
 * when a duplicate is found and 0 otherwise, and they log entry and exit at INFO level.
 */
using org.apache.log4j;
using System;
using com.brarozo.xbrl.validator.dao;
using IKVM.Attributes;
using IKVM.Runtime;
namespace com.brarozo.xbrl.validator.ElementValidators{
public class TupleValidator : java.lang.Object
{
internal string localname = (string)"";
internal global::java.util.ArrayList tupleitem = (global::java.util.ArrayList)new global::java.util.ArrayList();
private static global::org.apache.log4j.Logger logger;

static TupleValidator()
{
    logger = global::org.apache.log4j.Logger.getLogger((global::java.lang.Class)ikvm.@internal.ClassLiteral<global::com.brarozo.xbrl.validator.ElementValidators.TupleValidator>.Value);
}

public TupleValidator()
{
}

/// <summary>
/// Returns 1 when some instance tuple contains an equal item for every item of ins, with equality
/// decided by InsElement.equals. Extra items in the other tuple do not matter: ins {a,b} matches
/// {a,b,c}. The tuples' own local names are not compared.
/// </summary>
public virtual int chkduplicate_tuple(global::com.brarozo.xbrl.validator.dao.Tuple ins, global::com.brarozo.xbrl.validator.dao.InstanceDocument inobj) 
{
    logger.log((global::org.apache.log4j.Priority)global::org.apache.log4j.Level.INFO, (object)"Entering chkduplicate_tuple method,which takes Tuple and InstanceDocument as parameter, of TupleValidator");
    int tupleItemCount = (int)0;
    // A tuple with an empty local name is never reported and falls through to 0.
    if(!java.lang.String.instancehelper_equals(ins.getLocalName(), (object)""))
    {
    for(int i = 0;i < inobj.getTupleElement().size();i++)
    {
    // The count restarts for each candidate tuple, so matches from different tuples never add up.
    tupleItemCount = (int)0;
    for(int k = 0;k < ins.getTupleItem().size();k++)
    {
    for(int j = 0;j < ((global::com.brarozo.xbrl.validator.dao.Tuple)inobj.getTupleElement().get(i)).getTupleItem().size();j++)
    {
    if(((global::com.brarozo.xbrl.validator.dao.InsElement)ins.getTupleItem().get(k)).equals((object)((global::com.brarozo.xbrl.validator.dao.Tuple)inobj.getTupleElement().get(i)).getTupleItem().get(j)))
    {
    tupleItemCount++;
    // Stops after the first match, so each item of ins counts at most once per candidate tuple.
    break;
    }
    
    }

    }
    
    // The non-zero test keeps a tuple with no items from matching every tuple.
    if(tupleItemCount == ins.getTupleItem().size() && tupleItemCount != (int)0)
    {
    logger.log((global::org.apache.log4j.Priority)global::org.apache.log4j.Level.INFO, (object)"Exiting chkduplicate_tuple method,which takes Tuple and InstanceDocument as parameter, of TupleValidator,return 1");
    return 1;
    }
    
    }
    
    }
    
    logger.log((global::org.apache.log4j.Priority)global::org.apache.log4j.Level.INFO, (object)"Exiting chkduplicate_tuple method,which takes Tuple and InstanceDocument as parameter, of TupleValidator,return 0");
    return 0;
}

/// <summary>
/// Counts instance items whose contextRef, unitRef and local name all equal those of the given
/// item, using exact case-sensitive string comparison. It returns 1 if there is at least one such
/// item, and 0 if there is none or the instance has no item list.
/// </summary>
public virtual int chktuple_item(global::com.brarozo.xbrl.validator.dao.InsElement @in, global::com.brarozo.xbrl.validator.dao.InstanceDocument inobj) 
{
    logger.log((global::org.apache.log4j.Priority)global::org.apache.log4j.Level.INFO, (object)"Entering chktuple_item method,which takes InsElement and InstanceDocument as parameter, of TupleValidator");
    int count = (int)0;
    if((object)inobj.getArrElement() != null)
    {
    for(int i = 0;i < inobj.getArrElement().size();i++)
    {
    if(java.lang.String.instancehelper_equals(@in.getContextRef(), (object)((global::com.brarozo.xbrl.validator.dao.InsElement)inobj.getArrElement().get(i)).getContextRef()) && java.lang.String.instancehelper_equals(@in.getUnitRef(), (object)((global::com.brarozo.xbrl.validator.dao.InsElement)inobj.getArrElement().get(i)).getUnitRef()) && java.lang.String.instancehelper_equals(@in.getLocalName(), (object)((global::com.brarozo.xbrl.validator.dao.InsElement)inobj.getArrElement().get(i)).getLocalName()))
    {
    count++;
    }
    
    }
    
    }
    
    if(count > (int)0)
    {
    logger.log((global::org.apache.log4j.Priority)global::org.apache.log4j.Level.INFO, (object)"Exiting chktuple_item method,which takes InsElement and InstanceDocument as parameter, of TupleValidator,return 1");
    return 1;
    }
    
    logger.log((global::org.apache.log4j.Priority)global::org.apache.log4j.Level.INFO, (object)"Exiting chktuple_item method,which takes InsElement and InstanceDocument as parameter, of TupleValidator,return 0");
    return 0;
}
}

}
