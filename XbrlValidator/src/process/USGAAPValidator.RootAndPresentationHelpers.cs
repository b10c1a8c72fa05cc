/*
 * Validation helpers that check root flags on schemas and the instance, decide whether hrefs
 * resolve, check linkbase file names against a name-date-suffix pattern, test target namespaces
 * against a shared list, find open hypercube targets in definition linkbases, and check line-item
 * order and dimension presence inside presentation links. Most methods return an integer, where 0
 * passes and 1 flags a problem; chkUSGAAPhref also records its result in uriList. validateRoot and
 * chkLineIteminpresentation instead write error codes through ErrorModel into per-file maps.
 * Lookups rely on the contains and indexOf methods of the data-model lists, so matching follows
 * the equality of Locator, ExtendedLink, LinkbaseDocument and XsdElement.
 */
using System.Runtime.CompilerServices;
using com.brarozo.xbrl.validator.datamodel;
using com.brarozo.xbrl.validator.ElementValidators;
using com.brarozo.xbrl.validator.dao;
using IKVM.Attributes;
using java.io;
using java.lang;
using java.net;
using java.text;
using java.util;
using org.apache.commons.lang;
using Exception = System.Exception;
using File = java.io.File;
using HttpURLConnection = java.net.HttpURLConnection;
using URL = java.net.URL;
using URLConnection = java.net.URLConnection;

