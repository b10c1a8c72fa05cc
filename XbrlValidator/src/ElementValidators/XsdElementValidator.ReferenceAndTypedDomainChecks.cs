/*
 * Decides whether a concept or a typed-domain target is referenced, scanning parsed linkbase and
 * schema lists already in memory. Both methods return 0 when a matching reference is found and 1
 * otherwise.
 */
namespace com.brarozo.xbrl.validator.ElementValidators
{


	using XsdElement = com.brarozo.xbrl.validator.dao.XsdElement;

	using LinkbaseDocument = com.brarozo.xbrl.validator.dao.LinkbaseDocument;

	using ExtendedLink = com.brarozo.xbrl.validator.dao.ExtendedLink;

	using SchemaDocument = com.brarozo.xbrl.validator.dao.SchemaDocument;

	using Arcs = com.brarozo.xbrl.validator.dao.Arcs;

	using Locator = com.brarozo.xbrl.validator.dao.Locator;


	using ArrayList = java.util.ArrayList;
	using List = java.util.List;

	public partial class XsdElementValidator
	{

		public virtual int chkReferenceForConcept(XsdElement xsdElement, string filename, List arrLinkBaseDocument)
		{
			Locator locator = new Locator();
			// Because && binds tighter than ||, an abstract element returns 0 here if it is a
			// tuple, or if it is none of hypercube, dimension or domainItemType.
			if (xsdElement.getAbstrct().Equals("true"))
			{
				if (!xsdElement.getSubstitutionGroup().Equals("xbrldt:hypercubeItem") && !xsdElement.getSubstitutionGroup().Equals("xbrldt:dimensionItem") && !xsdElement.getType().Equals("nonnum:domainItemType") || xsdElement.getSubstitutionGroup().Equals("xbrli:tuple"))
				{
					return 0;
				}
			}
			for (int i = 0; i < arrLinkBaseDocument.size(); i++)
			{
				for (int j = 0; j < ((LinkbaseDocument) arrLinkBaseDocument.get(i)).getArrExtendedLink().size(); j++)
				{
					string localName = ((ExtendedLink) ((LinkbaseDocument) arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getLocalName();
					// Only extended links whose local name contains referenceLink are searched;
					// other link types are skipped.
					if (localName.Contains("referenceLink"))
					{
						ArrayList arrArcs = ((ExtendedLink) ((LinkbaseDocument) arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getArrArcs();
						for (int k = 0; k < arrArcs.size(); k++)
						{
							// The id is whatever follows the first '#' in the locator href; with
							// no '#', IndexOf gives -1, so the whole href is compared. A match on
							// either end of any arc counts as a reference.
							if (((Arcs) arrArcs.get(k)).getFromLocator() != null && ((Arcs) arrArcs.get(k)).getFromLocator().getHref().Substring(((Arcs) arrArcs.get(k)).getFromLocator().getHref().IndexOf('#') + 1).Equals(xsdElement.getId()))
							{
								return 0;
							}
							if (((Arcs) arrArcs.get(k)).getToLocator() != null && ((Arcs) arrArcs.get(k)).getToLocator().getHref().Substring(((Arcs) arrArcs.get(k)).getToLocator().getHref().IndexOf('#') + 1).Equals(xsdElement.getId()))
							{
								return 0;
							}
						}
					}
				}
			}
			// 1 means no reference arc in any referenceLink points to this element.
			return 1;
		}

		public virtual int checkTypeyDomainRefValue(string id2, string fileName, List arrSchemaDocument)
		{
			XsdElement xsdElementMatch = new XsdElement();
			xsdElementMatch.setId(id2);
			try
			{
				for (int i = 0; i < arrSchemaDocument.size(); i++)
				{
					List arrXsdElement = ((SchemaDocument) arrSchemaDocument.get(i)).getArrXsdElement();
					if (arrXsdElement.equals(""))
					{
						continue;
					}
					for (int j = 0; j < arrXsdElement.size(); j++)
					{
						string typedDomainRef = ((XsdElement) arrXsdElement.get(j)).getTypedDomainRef();
						// Elements without a typedDomainRef carry an empty string and are skipped.
						if (!typedDomainRef.Equals(""))
						{
							if (typedDomainRef.Substring(typedDomainRef.IndexOf('#') + 1).Equals(id2))
							{
								// A match counts if the declaring schema is fileName, or if the
								// href's file part names it. For example, dims.xsd#dom with id2
								// dom: there is no '/', so the start is 0 and the length is 8,
								// giving dims.xsd.
								if (((SchemaDocument) arrSchemaDocument.get(i)).getFileName().Equals(fileName))
								{
									return 0;
								}
								else if (typedDomainRef.Substring(typedDomainRef.LastIndexOf('/') + 1, typedDomainRef.IndexOf('#') - (typedDomainRef.LastIndexOf('/') + 1)).Equals(fileName))
								{
									return 0;
								}
							}
						}
					}
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable.instancehelper_printStackTrace(e);
			}
			// Also reached after an exception is caught and printed.
			return 1;
		}
	}
}
