/*
 * Static lookup helpers that resolve XBRL names against parsed documents. One finds an element's
 * period type by its id in a schema, one maps a locator label to the part of its href after '#',
 * and one maps a prefixed type name to the base of a matching complex type. They share no state.
 * Each walks the lists it is given in order and returns the first match, or null (or the input
 * type) when nothing matches.
 */
namespace com.brarozo.xbrl.validator.ElementValidators
{
	using System = global::System;
	
	public class CommonElementValidator : global::java.lang.Object
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string chkFRTAPeriodType(string ename, global::com.brarozo.xbrl.validator.dao.SchemaDocument xdobj)
		{
			// Any exception during the scan is swallowed and reported as null, the same as no
			// match. Examples are a null schema, or a list item that is not an XsdElement and
			// fails the cast.
			try
			{
				if (xdobj.getArrXsdElement() != null)
				{
					for (int i = 0; i < xdobj.getArrXsdElement().size(); i++)
					{
						if (global::java.lang.String.instancehelper_equals(ename, ((global::com.brarozo.xbrl.validator.dao.XsdElement)xdobj.getArrXsdElement().get(i)).getId()))
						{
							return ((global::com.brarozo.xbrl.validator.dao.XsdElement)xdobj.getArrXsdElement().get(i)).getPeriodType();
						}
					}
				}
			}
			catch (global::System.Exception)
			{
				return null;
			}
			return null;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string getElementId(global::java.util.ArrayList arrExtendedLink, string label)
		{
			for (int i = 0; i < arrExtendedLink.size(); i++)
			{
				global::java.util.ArrayList arrLocators = ((global::com.brarozo.xbrl.validator.dao.ExtendedLink)arrExtendedLink.get(i)).getArrLocators();
				for (int j = 0; j < arrLocators.size(); j++)
				{
					// The id is cut from every locator before its label is checked. When the href
					// has no '#', indexOf gives -1, so the substring starts at 0 and the whole
					// href comes back. Example: 'a.xsd#x_Cash' gives 'x_Cash'.
					string elementId = global::java.lang.String.instancehelper_substring(((global::com.brarozo.xbrl.validator.dao.Locator)arrLocators.get(j)).getHref(), global::java.lang.String.instancehelper_indexOf(((global::com.brarozo.xbrl.validator.dao.Locator)arrLocators.get(j)).getHref(), 35) + 1);
					if (global::java.lang.String.instancehelper_equals(label, ((global::com.brarozo.xbrl.validator.dao.Locator)arrLocators.get(j)).getLabel()))
					{
						return elementId;
					}
				}
			}
			return null;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CommonElementValidator()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string chkType(string type, global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			// 58 is ':' and only the part after the first colon is matched, so
			// 'xbrli:stringItemType' becomes 'stringItemType'. A type with no colon is used whole,
			// since -1 + 1 is 0.
			string typeName = global::java.lang.String.instancehelper_substring(type, global::java.lang.String.instancehelper_indexOf(type, 58) + 1);
			for (int i = 0; i < localDAO.getArrSchemaDocument().size(); i++)
			{
				global::java.util.List arrComplexType = ((global::com.brarozo.xbrl.validator.dao.SchemaDocument)localDAO.getArrSchemaDocument().get(i)).getArrComplexType();
				for (int j = 0; j < arrComplexType.size(); j++)
				{
					if (global::java.lang.String.instancehelper_equals(typeName, ((global::com.brarozo.xbrl.validator.dao.ComplexType)arrComplexType.get(j)).getComplexTypeName()))
					{
						return ((global::com.brarozo.xbrl.validator.dao.ComplexType)arrComplexType.get(j)).getBase();
					}
				}
			}
			// When no schema has a matching complex type, the original prefixed type is returned
			// rather than null.
			return type;
		}
	}
}
