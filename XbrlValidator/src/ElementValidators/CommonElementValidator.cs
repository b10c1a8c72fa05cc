/*
 * Resolves lookups over parsed taxonomy data: an element's period type by its id, an id from a
 * locator label in extended links, and the base type a complex type comes from. Each method walks
 * its lists in order and returns on the first match. The two type methods match complex types by
 * local name only, and chkTypeDomain passes a base outside its four listed prefixes on to chkType.
 */
using com.brarozo.xbrl.validator.dao;
using java.lang;
using java.util;
using net.sf.saxon;
using net.sf.saxon.om;


namespace com.brarozo.xbrl.validator.ElementValidators
{
	
	public class CommonElementValidator : System.Object
	{
		
		/// <summary>
		/// Compares ename with each element id through String.Equals, so a null ename matches a
		/// null id; any exception, such as one from a null xdobj, ends in null.
		/// </summary>
		public static System.String chkFRTAPeriodType(System.String ename, SchemaDocument xdobj)
		{
			try
			{
				if (xdobj.getArrXsdElement() != null)
				{
					for (int k = 0; k < xdobj.getArrXsdElement().size(); k++)
					{
                        if (System.String.Equals(ename, ((XsdElement)xdobj.getArrXsdElement().get(k)).getId()))
							return ((XsdElement)xdobj.getArrXsdElement().get(k)).getPeriodType();
					}
				}
				else
				{
					return null;
				}
			}
			catch (System.Exception)
			{
			}
			return null;
		}
		
		public static System.String getElementId(ArrayList arrExtendedLink, System.String label)
		{
			for (int i = 0; i < arrExtendedLink.size(); i++)
			{
				ArrayList arrLocators = ((ExtendedLink)arrExtendedLink.get(i)).getArrLocators();
				
				for (int j = 0; j < arrLocators.size(); j++)
				{
					Locator objLocator = (Locator)arrLocators.get(j);
					
                    // Keeps the text after the first '#'; with no '#', IndexOf gives -1 and the
                    // whole href is kept.
                    System.String strId = objLocator.getHref().Substring(objLocator.getHref().IndexOf('#') + 1);
					
                    if (System.String.Equals(label, objLocator.getLabel()))
						return strId;
				}
			}
			// Reached when no locator in any link carries the label.
			return null;
		}

        /// <summary>
        /// Follows bases until one contains "xbrli:": for p:A based on p:B based on
        /// xbrli:monetaryItemType, the result is xbrli:monetaryItemType.
        /// </summary>
        public static System.String chkType(System.String type, LocalDAO localDAO)
        {

            System.String qname = type;

            if (type.Contains(":"))
            {
                // Only the local name is compared, so "p:A" and "q:A" match the same complex
                // types.
                qname = type.Substring(type.IndexOf(':') + 1);
            }

            for (int i = 0; i < localDAO.getArrSchemaDocument().size(); i++)
            {

                List arrComplexType = ((SchemaDocument)localDAO.getArrSchemaDocument().get(i)).getArrComplexType();

                for (int j = 0; j < arrComplexType.size(); j++)
                {

                    if (System.String.Equals(qname, ((ComplexType)arrComplexType.get(j)).getComplexTypeName()))
                    {
                        type = ((ComplexType)arrComplexType.get(j)).getBase();
                        // A null base makes Contains throw; that type is skipped and the scan goes
                        // on.
                        try
                        {
                            if (type.Contains("xbrli:"))
                                return ((ComplexType)arrComplexType.get(j)).getBase();
                        }
                        catch (System.Exception)
                        {
                            continue;
                        }

                        // A base with the same local name would be found again by the lookup, so
                        // the search goes on to the next type of that name.
                        if (System.String.Equals(qname, type.Substring(type.IndexOf(':') + 1)))
                            continue;

                        // An exception from the recursive call is swallowed, and the scan moves on
                        // to the next type.
                        try
                        {
                            System.String arr = chkType(type, localDAO);
                            
                            return arr;
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
            }

            // The input comes back when no name matched; otherwise this is the base of the last
            // matching type that did not return.
            return type;
        }

        public static System.String chkTypeDomain(System.String type, LocalDAO localDAO)
        {

            System.String qname = type;

            if (type.Contains(":"))
            {
                qname = type.Substring(type.IndexOf(':') + 1);
            }

            for (int i = 0; i < localDAO.getArrSchemaDocument().size(); i++)
            {

                List arrComplexType = ((SchemaDocument)localDAO.getArrSchemaDocument().get(i)).getArrComplexType();

                for (int j = 0; j < arrComplexType.size(); j++)
                {

                    if (System.String.Equals(qname, ((ComplexType)arrComplexType.get(j)).getComplexTypeName()))
                    {
                        type = ((ComplexType)arrComplexType.get(j)).getBase();

                        // A base with one of these four prefixes is returned as it is, and any
                        // other base is resolved through chkType; only the first name match
                        // counts.
                        if ((!type.Contains("xbrli:")) && (!type.Contains("nonnum:")) && (!type.Contains("num:")) && (!type.Contains("us-types:")))
                        {
                            return chkType(type, localDAO);

                        }
                        else
                        {
                            return ((ComplexType)arrComplexType.get(j)).getBase();
                        }
                    }
                }
            }
            // With no match the input comes back unchanged; a null base throws out of this method,
            // as nothing here catches it.
            return type;
        }
	}
}
