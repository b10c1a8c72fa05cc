/*
 * Checks XBRL roleRef and roleType elements against the linkbase and schema documents held in a
 * shared LocalDAO, and each check returns 0 when it passes and 1 when it fails. Some checks look
 * only at a RoleRef's own strings. chkHrefURI and chkRoleURI split the href into a file name and a
 * '#' fragment and look them up in the DAO's loaded documents. chkHrefURI can also read a missing
 * document and append it to the DAO's lists, so later checks and other users of the same DAO see
 * it. chkroleref_usedon and chkRoleRef first call ResourcesValidator.tt() and then ask
 * ResourcesValidator.chkUSGAAPRole whether the role is accepted there.
 */
using ikvm.extensions;
using System.Runtime.CompilerServices;

using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using ikvm.@internal;
using IKVM.Attributes;
using java.lang;
using java.util;
using javax.xml.xquery;
using org.apache.log4j;
namespace com.brarozo.xbrl.validator.ElementValidators
{
	/// <summary>
	/// Each public check is independent and can be called in any order. The only state they share
	/// is the LocalDAO given to the constructor.
	/// </summary>
	public class RoleRefValidator : Object
	{
		
		
		private static Logger logger;
		
		[Signature("Ljava/util/ArrayList<Ljava/lang/String;>;")]
		internal ArrayList arrAddInfo;
		
		/// <summary>
		/// Supplies the linkbase and schema document lists that the cross-document checks read, and
		/// that chkHrefURI appends to.
		/// </summary>
		private LocalDAO localDAO;
		
		internal string localname;
		
		internal string roleURI;
		
		internal string href;
		
		internal string type;
		