namespace com.brarozo.xbrl.validator.process
{
	public partial class USGAAPValidator : java.lang.Object, Runnable
	{
		/// <summary>
		/// Adds a file entry for each schema that is unflagged, or for every schema in IMPORT mode,
		/// and then for the instance. Each entry whose isRoot is false gets code 60302. File
		/// entries are keyed by the HTML-escaped file name. The whole pass sits in one try, so an
		/// exception prints a trace and skips every document after the one that failed.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			166, 171, 113, 103, 127, 12, 165, 123, 38, 134,
			123, 240, 56, 245, 77, 59, 129, 112, 191, 56,
			98, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateRoot()
		{
			try
			{
				RootXsdValidator.vf();
				RootXsdValidator rootXsdValidator = new RootXsdValidator(this.localDAO);
				for (int i = 0; i < this.schemaDoc.size(); i++)
				{
					// Flagged schemas are skipped unless the DAO is in IMPORT mode, in which case
					// every schema is checked.
					if (!((SchemaDocument)this.schemaDoc.get(i)).isFlag() || this.localDAO.isIMPORT())
					{
						TreeMap errorHash = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((SchemaDocument)this.schemaDoc.get(i)).getFileName()), this.localErrorDetail);
						if (!((SchemaDocument)this.schemaDoc.get(i)).isRoot())
						{
							ErrorModel.addErrorCode("60302", errorHash, "");
						}
					}
				}
				// The instance is checked after all the schemas; a null instance throws here and
				// the catch below handles it.
				TreeMap errorHash2 = ErrorModel.addFile(StringEscapeUtils.escapeHtml(this.instanceDocument.getFileName()), this.localErrorDetail);
				if (!this.instanceDocument.isRoot())
				{
					ErrorModel.addErrorCode("60302", errorHash2, "");
				}
			}
			catch (Exception ex)
			{
				Throwable.instancehelper_printStackTrace(ex);
			}
		}

		/// <summary>
		/// Classifies an href as 1 (rejected) or 0 (accepted) and stores that value in uriList
		/// under the href as finally trimmed. An href naming an .xsd or .xml file is judged in this
		/// order: by its fragment, then by an HTTP probe for http: references, then by lookup in
		/// SharedDAO.getHrefList for relative paths. Any other href fails only when it carries a
		/// '#' and also a '(', backslash or slash.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			167, 97, 127, 33, 127, 1, 113, 113, 127, 65,
			115, 162, 113, 130, 127, 1, 117, 102, 130, 108,
			104, 108, 105, 103, 105, 135, 127, 29, 120, 127,
			34, 162, 127, 9, 226, 69, 97, 115, 226, 70,
			159, 1, 104, 127, 13, 115, 226, 61, 244, 70,
			115, 130, 159, 1, 104, 119, 115, 226, 61, 244,
			70, 115, 162, 115, 162, 127, 1, 127, 65, 115,
			162, 115
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkUSGAAPhref(string href)
		{
			if (href.Contains(".xsd") || href.Contains(".xml"))
			{
				if (href.Contains("#"))
				{
					// The fragment is taken after the last '#', but the base is cut at the first
					// '#', so "a.xsd#x#y" gives fragment "y" and base "a.xsd".
					string fragment = href.Substring(href.LastIndexOf('#') + 1);
					href = href.Substring(0, href.IndexOf('#'));
					// A fragment containing "(", a backslash or "/" fails at once; for example
					// "a.xsd#element(/1)" stores 1 under "a.xsd".
					if (fragment.Contains("(") || fragment.Contains("\\") || fragment.Contains("/"))
					{
						this.uriList.put(href, Integer.valueOf(1));
						return 1;
					}
				}

				// A base already in uriList is not probed again and yields 0 here, whatever value
				// was stored for it.
				if (this.uriList.containsKey(href))
				{
					return 0;
				}
				if (href.Contains("http:"))
				{
					// Everything before the first "http:" is dropped, so the probe and the cache
					// key both use only the URL part.
					href = href.Substring(href.IndexOf("http:"));
					// This is a static switch, so it turns off redirect following for every later
					// HttpURLConnection, not just this one; a 3xx reply therefore falls into the 0
					// branch.
					HttpURLConnection.setFollowRedirects(false);
					try
					{
						URL url = new URL(href);
						URLConnection urlConnection = url.openConnection();
						if (urlConnection is HttpURLConnection)
						{
							HttpURLConnection httpURLConnection = (HttpURLConnection)urlConnection;
							httpURLConnection.connect();
							int responseCode = httpURLConnection.getResponseCode();
							httpURLConnection.disconnect();
							// Only these seven status codes count as broken. Any other reply,
							// including 3xx, 502 and 503, is recorded as 0.
							if (responseCode == 400 || responseCode == 401 || responseCode == 403 || responseCode == 404 || responseCode == 410 || responseCode == 500 || responseCode == 501)
							{
								this.uriList.put(href, Integer.valueOf(1));
								return 1;
							}
							this.uriList.put(href, Integer.valueOf(0));
							return 0;
						}
					}
					catch (IOException)
					{
					}
					// Reached when the connection is not an HttpURLConnection or when an
					// IOException was swallowed, which includes a malformed URL; both cases count
					// as 0.
					this.uriList.put(href, Integer.valueOf(0));
					return 0;
				}

				// A relative path containing '/' passes when any known href contains it as a
				// substring; for example "dir/a.xsd" matches a listed "base/dir/a.xsd".
				if (href.Contains("/"))
				{
					int i = 0;
					while (i < SharedDAO.getHrefList().size())
					{
						if (((string)SharedDAO.getHrefList().get(i)).Contains(href))
						{
							this.uriList.put(href, Integer.valueOf(0));
							return 0;
						}
						i++;
					}
					this.uriList.put(href, Integer.valueOf(1));
					return 1;
				}

				// A backslash path needs an exact match with a listed href, unlike the substring
				// test above.
				if (href.Contains("\\"))
				{
					int j = 0;
					while (j < SharedDAO.getHrefList().size())
					{
						if (href.Equals(SharedDAO.getHrefList().get(j)))
						{
							this.uriList.put(href, Integer.valueOf(0));
							return 0;
						}
						j++;
					}
					this.uriList.put(href, Integer.valueOf(1));
					return 1;
				}
				// A bare file name with neither separator is accepted without any lookup.
				this.uriList.put(href, Integer.valueOf(0));
				return 0;
			}

			// For hrefs without .xsd or .xml, the whole href is the cache key, and the '(',
			// backslash and '/' tests apply to the full string rather than only the fragment.
			if (href.Contains("#") && (href.Contains("(") || href.Contains("\\") || href.Contains("/")))
			{
				this.uriList.put(href, Integer.valueOf(1));
				return 1;
			}
			this.uriList.put(href, Integer.valueOf(0));
			return 0;
		}

		/// <summary>
		/// Returns 0 when fileName has the form prefix-yyyyMMdd, followed by _suffix before the
		/// extension when a suffix is expected, and that suffix matches; otherwise it returns 1.
		/// References into the us-gaap taxonomy address and linkbases already marked by isFlag are
		/// exempt. Worked case with suffix "pre": in "abc-yyyyMMdd_pre.xml" the '-' is at index 3
		/// and the '_' at 12. The date text is therefore the 8 characters from index 4, and the
		/// suffix is the 3 characters from index 13 up to the '.' at 16.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			166, 252, 127, 1, 130, 127, 1, 151, 127, 1,
			146, 102, 103, 118, 127, 17, 194, 112, 144, 112,
			122, 159, 94, 97, 226, 69, 112, 114, 159, 79,
			97, 194, 97, 130, 122, 127, 11, 130
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkfileName(string fileName, string suffix)
		{
			if (fileName.Contains("http://taxonomies.xbrl.us/us-gaap"))
			{
				return 0;
			}
			// If both separators appear, only the part after the last '/' is kept, so "a/b\c"
			// stays "b\c".
			if (fileName.Contains("/"))
			{
				fileName = fileName.Substring(fileName.LastIndexOf('/') + 1);
			}
			else if (fileName.Contains("\\"))
			{
				fileName = fileName.Substring(fileName.LastIndexOf('\\') + 1);
			}
			LinkbaseDocument linkbaseDocument = new LinkbaseDocument();
			linkbaseDocument.setFileName(fileName);
			// The lookup uses a probe with only its file name set, so a match depends on
			// LinkbaseDocument equality with that probe.
			if (this.localDAO.getArrLinkbaseDocument().contains(linkbaseDocument) && ((LinkbaseDocument)this.localDAO.getArrLinkbaseDocument().get(this.localDAO.getArrLinkbaseDocument().indexOf(linkbaseDocument))).isFlag())
			{
				return 0;
			}
			try
			{
				// The result is discarded, but Substring throws when the name has no '-' (IndexOf
				// gives -1), and the catch turns that into 1.
				fileName.Substring(0, fileName.IndexOf('-'));
				if (!suffix.Equals(""))
				{
					SimpleDateFormat simpleDateFormat = new SimpleDateFormat("yyyyMMdd");
					// The date lies between the first '-' and the first '_'; a missing '_' gives a
					// negative length, which throws and yields 1.
					string dateText = fileName.Substring(fileName.IndexOf('-') + 1, fileName.IndexOf('_') - fileName.IndexOf('-') - 1);
					simpleDateFormat.parse(dateText);
				}
				else
				{
					SimpleDateFormat simpleDateFormat = new SimpleDateFormat("yyyyMMdd");
					// With no expected suffix the date text runs to the end of the name, extension
					// included. DateFormat.parse(String) reads from the start and ignores trailing
					// text, so a valid 8-digit date followed by ".xsd" still parses.
					string dateText = fileName.Substring(fileName.IndexOf('-') + 1);
					simpleDateFormat.parse(dateText);
				}
			}
			catch (Exception)
			{
				return 1;
			}
			// The suffix lies between the first '_' and the first '.'. It is computed even when no
			// suffix is expected but compared only when one is. This line sits outside the try, so
			// an exception here reaches the caller.
			string fileSuffix = fileName.Substring(fileName.IndexOf('_') + 1, fileName.IndexOf('.') - fileName.IndexOf('_') - 1);
			if (!fileSuffix.Equals(null))
			{
				if (!suffix.Equals(""))
				{
					if (!suffix.Equals(fileSuffix))
					{
						return 1;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns the element ids (the href text after '#') of locators whose labels getToList
		/// returns for the from-label of each all or notAll arc whose closed value is not "true".
		/// Labels are resolved through the locators of each extended link in the definition
		/// linkbase. Any exception ends the scan, and the ids gathered so far are returned; an
		/// empty list means none were found.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			168, 180, 134, 134, 103, 96, 96, 96, 96, 96,
			103, 110, 105, 105, 104, 127, 3, 127, 37, 117,
			241, 60, 244, 72, 103, 104, 116, 110, 124, 252,
			60, 240, 51, 255, 43, 85, 225, 70
		})]
		[Signature("(Lcom/brarozo/xbrl/validator/dao/LinkbaseDocument;)Ljava/util/List<Ljava/lang/String;>;")]
		public virtual List getopenHypercubeElement(LinkbaseDocument defLinkbaseDocument)
		{
			ArrayList openHypercubeElements = new ArrayList();
			try
			{
				// toLabels is created once per document, so labels gathered in earlier extended
				// links are resolved again against the locators of later links, and repeated
				// labels are added again.
				ArrayList toLabels = new ArrayList();
				ArrayList arrExtendedLink = defLinkbaseDocument.getArrExtendedLink();
				for (int i = 0; i < ((List)arrExtendedLink).size(); i++)
				{
					ExtendedLink extendedLink = (ExtendedLink)((List)arrExtendedLink).get(i);
					ArrayList arrArcs = extendedLink.getArrArcs();
					ArrayList arrLocators = extendedLink.getArrLocators();
					for (int j = 0; j < ((List)arrArcs).size(); j++)
					{
						if (((Arcs)((List)arrArcs).get(j)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/all") || ((Arcs)((List)arrArcs).get(j)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/notAll"))
						{
							// An arc counts as open unless its closed value is exactly "true"; an
							// empty value is treated as open.
							if (!((Arcs)((List)arrArcs).get(j)).getClosed().Equals("true"))
							{
								string from = ((Arcs)((List)arrArcs).get(j)).getFrom();
								toLabels.addAll(this.getToList(from, arrArcs));
							}
						}
					}
					// One probe is relabelled for each lookup, and the first locator equal to it
					// supplies the href.
					Locator locator = new Locator();
					for (int k = 0; k < toLabels.size(); k++)
					{
						locator.setLabel((string)toLabels.get(k));
						if (((List)arrLocators).contains(locator))
						{
							// Everything after the first '#' is kept; an href without '#' is added
							// whole, because IndexOf gives -1 and the start index becomes 0.
							string href = ((Locator)((List)arrLocators).get(((List)arrLocators).indexOf(locator))).getHref();
							((List)openHypercubeElements).add(href.Substring(href.IndexOf('#') + 1));
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return openHypercubeElements;
		}

		/// <summary>
		/// Returns the stored XsdElement, not the probe, from the first schema in list order that
		/// holds an element equal to a probe whose name and id are both set to name. Returns null
		/// when no schema has a match. Schemas with no elements are skipped before the contains
		/// test.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			168, 152, 102, 103, 103, 96, 103, 109, 113, 96,
			113, 109, 242, 58, 237, 75
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/String;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/SchemaDocument;>;)Lcom/brarozo/xbrl/validator/dao/XsdElement;")]
		public virtual XsdElement getElement(string name, List schemaDocuments)
		{
			XsdElement xsdElement = new XsdElement();
			xsdElement.setName(name);
			xsdElement.setId(name);
			for (int i = 0; i < schemaDocuments.size(); i++)
			{
				SchemaDocument schemaDocument = (SchemaDocument)schemaDocuments.get(i);
				if (schemaDocument.getArrXsdElement().size() > 0 && schemaDocument.getArrXsdElement().contains(xsdElement))
				{
					int index = schemaDocument.getArrXsdElement().indexOf(xsdElement);
					return (XsdElement)schemaDocument.getArrXsdElement().get(index);
				}
			}
			return null;
		}

		/// <summary>
		/// Drops the last '/'-separated segment of the namespace and returns 1 when any shared
		/// namespace contains the remaining base, or 0 when none does; for "a/b/c" the base is
		/// "a/b". A namespace with no '/' makes Substring throw (length -1) and is reported as 1,
		/// as is any other exception.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			166, 228, 115, 102, 191, 22, 127, 121, 98, 225,
			59, 255, 58, 75, 129, 162
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkTargetNamespace(string targetNameSpace)
		{
			try
			{
				string namespaceBase = targetNameSpace.Substring(0, targetNameSpace.LastIndexOf('/'));

				List nameSpaceList = SharedDAO.getNameSpaceList();
				for (int i = 0; i < nameSpaceList.size(); i++)
				{
					if (((string)nameSpaceList.get(i)).Contains(namespaceBase))
					{
						return 1;
					}
				}
				return 0;
			}
			catch (Exception)
			{
				return 1;
			}
		}

		/// <summary>
		/// For each presentation linkbase holding an extended link equal to extendedLink and both
		/// locators, finds the first arc from toLocator's label to frmLocator's label. It then
		/// records lineItemOrder once for every arc from that same source with a larger numeric
		/// order. With sibling orders 1, 2 and 3 and the matched arc at 2, one entry is added, for
		/// the arc at 3. The detail ends with "!!" and the matched arc's line number.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			168, 58, 96, 96, 96, 96, 96, 128, 128, 103,
			115, 127, 17, 108, 116, 105, 105, 154, 123, 123,
			104, 159, 31, 104, 127, 0, 127, 22, 255, 59,
			61, 244, 70, 128, 229, 53, 244, 53, 241, 97
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lcom/brarozo/xbrl/validator/dao/Locator;Lcom/brarozo/xbrl/validator/dao/Locator;Lcom/brarozo/xbrl/validator/dao/ExtendedLink;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkbaseDocument;>;Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
		public virtual void chkLineIteminpresentation(Locator frmLocator, Locator toLocator, ExtendedLink extendedLink, List linkbaseDocuments, TreeMap localErrorHash)
		{
			for (int i = 0; i < linkbaseDocuments.size(); i++)
			{
				ArrayList arrExtendedLink = ((LinkbaseDocument)linkbaseDocuments.get(i)).getArrExtendedLink();
				// Whether a linkbase is a presentation linkbase is judged from its first extended
				// link only.
				if (((ExtendedLink)((List)arrExtendedLink).get(0)).getLocalName().Contains("presentationLink") && ((List)arrExtendedLink).contains(extendedLink))
				{
					// The stored link is used instead of the argument, so its own locators, arcs
					// and role drive the checks.
					ExtendedLink extendedLink2 = (ExtendedLink)((List)arrExtendedLink).get(((List)arrExtendedLink).indexOf(extendedLink));
					ArrayList arrLocators = extendedLink2.getArrLocators();
					ArrayList arrArcs = extendedLink2.getArrArcs();
					if (((List)arrLocators).contains(frmLocator) && ((List)arrLocators).contains(toLocator))
					{
						string label = ((Locator)((List)arrLocators).get(((List)arrLocators).indexOf(frmLocator))).getLabel();
						string label2 = ((Locator)((List)arrLocators).get(((List)arrLocators).indexOf(toLocator))).getLabel();
						for (int j = 0; j < ((List)arrArcs).size(); j++)
						{
							if (((Arcs)((List)arrArcs).get(j)).getFrom().Equals(label2) && ((Arcs)((List)arrArcs).get(j)).getTo().Equals(label))
							{
								for (int k = 0; k < ((List)arrArcs).size(); k++)
								{
									// Orders are compared as doubles; an order that does not parse
									// throws out of this method, since there is no catch here.
									if (((Arcs)((List)arrArcs).get(k)).getFrom().Equals(label2) && Double.parseDouble(((Arcs)((List)arrArcs).get(k)).getOrder()) > Double.parseDouble(((Arcs)((List)arrArcs).get(j)).getOrder()))
									{
										ErrorModel.addErrorCode("lineItemOrder", localErrorHash, new StringBuilder().append(" lineItem: ").append(label).append(" extendedLink: ").append(extendedLink2.getRole()).append("!!").append(((Arcs)((List)arrArcs).get(j)).getLinenumber()).ToString());

									}
								}
								// Only the first matching arc is examined, but the outer loop
								// still goes on to further linkbases.
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns 0 when the first presentation linkbase that holds extendedLink also lists
		/// dimLocator among that link's locators. Returns 1 otherwise, including when no
		/// presentation linkbase holds the link. Once a linkbase holds the link, later linkbases
		/// are not consulted.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			167, 234, 96, 96, 128, 103, 114, 127, 17, 108,
			116, 105, 109, 162, 226, 54, 240, 78
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lcom/brarozo/xbrl/validator/dao/Locator;Lcom/brarozo/xbrl/validator/dao/ExtendedLink;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkbaseDocument;>;)I")]
		public virtual int chkDimensioninpresentation(Locator dimLocator, ExtendedLink extendedLink, List linkbaseDocuments)
		{
			for (int i = 0; i < linkbaseDocuments.size(); i++)
			{
				ArrayList arrExtendedLink = ((LinkbaseDocument)linkbaseDocuments.get(i)).getArrExtendedLink();
				if (((ExtendedLink)((List)arrExtendedLink).get(0)).getLocalName().Contains("presentationLink") && ((List)arrExtendedLink).contains(extendedLink))
				{
					ExtendedLink extendedLink2 = (ExtendedLink)((List)arrExtendedLink).get(((List)arrExtendedLink).indexOf(extendedLink));
					ArrayList arrLocators = extendedLink2.getArrLocators();
					if (((List)arrLocators).contains(dimLocator))
					{
						return 0;
					}
					return 1;
				}
			}
			return 1;
		}
	}
}
