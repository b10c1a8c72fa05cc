/*
 * Checks contexts from a parsed instance document, one rule per method. Most methods return an int
 * that is 0 when the rule holds and 1 or 2 otherwise, and one overload returns a bool. Several
 * checks scan the document's full context list, so each context is judged against all the others.
 * The period checks build on each other: chkPeriodType picks a case and hands off to
 * chkStartEndDate, which relies on chkDateFormat. Two duplicate-context checks also write an error
 * code and the clashing ids into a TreeMap the caller supplies, and a shared static logger traces
 * entry and exit.
 */
using ikvm.@internal;
using java.lang;
using java.text;
using java.util;
using org.apache.log4j;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public class ContextValidator : Object
	{
		/// <summary>
		/// Shared by all instances and created once in the static constructor, so every check logs
		/// under this class's logger.
		/// </summary>
		private static Logger ContextValidatorLogger;

		static ContextValidator()
		{
			ContextValidatorLogger = Logger.getLogger(ClassLiteral<ContextValidator>.Value);
		}

		public ContextValidator()
		{
		}

		/// <summary>
		/// Returns 0 when the whole string has the shape dddd-dd-dd and 2 otherwise, because
		/// matches must cover the entire input; a one-digit month, for example, fails. Only the
		/// shape is tested, not whether the date exists.
		/// </summary>
		public virtual int chkDateFormat(string fromDate)
		{
			ContextValidatorLogger.log(Level.INFO, "Entering chkStartEndDate, with two String parameters, of ContextValidator.");
			if (String.instancehelper_matches(fromDate, "\\d{4}-\\d{2}-\\d{2}"))
			{
				return 0;
			}
			ContextValidatorLogger.log(Level.INFO, "Exiting chkStartEndDate, with two String parameters, of ContextValidator.");
			return 2;
		}

		/// <summary>
		/// Returns 2 if either date fails chkDateFormat, 1 if the start lies after the end, and 0
		/// if the start is on or before the end. Both strings are parsed as yyyy-MM-dd and their
		/// millisecond values are subtracted, so a start one month after the end gives a positive
		/// difference and a result of 1.
		/// </summary>
		public virtual int chkStartEndDate(string fromDate, string endDate)
		{
			ContextValidatorLogger.log(Level.INFO, "Entering chkStartEndDate, with two String parameters, of ContextValidator.");
			// Stays 0 if parsing throws, because the catch only logs.
			int num = 0;
			SimpleDateFormat simpleDateFormat = new SimpleDateFormat("yyyy-MM-dd");
			if (this.chkDateFormat(fromDate) == 0 && this.chkDateFormat(endDate) == 0)
			{
				try
				{
					Date startDate = simpleDateFormat.parse(fromDate);
					Date finishDate = simpleDateFormat.parse(endDate);
					long difference = startDate.getTime() - finishDate.getTime();
					num = ((difference <= 0L) ? 0 : 1);
				}
				catch (ParseException ex)
				{
					ContextValidatorLogger.log(Level.ERROR, "Error in chkStartEndDate, with two String parameters, of ContextValidator.", ex);
				}
			}
			else
			{
				num = 2;
			}
			ContextValidatorLogger.log(Level.INFO, "Exiting chkStartEndDate, with two String parameters, of ContextValidator.");
			return num;
		}

		/// <summary>
		/// Returns 1 for an empty id, 2 when more than one context in the document has the same id,
		/// and 0 otherwise. The count includes c itself when c is in the list, so a single match
		/// still passes.
		/// </summary>
		public virtual int chkId(Context c, InstanceDocument inobj)
		{
			ContextValidatorLogger.log(Level.INFO, "Entering chkId, with String parameter, of ContextValidator.");
			int num = 0;
			if (String.instancehelper_equals(c.getId(), ""))
			{
				return 1;
			}
			for (int i = 0; i < inobj.getArrContext().size(); i++)
			{
				if (String.instancehelper_equals(c.getId(), ((Context)inobj.getArrContext().get(i)).getId()))
				{
					num++;
				}
			}
			if (num > 1)
			{
				ContextValidatorLogger.log(Level.INFO, "Exiting chkId, with String parameter, from first if condition of ContextValidator.");
				return 2;
			}
			ContextValidatorLogger.log(Level.INFO, "Exiting chkId, with String parameter, of ContextValidator.");
			return 0;
		}

		/// <summary>
		/// Returns 1 when the entity name is the empty string and 0 otherwise; the context must
		/// have an entity.
		/// </summary>
		public virtual int chkEntity(Context c)
		{
			ContextValidatorLogger.log(Level.INFO, "Entering chkEntity, with Context parameter, of ContextValidator.");
			if (String.instancehelper_equals(c.getEntity().getName(), ""))
			{
				ContextValidatorLogger.log(Level.INFO, "Exiting chkEntity, with Context parameter, from first if of ContextValidator.");
				return 1;
			}
			ContextValidatorLogger.log(Level.INFO, "Exiting chkEntity, with Context parameter, of ContextValidator.");
			return 0;
		}

		/// <summary>
		/// Returns 1 when the identifier scheme is null or empty, and 0 otherwise.
		/// </summary>
		public virtual int chkIdentifier(Context c)
		{
			ContextValidatorLogger.log(Level.INFO, "Entering chkIdentifier, with Context parameter, of ContextValidator.");
			if (c.getEntity().getIdentifier().getScheme() == null || String.instancehelper_equals(c.getEntity().getIdentifier().getScheme(), ""))
			{
				ContextValidatorLogger.log(Level.INFO, "Exiting chkIdentifier, with Context parameter, from first if condition of ContextValidator.");
				return 1;
			}
			ContextValidatorLogger.log(Level.INFO, "Exiting chkIdentifier, with Context parameter, of ContextValidator.");
			return 0;
		}

		/// <summary>
		/// Chooses a case by which period dates are empty. If the start is empty, an end of
		/// "forever" in any letter case passes with 0, any other end returns chkDateFormat's 0 or
		/// 2, and a missing end gives 2. If the start is set, a present end is passed to
		/// chkStartEndDate for 0, 1 or 2, and a missing end gives 2. Empty here means the "" that
		/// Period starts with.
		/// </summary>
		public virtual int chkPeriodType(Context context)
		{
			ContextValidatorLogger.log(Level.INFO, "Entering chkPeriodType, with Context as parameter, of ContextValidator.");
			if (String.instancehelper_equals(context.getPeriod().getStartDate(), ""))
			{
				if (!String.instancehelper_equals(context.getPeriod().getEndDate(), ""))
				{
					ContextValidatorLogger.log(Level.INFO, "Exiting chkPeriodType, with Context as parameter,from second if condition of ContextValidator");
					if (String.instancehelper_equalsIgnoreCase(context.getPeriod().getEndDate(), "forever"))
					{
						return 0;
					}
					return this.chkDateFormat(context.getPeriod().getEndDate());
				}
				else
				{
					ContextValidatorLogger.log(Level.INFO, "Exiting chkPeriodType, with Context as parameter,from first else condition of ContextValidator");
					return 2;
				}
			}
			else
			{
				if (!String.instancehelper_equals(context.getPeriod().getStartDate(), "") && !String.instancehelper_equals(context.getPeriod().getEndDate(), ""))
				{
					ContextValidatorLogger.log(Level.INFO, "Exiting chkPeriodType, with Context as parameter, of ContextValidator,returns chkStartEndDate");
					return this.chkStartEndDate(context.getPeriod().getStartDate(), context.getPeriod().getEndDate());
				}
				ContextValidatorLogger.log(Level.INFO, "Exiting chkPeriodType, with Context as parameter,from third if condition of ContextValidator");
				return 2;
			}
		}

		/// <summary>
		/// Counts the contexts in the document that c.equals matches and collects their ids. When
		/// more than one matches, it records error code fris_2.4.1 in localErrorHash with a message
		/// such as " equal context : [c1, c2]!!" and returns 1; otherwise it returns 0. A single
		/// match, such as c itself, is not reported.
		/// </summary>
		public virtual int chkContextSEqual(Context c, InstanceDocument inobj, TreeMap localErrorHash)
		{
			ContextValidatorLogger.log(Level.INFO, "Entering chkContextSEqual, with Context and InstanceDocument parameters, of ContextValidator.");
			int num = 0;
			ArrayList arrayList = new ArrayList();
			for (int i = 0; i < inobj.getArrContext().size(); i++)
			{
				if (c.equals((Context)inobj.getArrContext().get(i)))
				{
					num++;
					arrayList.add(((Context)inobj.getArrContext().get(i)).getId());
				}
			}
			if (num > 1)
			{
				ContextValidatorLogger.log(Level.INFO, "Exiting chkContextSEqual, with Context and InstanceDocument parameters, from first if of ContextValidator.");
				ErrorModel.addErrorCode("fris_2.4.1", localErrorHash, new StringBuilder().append(" equal context : ").append(arrayList).append("!!").toString());
				return 1;
			}
			ContextValidatorLogger.log(Level.INFO, "Exiting chkContextSEqual, with Context and InstanceDocument parameters, of ContextValidator.");
			return 0;
		}

		/// <summary>
		/// Does the same scan as the TreeMap overload of chkContextSEqual, but matches with
		/// usgaapequals and records code 60507 in localErrorHashUSGGAP.
		/// </summary>
		public virtual int chkUSGAAPContextSEqual(Context c, InstanceDocument inobj, TreeMap localErrorHashUSGGAP)
		{
			ContextValidatorLogger.log(Level.INFO, "Entering chkContextSEqual, with Context and InstanceDocument parameters, of ContextValidator.");
			int num = 0;
			ArrayList arrayList = new ArrayList();
			for (int i = 0; i < inobj.getArrContext().size(); i++)
			{
				if (c.usgaapequals((Context)inobj.getArrContext().get(i)))
				{
					num++;
					arrayList.add(((Context)inobj.getArrContext().get(i)).getId());
				}
			}
			if (num > 1)
			{
				ContextValidatorLogger.log(Level.INFO, "Exiting chkContextSEqual, with Context and InstanceDocument parameters, from first if of ContextValidator.");
				ErrorModel.addErrorCode("60507", localErrorHashUSGGAP, new StringBuilder().append(" equal context : ").append(arrayList).append("!!").toString());
				return 1;
			}
			ContextValidatorLogger.log(Level.INFO, "Exiting chkContextSEqual, with Context and InstanceDocument parameters, of ContextValidator.");
			return 0;
		}

		/// <summary>
		/// Returns true when the two references are the same string, or when the document's
		/// sequal_list holds the pair joined by " $ " in either order. For c1 and c2 it looks for
		/// "c1 $ c2" and then for "c2 $ c1".
		/// </summary>
		public virtual bool chkContextSEqual(string contextRef1, string contextRef2, InstanceDocument inobj)
		{
			ContextValidatorLogger.log(Level.INFO, "Entering chkContextSEqual, with Context and InstanceDocument parameters, of ContextValidator.");
			if (!String.instancehelper_equals(contextRef1, contextRef2))
			{
				if (!inobj.getSequal_list().contains(new StringBuilder().append(contextRef1).append(" $ ").append(contextRef2).toString()))
				{
					if (!inobj.getSequal_list().contains(new StringBuilder().append(contextRef2).append(" $ ").append(contextRef1).toString()))
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Returns 1 when no fact refers to this context and 0 otherwise. Facts are gathered into
		/// one list from the top-level elements, from each top-level tuple's items and, through
		/// gettupleElement, from every nested child tuple. Ids are matched to contextRef ignoring
		/// case.
		/// </summary>
		public virtual int chkUnUsedContext(Context c, InstanceDocument inobj)
		{
			ContextValidatorLogger.log(Level.INFO, "Entering chkUnUsedContext, with Context and InstanceDocument parameters, of ContextValidator.");
			int num = 0;
			ArrayList arrayList = new ArrayList();
			arrayList.addAll(inobj.getArrElement());
			for (int i = 0; i < inobj.getTupleElement().size(); i++)
			{
				arrayList.addAll(((Tuple)inobj.getTupleElement().get(i)).getTupleItem());
				if (((Tuple)inobj.getTupleElement().get(i)).getChildTuple().size() > 0)
				{
					this.gettupleElement(((Tuple)inobj.getTupleElement().get(i)).getChildTuple(), arrayList);
				}
			}
			// Every gathered entry is cast to InsElement, so tuple items must be of that type.
			for (int i = 0; i < arrayList.size(); i++)
			{
				if (String.instancehelper_equalsIgnoreCase(c.getId(), ((InsElement)arrayList.get(i)).getContextRef()))
				{
					num++;
				}
			}
			if (num == 0)
			{
				ContextValidatorLogger.log(Level.INFO, "Exiting chkUnUsedContext, with Context and InstanceDocument parameters, from first if condition of ContextValidator.");
				return 1;
			}
			ContextValidatorLogger.log(Level.INFO, "Exiting chkUnUsedContext, with Context and InstanceDocument parameters, of ContextValidator.");
			return 0;
		}

		/// <summary>
		/// Walks the tuples depth-first, appending each tuple's items to arrInsElement and then
		/// recursing into its child tuples; the caller's list is filled in place.
		/// </summary>
		public virtual void gettupleElement(List tupleList, List arrInsElement)
		{
			for (int i = 0; i < tupleList.size(); i++)
			{
				arrInsElement.addAll(((Tuple)tupleList.get(i)).getTupleItem());
				if (((Tuple)tupleList.get(i)).getChildTuple().size() > 0)
				{
					this.gettupleElement(((Tuple)tupleList.get(i)).getChildTuple(), arrInsElement);
				}
			}
		}

		/// <summary>
		/// Returns 1 when a dimension repeats in the context and 0 otherwise. getDimension receives
		/// three empty lists named for dimensions, domains and typed dimensions. The typed ones are
		/// merged into the first list and every pair is compared, so [a, b, a] returns 1 at pair
		/// (0, 2).
		/// </summary>
		public virtual int chkRepeatedDimensionInInstanceError(Context c)
		{
			ContextValidatorLogger.log(Level.INFO, "Entering chkRepeatedDimensionInInstanceError, with Context parameter, of ContextValidator.");
			ArrayList contextDimList = new ArrayList();
			ArrayList contextDomainList = new ArrayList();
			ArrayList contextTypedDimList = new ArrayList();
			c.getDimension(c.getSegm(), c.getEntity(), contextDimList, contextDomainList, contextTypedDimList);
			contextDimList.addAll(contextTypedDimList);
			if (contextDimList.size() > 1)
			{
				for (int i = 0; i < contextDimList.size() - 1; i++)
				{
					for (int j = i + 1; j < contextDimList.size(); j++)
					{
						if (String.instancehelper_equals((string)contextDimList.get(i), contextDimList.get(j)))
						{
							ContextValidatorLogger.log(Level.INFO, "Exiting chkRepeatedDimensionInInstanceError, with Context parameter, from first if of ContextValidator.");
							return 1;
						}
					}
				}
			}
			else if (contextDomainList.size() > 1)
			{
				// Reached only when at most one dimension was found; in that case, more than one
				// domain entry still counts as a repeat.
				return 1;
			}
			ContextValidatorLogger.log(Level.INFO, "Exiting chkRepeatedDimensionInInstanceError, with Context parameter, of ContextValidator.");
			return 0;
		}

		/// <summary>
		/// Returns 0 when cxt's identifier scheme and value both equal those of the first context
		/// in the document, and 1 otherwise. The document must hold at least one context.
		/// </summary>
		public virtual int chkEDGAARIfElementsHaveIdenticalContent(InstanceDocument iobj, Context cxt)
		{
			int result;
			if (String.instancehelper_equals(((Context)iobj.getArrContext().get(0)).getEntity().getIdentifier().getScheme(), cxt.getEntity().getIdentifier().getScheme()) && String.instancehelper_equals(((Context)iobj.getArrContext().get(0)).getEntity().getIdentifier().getValue(), cxt.getEntity().getIdentifier().getValue()))
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result;
		}

		/// <summary>
		/// Returns 0 only when the identifier scheme matches the fixed scheme string exactly and
		/// with the same letter case; anything else, including a trailing slash, gives 1.
		/// </summary>
		public virtual int chkEDGAARRuleIdentifierScheme(Context C)
		{
			if (!String.instancehelper_equals(C.getEntity().getIdentifier().getScheme(), "http://www.sec.gov/CIK"))
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Trims the identifier value and requires exactly ten digits. " 0000123456 " passes with
		/// 0, while "123456" fails with 1, because no leading zeros are added.
		/// </summary>
		public virtual int chkEDGAARRuleIdentifierSchemeValue(Context C)
		{
			string text = String.instancehelper_trim(C.getEntity().getIdentifier().getValue());
			if (String.instancehelper_matches(text, "[0-9]{10}") && String.instancehelper_length(text) == 10)
			{
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// Returns 1 when startDate equals any string in listEndDate, using the list's exact
		/// contains match, and 0 otherwise.
		/// </summary>
		public virtual int chkUSGAAPDurationStartDateEndDate(string startDate, List listEndDate)
		{
			if (listEndDate.contains(startDate))
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Applies the same test as chkUSGAAPDurationStartDateEndDate to an instant date.
		/// </summary>
		public virtual int chkUSGAAPInstanceDate(string instanceDate, List listEndDate)
		{
			if (listEndDate.contains(instanceDate))
			{
				return 1;
			}
			return 0;
		}
	    
	    /// <summary>
	    /// Counts matches in the same way as the TreeMap overload, but records no error and
	    /// collects no ids; it returns 1 when more than one context equals c.
	    /// </summary>
	    public virtual int chkContextSEqual(Context c, InstanceDocument inobj) {
	        ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkContextSEqual, with Context and InstanceDocument parameters, of ContextValidator.");
	        int count = 0;
	        List lstOfContext = inobj.getArrContext();
	        for (int i = 0; i < lstOfContext.size(); i++) {
	            if (c.equals((Context) lstOfContext.get(i))) {
	                count++;
	            }
	        }
	        if (count > 1) {
	            ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkContextSEqual, with Context and InstanceDocument parameters, from first if of ContextValidator.");
	            return 0x1;
	        }
	        ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkContextSEqual, with Context and InstanceDocument parameters, of ContextValidator.");
	        return 0;
	    }
	}
}