		internal string role;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			189,
			8,
			171,
			116,
			103,
			107,
			107,
			107,
			107,
			107,
			116
		})]
		public RoleRefValidator(LocalDAO localDAO)
		{
			
			this.arrAddInfo = new ArrayList();
			RoleRefValidator.logger.log(Level.INFO, "Entering constructor method of RoleRefValidator");
			this.localDAO = localDAO;
			// The string fields start as empty strings, not null.
			this.localname = "";
			this.roleURI = "";
			this.href = "";
			this.type = "";
			this.role = "";
			RoleRefValidator.logger.log(Level.INFO, "Exiting constructor method of RoleRefValidator");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			19,
			116,
			127,
			43,
			116,
			130,
			116
		})]
		public virtual int chkHref(RoleRef rr)
		{
			RoleRefValidator.logger.log(Level.INFO, "Entering chkHref method,which takes RoleRef as parameter, of RoleRefValidator");
			// Passes when the href contains ".xsd" or ".xml" anywhere, not only at the end. For
			// example, "roles.xsd#r1" and "a.xsd.bak" return 0, and "roles.txt" returns 1.
			if (!rr.getHref().contains(".xsd") && !rr.getHref().contains(".xml"))
			{
				RoleRefValidator.logger.log(Level.INFO, "Exiting for if statement chkType method of RoleRefValidator,return 1");
				return 1;
			}
			RoleRefValidator.logger.log(Level.INFO, "Exiting for if statement chkType method of RoleRefValidator,return 0");
			return 0;
		}

		/// <summary>
		/// Scans every arc of every extended link whose local name contains "presentationLink",
		/// across all loaded linkbases. Returns 0 at the first arc whose preferred label equals the
		/// roleType's roleURI, and 1 otherwise, including when no linkbases are loaded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			232,
			108,
			103,
			114,
			103,
			127,
			19,
			115,
			104,
			127,
			4,
			2,
			241,
			61,
			16,
			240,
			78
		})]
		private int chkLabelUsedAsPreferdLabel(RoleType roleType)
		{
			List linkbaseDocument = this.localDAO.getArrLinkbaseDocument();
			for (int i = 0; i < linkbaseDocument.size(); i++)
			{
				ArrayList arrExtendedLink = ((LinkbaseDocument)linkbaseDocument.get(i)).getArrExtendedLink();
				for (int j = 0; j < arrExtendedLink.size(); j++)
				{
					string localName = ((ExtendedLink)arrExtendedLink.get(j)).getLocalName();
					if (localName.contains("presentationLink"))
					{
						ArrayList arrArcs = ((ExtendedLink)arrExtendedLink.get(j)).getArrArcs();
						for (int k = 0; k < arrArcs.size(); k++)
						{
							if (((Arcs)arrArcs.get(k)).getPreferedLabel().equals(roleType.getRoleURI()))
							{
								return 0;
							}
						}
					}
				}
			}
			return 1;
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			188,
			239,
			56
		})]
		static RoleRefValidator()
		{
			// Creates the one logger shared by all instances before any constructor runs.
			RoleRefValidator.logger = Logger.getLogger(ClassLiteral<RoleRefValidator>.Value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			9,
			116,
			117,
			116,
			130,
			116
		})]
		public virtual int chkType(RoleRef rr)
		{
			RoleRefValidator.logger.log(Level.INFO, "Entering chkType method,which takes RoleRef as parameter, of RoleRefValidator");
			// Needs an exact, case-sensitive match, so "Simple" returns 1.
			if (rr.getType().equals("simple"))
			{
				RoleRefValidator.logger.log(Level.INFO, "Exiting for if statement chkType method of RoleRefValidator,return 0");
				return 0;
			}
			RoleRefValidator.logger.log(Level.INFO, "Exiting for if statement chkType method of RoleRefValidator,return 1");
			return 1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			29,
			148,
			117,
			116,
			98,
			116
		})]
		public virtual int chkRole(RoleRef rr)
		{
			RoleRefValidator.logger.log(Level.INFO, "Entering chkRole method,which takes RoleRef as parameter, of RoleRefValidator");
			// Tests for the literal string "NULL", not for a null reference.
			if (rr.getRole().equals("NULL"))
			{
				RoleRefValidator.logger.log(Level.INFO, "Exiting for if statement chkRole method of RoleRefValidator,return 1");
				return 1;
			}
			RoleRefValidator.logger.log(Level.INFO, "Exiting for if statement chkRole method of RoleRefValidator,return 0");
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			39,
			116,
			117,
			116,
			130,
			116
		})]
		public virtual int chkRoleURIPrimary(RoleRef rr)
		{
			RoleRefValidator.logger.log(Level.INFO, "Entering chkRoleURIPrimary method,which takes RoleRef as parameter, of RoleRefValidator");
			// As in chkRole, "NULL" here is a string value, not a null reference.
			if (rr.getRoleURI().equals("NULL"))
			{
				RoleRefValidator.logger.log(Level.INFO, "Exiting for if statement chkRoleURIPrimary method of RoleRefValidator,return 1");
				return 1;
			}
			RoleRefValidator.logger.log(Level.INFO, "Exiting for if statement chkRoleURIPrimary method of RoleRefValidator,return 0");
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			48,
			116,
			108,
			98,
			110,
			110,
			96,
			127,
			1,
			106,
			145,
			127,
			1,
			106,
			177,
			99,
			144,
			127,
			2,
			99,
			104,
			127,
			9,
			4,
			218,
			104,
			127,
			10,
			148,
			104,
			103,
			104,
			63,
			22,
			223,
			12,
			104,
			127,
			0,
			98,
			229,
			61,
			246,
			72,
			127,
			2,
			131,
			104,
			127,
			9,
			4,
			218,
			136,
			127,
			46,
			130,
			135,
			148,
			168,
			104,
			121,
			54,
			138,
			98,
			229,
			60,
			255,
			12,
			73,
			166,
			162,
			116
		})]
		public virtual int chkHrefURI(RoleRef roleRef)
		{
			RoleRefValidator.logger.log(Level.INFO, "Entering chkHrefURI method,which takes RoleRef as parameter, of RoleRefValidator");
			// The full lookup runs only when chkHref passes. If the href has neither extension,
			// this check skips the lookup and returns 0, leaving that failure to chkHref.
			if (this.chkHref(roleRef) == 0)
			{
				int found = 0;
				int hashIndex = roleRef.getHref().indexOf('#');
				// An href with no '#' has no fragment to look up, so it fails.
				if (hashIndex == -1)
				{
					return 1;
				}
				string filePath = roleRef.getHref().substring(0, hashIndex);
				string fileName;
				int slashIndex;
				if (filePath.contains("/"))
				{
					slashIndex = filePath.lastIndexOf('/');
					fileName = filePath.substring(slashIndex + 1);
				}
				else if (filePath.contains("\\"))
				{
					slashIndex = filePath.lastIndexOf('\\');
					fileName = filePath.substring(slashIndex + 1);
				}
				else
				{
					fileName = filePath;
				}
				string fragment = roleRef.getHref().substring(hashIndex + 1);
				// ".xml" is tested before ".xsd", so a name containing both goes through the
				// linkbase branch. If a name contains neither, for example "dir.xml/foo#a" giving
				// "foo", found stays 0 and the check fails.
				if (fileName.contains(".xml"))
				{
					int i = -1;
					
					// The loop does not break, so if several documents match, the last one is
					// used. The match compares the document's toString() with the bare file name.
					for (int j = 0; j < this.localDAO.getArrLinkbaseDocument().size(); j++)
					{
						if (((LinkbaseDocument)this.localDAO.getArrLinkbaseDocument().get(j)).toString().equals(fileName))
						{
							i = j;
						}
					}
					if (i == -1)
					{
						// A linkbase that is not loaded yet is read by file name relative to the
						// DAO's FILEPATH and appended to the shared list, so its index is the new
						// last position.
						this.localDAO.getArrLinkbaseDocument().add(DiscoverFiles.readLinkbaseFile(fileName, this.localDAO.getFILEPATH(), this.localDAO));
						i = this.localDAO.getArrLinkbaseDocument().size() - 1;
					}
					if (i != -1)
					{
						// Collects the resources of all extended links in the document, then looks
						// for one whose id equals the fragment.
						ArrayList resources = new ArrayList();
						for (int j = 0; j < ((LinkbaseDocument)this.localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink().size(); j++)
						{
							resources.addAll(((ExtendedLink)((LinkbaseDocument)this.localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink().get(j)).getArrResources());
						}
						for (int j = 0; j < resources.size(); j++)
						{
							if (fragment.equals(((Resources)resources.get(j)).getId()))
							{
								found = 1;
								break;
							}
						}
					}
				}
				else if (fileName.contains(".xsd"))
				{
					int i = -1;
					for (int j = 0; j < this.localDAO.getArrSchemaDocument().size(); j++)
					{
						if (((SchemaDocument)this.localDAO.getArrSchemaDocument().get(j)).toString().equals(fileName))
						{
							i = j;
						}
					}
					if (i == -1)
					{
						try
						{
							// This branch passes the full filePath to readSchemaFile. If the read
							// throws XQException, the stack trace is printed, i stays -1, no match
							// is tried and the check fails.
							this.localDAO.getArrSchemaDocument().add(DiscoverFiles.readSchemaFile(filePath, this.localDAO.getFILEPATH(), this.localDAO));
							i = this.localDAO.getArrSchemaDocument().size() - 1;
						}
						catch (XQException ex)
						{
							ex.printStackTrace();
						}
					}
					if (i != -1)
					{
						// Looks for a roleType in the schema whose id equals the fragment.
						for (int j = 0; j < ((SchemaDocument)this.localDAO.getArrSchemaDocument().get(i)).getArrRoleType().size(); j++)
						{
							if (fragment.equals(((RoleType)((SchemaDocument)this.localDAO.getArrSchemaDocument().get(i)).getArrRoleType().get(j)).getId()))
							{
								found = 1;
								break;
							}
						}
					}
				}
				if (found == 0)
				{
					return 1;
				}
			}
			RoleRefValidator.logger.log(Level.INFO, "Exiting chkHrefURI method of RoleRefValidator.");
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			65,
			116,
			110,
			102,
			149,
			142,
			111,
			159,
			1,
			106,
			176,
			159,
			1,
			106,
			203,
			195,
			104,
			127,
			8,
			4,
			250,
			70,
			131,
			104,
			99,
			136,
			159,
			2,
			136,
			100,
			191,
			25,
			99,
			229,
			57,
			255,
			12,
			78,
			191,
			33,
			130,
			116
		})]
		public virtual int chkRoleURI(RoleRef roleRef)
		{
			RoleRefValidator.logger.log(Level.INFO, "Entering chkRoleURI method,which takes RoleRef as parameter, of RoleRefValidator");
			// Fails only on a mismatch. If no loaded schema matches the file name, or no roleType
			// id equals the fragment, the method returns 0. Unlike chkHrefURI, it never loads a
			// document.
			int hashIndex = roleRef.getHref().indexOf('#');
			string fileName = "";
			// An empty href, or one without '#', leaves the file name empty. Because indexOf gives
			// -1, the fragment becomes the whole href.
			if (!roleRef.getHref().equals("") && hashIndex != -1)
			{
				fileName = roleRef.getHref().substring(0, hashIndex);
			}
			string fragment = roleRef.getHref().substring(hashIndex + 1);
			int slashIndex;
			if (fileName.contains("/"))
			{
				slashIndex = fileName.lastIndexOf('/');
				fileName = fileName.substring(slashIndex + 1);
			}
			else if (fileName.contains("\\"))
			{
				slashIndex = fileName.lastIndexOf('\\');
				fileName = fileName.substring(slashIndex + 1);
			}
			int schemaIndex = -1;
			// The last schema whose toString() equals the file name wins, because the loop does
			// not break.
			for (int i = 0; i < this.localDAO.getArrSchemaDocument().size(); i++)
			{
				if (((SchemaDocument)this.localDAO.getArrSchemaDocument().get(i)).toString().equals(fileName))
				{
					schemaIndex = i;
				}
			}
			int found = 0;
			string refRoleURI = roleRef.getRoleURI();
			// The loop records k before the comparison and breaks on a match, so when found is 1,
			// roleTypeIndex points at the matched roleType.
			int roleTypeIndex = 0;
			if (schemaIndex != -1 && ((SchemaDocument)this.localDAO.getArrSchemaDocument().get(schemaIndex)).getArrRoleType() != null)
			{
				for (int k = 0; k < ((SchemaDocument)this.localDAO.getArrSchemaDocument().get(schemaIndex)).getArrRoleType().size(); k++)
				{
					roleTypeIndex = k;
					if (fragment.equals(((RoleType)((SchemaDocument)this.localDAO.getArrSchemaDocument().get(schemaIndex)).getArrRoleType().get(k)).getId()))
					{
						found = 1;
						break;
					}
				}
			}
			if (found != 0 && !refRoleURI.equals(((RoleType)((SchemaDocument)this.localDAO.getArrSchemaDocument().get(schemaIndex)).getArrRoleType().get(roleTypeIndex)).getRoleURI()))
			{
				return 1;
			}
			RoleRefValidator.logger.log(Level.INFO, "Exiting chkRoleURI method of RoleRefValidator.");
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			127,
			224,
			69,
			231,
			70,
			103,
			124,
			103,
			191,
			2,
			226,
			60,
			13,
			247,
			58,
			250,
			87
		})]
		public virtual int chkXBRLroleRef(RoleRef roleRef, string linkbaseFileName)
		{
			// Returns 0 at the first roleType, in any loaded schema, whose roleURI equals the
			// RoleRef's roleURI. It returns 1 otherwise, including when no schemas are loaded.
			for (int i = 0; i < this.localDAO.getArrSchemaDocument().size(); i++)
			{
				for (int j = 0; j < this.localDAO.getArrSchemaDocument().size(); j++)
				{
					List arrRoleType = ((SchemaDocument)this.localDAO.getArrSchemaDocument().get(j)).getArrRoleType();
					for (int k = 0; k < arrRoleType.size(); k++)
					{
						if (roleRef.getRoleURI().equals(((RoleType)arrRoleType.get(k)).getRoleURI()))
						{
							return 0;
						}
					}
				}
			}
			return 1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			197,
			98,
			140,
			134,
			140,
			140,
			130,
			145,
			135,
			159,
			119,
			100,
			103,
			226,
			58,
			250,
			75,
			127,
			36,
			96,
			104,
			130,
			127,
			36,
			98
		})]
		public virtual int chkroleref_usedon(RoleType roleType)
		{
			// Passes at once if chkUSGAAPRole accepts a Resources that carries the role URI.
			// Otherwise the usedOn list decides the result, as set out below.
			int linkCount = 0;
			ResourcesValidator.tt();
			ResourcesValidator resourcesValidator = new ResourcesValidator(null);
			Resources resources = new Resources();
			resources.setRole(roleType.getRoleURI());
			if (resourcesValidator.chkUSGAAPRole(resources) == 0)
			{
				return 0;
			}
			// With three or more entries, the check passes once three entries contain
			// presentationLink, definitionLink or calculationLink. The three need not be
			// different, so three "presentationLink" entries pass.
			if (roleType.getUsedOn().size() >= 3)
			{
				for (int i = 0; i < roleType.getUsedOn().size(); i++)
				{
					if (((string)roleType.getUsedOn().get(i)).contains("presentationLink") || ((string)roleType.getUsedOn().get(i)).contains("definitionLink") || ((string)roleType.getUsedOn().get(i)).contains("calculationLink"))
					{
						linkCount++;
						if (linkCount == 3)
						{
							return 0;
						}
					}
				}
			}
			else if (roleType.getUsedOn().size() == 1 && ((string)roleType.getUsedOn().get(0)).contains("label"))
			{
				// "label" is matched as a substring, so an entry such as "labelLink" also leads to
				// the preferred-label scan.
				return this.chkLabelUsedAsPreferdLabel(roleType);
			}
			else if (roleType.getUsedOn().size() == 1 && ((string)roleType.getUsedOn().get(0)).contains("reference"))
			{
				return 0;
			}
			// Every other shape fails. This covers an empty list, two entries, a single entry
			// without "label" or "reference", and three or more entries with fewer than three link
			// matches.
			return 1;
		}
		

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			253,
			98,
			135,
			135,
			127,
			33,
			159,
			13,
			100,
			229,
			58,
			31,
			1,
			240,
			77,
			103,
			130
		})]
		[Signature("(Ljava/lang/String;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkbaseDocument;>;)I")]
		private int matchRolerefURI(string roleURI2, List arrLinkBaseDocument)
		{
			// For each linkbase, pairs the j-th roleRef with the j-th extended link. The document
			// is counted once, through the break, when that link's local name lacks "label" and
			// the roleRef's roleURI matches. Only a count of exactly 3 passes, so four matching
			// documents return 1.
			int count = 0;
			for (int i = 0; i < arrLinkBaseDocument.size(); i++)
			{
				for (int j = 0; j < ((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrRoleref().size(); j++)
				{
					if (!((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getLocalName().contains("label") && roleURI2.equals(((RoleRef)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrRoleref().get(j)).getRoleURI()))
					{
						count++;
						break;
					}
				}
			}
			if (count != 3)
			{
				return 1;
			}
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161,
			21,
			144,
			194
		})]
		public virtual int chkrolerefURI(string roleURI2)
		{
			if (!roleURI2.startsWith("http://www"))
			{
				return 1;
			}
			return 0;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161,
			33,
			108,
			96,
			102,
			103,
			135,
			146,
			156,
			194,
			140,
			194,
			136,
			125,
			226,
			61,
			240,
			48,
			240,
			91
		})]
		[Signature("(Ljava/lang/String;Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/ExtendedLink;>;)I")]
		public virtual int chkRoleRef(string roleURI2, ArrayList arrExtendedLink)
		{
			// For each extended link, this passes if the link's role equals the URI, if
			// chkUSGAAPRole accepts the role, or if any of the link's resources has that role. The
			// chkUSGAAPRole test runs inside the loop, so with an empty list it is never called
			// and the result is 1.
			ResourcesValidator.tt();
			ResourcesValidator resourcesValidator = new ResourcesValidator(null);
			Resources resources = new Resources();
			resources.setRole(roleURI2);
			for (int i = 0; i < arrExtendedLink.size(); i++)
			{
				ArrayList arrResources = ((ExtendedLink)arrExtendedLink.get(i)).getArrResources();
				if (roleURI2.equals(((ExtendedLink)arrExtendedLink.get(i)).getRole()))
				{
					return 0;
				}
				if (resourcesValidator.chkUSGAAPRole(resources) == 0)
				{
					return 0;
				}
				for (int j = 0; j < arrResources.size(); j++)
				{
					if (((Resources)arrResources.get(j)).getRole().equals(roleURI2))
					{
						return 0;
					}
				}
			}
			return 1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161,
			68,
			98,
			135,
			124,
			228,
			61,
			237,
			69,
			103,
			130
		})]
		[Signature("(Ljava/lang/String;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/RoleRef;>;)I")]
		public virtual int chkDuplicateRoleURI(string roleURI, List roleref)
		{
			// Fails only when two or more roleRefs carry the URI. A URI that appears once, or not
			// at all, passes.
			int count = 0;
			for (int i = 0; i < roleref.size(); i++)
			{
				if (roleURI.equals(((RoleRef)roleref.get(i)).getRoleURI()))
				{
					count++;
				}
			}
			if (count > 1)
			{
				return 1;
			}
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161,
			83,
			98,
			98,
			135,
			135,
			127,
			101,
			127,
			13,
			130,
			127,
			160,
			103,
			127,
			13,
			226,
			56,
			31,
			1,
			240,
			78,
			110,
			130
		})]
		[Signature("(Ljava/lang/String;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkbaseDocument;>;)I")]
		public virtual int chkrolerefUriUsedOn(string roleURI2, List arrLinkBaseDocument)
		{
			// Fails if the URI is the role of any labelLink or referenceLink, or of no
			// calculationLink, presentationLink or definitionLink. For example, a URI used on one
			// presentationLink and one labelLink returns 1.
			int usedOnLabelOrReference = 0;
			int notUsedOnRelationLink = 1;
			for (int i = 0; i < arrLinkBaseDocument.size(); i++)
			{
				for (int j = 0; j < ((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().size(); j++)
				{
					if (((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getLocalName().contains("labelLink") || ((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getLocalName().contains("referenceLink"))
					{
						if (((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getRole().equals(roleURI2))
						{
							usedOnLabelOrReference = 1;
						}
					}
					if ((((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getLocalName().contains("calculationLink") || ((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getLocalName().contains("presentationLink") || ((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getLocalName().contains("definitionLink")) && ((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getRole().equals(roleURI2))
					{
						notUsedOnRelationLink = 0;
					}
				}
			}
			// The two flags are set independently across all documents. A single label or
			// reference use therefore makes the check fail, however many relation links also use
			// the URI.
			if (usedOnLabelOrReference == 1 || notUsedOnRelationLink == 1)
			{
				return 1;
			}
			return 0;
		}
	}
}
