/*
 * Checks one link:roleRef per call, and each chk method returns 1 when its check finds a problem
 * and 0 otherwise. chkHrefURI reuses chkHref. For an href naming a .xsd or .xml document, it finds
 * that document by file name in the LocalDAO, reads and appends it when absent, and then searches
 * it for an id equal to the part after '#'. chkRoleURI does the schema lookup without loading
 * anything and compares the roleRef's roleURI with the matched roleType's roleURI. The LocalDAO
 * given to the constructor is the only state the checks read.
 */
namespace com.brarozo.xbrl.validator.ElementValidators
{
	using System = global::System;
	
	public class RoleRefValidator : global::java.lang.Object
	{
		/// <summary>
		/// One logger for all instances, bound to this class. Every method, the constructor
		/// included, logs at INFO through it on entry.
		/// </summary>
		private static global::org.apache.log4j.Logger logger;
		internal global::java.util.ArrayList arrAddInfo;
		/// <summary>
		/// Supplies the schema and linkbase lists that chkHrefURI and chkRoleURI search. chkHrefURI
		/// may append newly read documents to the lists its getters return.
		/// </summary>
		private global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO;
		internal string localname;
		internal string roleURI;
		internal string href;
		internal string type;
		internal string role;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RoleRefValidator(global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			arrAddInfo = new global::java.util.ArrayList();
			logger.log(global::org.apache.log4j.Level.INFO, "Entering constructor method of RoleRefValidator");
			this.localDAO = localDAO;
			localname = "";
			roleURI = "";
			href = "";
			type = "";
			role = "";
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting constructor method of RoleRefValidator");
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int chkHref(global::com.brarozo.xbrl.validator.dao.RoleRef rr)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkHref method,which takes RoleRef as parameter, of RoleRefValidator");
			// Passes only hrefs that contain '.xsd' or '.xml' anywhere in the string. For example,
			// 'roles.xsd#r1' gives 0 and 'roles#r1' gives 1.
			if (global::java.lang.String.instancehelper_contains(rr.getHref(), global::java.lang.CharSequence.Cast(".xsd")) || global::java.lang.String.instancehelper_contains(rr.getHref(), global::java.lang.CharSequence.Cast(".xml")))
			{
				logger.log(global::org.apache.log4j.Level.INFO, "Exiting for if statement chkType method of RoleRefValidator,return 0");
				return 0;
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting for if statement chkType method of RoleRefValidator,return 1");
			return 1;
		}

		/// <summary>
		/// The static constructor runs before the first instance is built, so logger is already set
		/// when the instance constructor logs.
		/// </summary>
		static RoleRefValidator()
		{
			logger = global::org.apache.log4j.Logger.getLogger(global::ikvm.@internal.ClassLiteral<global::com.brarozo.xbrl.validator.ElementValidators.RoleRefValidator>.Value);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int chkType(global::com.brarozo.xbrl.validator.dao.RoleRef rr)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkType method,which takes RoleRef as parameter, of RoleRefValidator");
			// Only the exact, case-sensitive value 'simple' passes. An empty type, which is
			// RoleRef's default, gives 1.
			if (global::java.lang.String.instancehelper_equals(rr.getType(), "simple"))
			{
				logger.log(global::org.apache.log4j.Level.INFO, "Exiting for if statement chkType method of RoleRefValidator,return 0");
				return 0;
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting for if statement chkType method of RoleRefValidator,return 1");
			return 1;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int chkRole(global::com.brarozo.xbrl.validator.dao.RoleRef rr)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkRole method,which takes RoleRef as parameter, of RoleRefValidator");
			// Fails only on the literal string 'NULL'. An empty role or any other value, including
			// 'null' in lower case, returns 0.
			if (global::java.lang.String.instancehelper_equals(rr.getRole(), "NULL"))
			{
				logger.log(global::org.apache.log4j.Level.INFO, "Exiting for if statement chkRole method of RoleRefValidator,return 1");
				return 1;
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting for if statement chkRole method of RoleRefValidator,return 0");
			return 0;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int chkRoleURIPrimary(global::com.brarozo.xbrl.validator.dao.RoleRef rr)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkRoleURIPrimary method,which takes RoleRef as parameter, of RoleRefValidator");
			// As in chkRole, the literal 'NULL' is the only roleURI that fails.
			if (global::java.lang.String.instancehelper_equals(rr.getRoleURI(), "NULL"))
			{
				logger.log(global::org.apache.log4j.Level.INFO, "Exiting for if statement chkRoleURIPrimary method of RoleRefValidator,return 1");
				return 1;
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting for if statement chkRoleURIPrimary method of RoleRefValidator,return 0");
			return 0;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int chkHrefURI(global::com.brarozo.xbrl.validator.dao.RoleRef roleRef)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkHrefURI method,which takes RoleRef as parameter, of RoleRefValidator");
			// An href without '.xsd' or '.xml' skips the lookup and returns 0, so this check only
			// judges references to documents.
			if (chkHref(roleRef) == 0)
			{
				int found = 0;
				// 35 is '#'. An href with no '#' has no fragment to find and fails.
				int hashIndex = global::java.lang.String.instancehelper_indexOf(roleRef.getHref(), 35);
				if (hashIndex == -1)
				{
					return 1;
				}
				// The text before '#' is the path, and only its last segment is compared with the
				// loaded documents' toString values. Example: 'base/roles.xsd#r1' gives path
				// 'base/roles.xsd', fileName 'roles.xsd' and fragment 'r1'.
				string path = global::java.lang.String.instancehelper_substring(roleRef.getHref(), 0, hashIndex);
				string fileName = path;
				// The path is searched for '/' first. It is cut at its last '\\' only when it has
				// no '/' at all, so a path with both separators is cut at its last '/'.
				if (global::java.lang.String.instancehelper_contains(path, global::java.lang.CharSequence.Cast("/")))
				{
					int separatorIndex = global::java.lang.String.instancehelper_lastIndexOf(path, 47);
					fileName = global::java.lang.String.instancehelper_substring(path, separatorIndex + 1);
				}
				else if (global::java.lang.String.instancehelper_contains(path, global::java.lang.CharSequence.Cast("\\")))
				{
					int separatorIndex = global::java.lang.String.instancehelper_lastIndexOf(path, 92);
					fileName = global::java.lang.String.instancehelper_substring(path, separatorIndex + 1);
				}
				string fragment = global::java.lang.String.instancehelper_substring(roleRef.getHref(), hashIndex + 1);
				// '.xml' is tested before '.xsd', so a file name containing both takes the
				// linkbase branch. A file name with neither, for example when '.xsd' appeared only
				// after '#', leaves found at 0 and fails.
				if (global::java.lang.String.instancehelper_contains(fileName, global::java.lang.CharSequence.Cast(".xml")))
				{
					int docIndex = -1;
					// The loop does not stop on a hit, so when several loaded linkbases share the
					// name, the last one is used.
					for (int i = 0; i < localDAO.getArrLinkbaseDocument().size(); i++)
					{
						if (global::java.lang.String.instancehelper_equals(((global::com.brarozo.xbrl.validator.dao.LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).toString(), fileName))
						{
							docIndex = i;
						}
					}
					if (docIndex == -1)
					{
						// A linkbase not yet loaded is read by its bare file name together with
						// the DAO's file path. It is appended to the list, so its index is the new
						// last position.
						localDAO.getArrLinkbaseDocument().add(global::com.brarozo.xbrl.validator.datamodel.DiscoverFiles.readLinkbaseFile(fileName, localDAO.getFILEPATH(), localDAO));
						docIndex = localDAO.getArrLinkbaseDocument().size() - 1;
					}
					if (docIndex != -1)
					{
						// Resources from every extended link are pooled so the fragment can match
						// a resource id in any of them.
						global::java.util.ArrayList resources = new global::java.util.ArrayList();
						global::com.brarozo.xbrl.validator.dao.LinkbaseDocument linkbase = (global::com.brarozo.xbrl.validator.dao.LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(docIndex);
						for (int i = 0; i < linkbase.getArrExtendedLink().size(); i++)
						{
							resources.addAll(((global::com.brarozo.xbrl.validator.dao.ExtendedLink)linkbase.getArrExtendedLink().get(i)).getArrResources());
						}
						for (int i = 0; i < resources.size(); i++)
						{
							// The first resource whose id equals the fragment counts as found; the
							// comparison is exact and case-sensitive.
							if (global::java.lang.String.instancehelper_equals(fragment, ((global::com.brarozo.xbrl.validator.dao.Resources)resources.get(i)).getId()))
							{
								found = 1;
								break;
							}
						}
					}
				}
				else if (global::java.lang.String.instancehelper_contains(fileName, global::java.lang.CharSequence.Cast(".xsd")))
				{
					int docIndex = -1;
					for (int i = 0; i < localDAO.getArrSchemaDocument().size(); i++)
					{
						if (global::java.lang.String.instancehelper_equals(((global::com.brarozo.xbrl.validator.dao.SchemaDocument)localDAO.getArrSchemaDocument().get(i)).toString(), fileName))
						{
							docIndex = i;
						}
					}
					if (docIndex == -1)
					{
						try
						{
							// The schema is read using the whole path before '#' together with the
							// DAO's file path, and is appended at the end of the list.
							localDAO.getArrSchemaDocument().add(global::com.brarozo.xbrl.validator.datamodel.DiscoverFiles.readSchemaFile(path, localDAO.getFILEPATH(), localDAO));
							docIndex = localDAO.getArrSchemaDocument().size() - 1;
						}
						catch (global::javax.xml.xquery.XQException ex)
						{
							// Only an XQException is caught here; its stack trace is printed and
							// the check carries on.
							global::java.lang.Throwable.instancehelper_printStackTrace(ex);
						}
						// If reading failed, nothing was added and docIndex stays -1.
					}
					if (docIndex != -1)
					{
						global::com.brarozo.xbrl.validator.dao.SchemaDocument schema = (global::com.brarozo.xbrl.validator.dao.SchemaDocument)localDAO.getArrSchemaDocument().get(docIndex);
						for (int i = 0; i < schema.getArrRoleType().size(); i++)
						{
							// A roleType whose id equals the fragment counts as found. For
							// example, fragment 'r1' matches a roleType declared with id 'r1'.
							if (global::java.lang.String.instancehelper_equals(fragment, ((global::com.brarozo.xbrl.validator.dao.RoleType)schema.getArrRoleType().get(i)).getId()))
							{
								found = 1;
								break;
							}
						}
					}
				}
				// A missing document, a missing id and a file name without either extension all
				// reach here with found at 0. They return 1 without the exit log line.
				if (found == 0)
				{
					return 1;
				}
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkHrefURI method of RoleRefValidator.");
			return 0;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int chkRoleURI(global::com.brarozo.xbrl.validator.dao.RoleRef roleRef)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkRoleURI method,which takes RoleRef as parameter, of RoleRefValidator");
			// Unlike chkHrefURI, an href with no '#' is not rejected here. fileName stays empty,
			// and because hashIndex is -1, the fragment becomes the whole href.
			int hashIndex = global::java.lang.String.instancehelper_indexOf(roleRef.getHref(), 35);
			string fileName = "";
			if (hashIndex != -1)
			{
				fileName = global::java.lang.String.instancehelper_substring(roleRef.getHref(), 0, hashIndex);
			}
			string fragment = global::java.lang.String.instancehelper_substring(roleRef.getHref(), hashIndex + 1);
			if (global::java.lang.String.instancehelper_contains(fileName, global::java.lang.CharSequence.Cast("/")))
			{
				int separatorIndex = global::java.lang.String.instancehelper_lastIndexOf(fileName, 47);
				fileName = global::java.lang.String.instancehelper_substring(fileName, separatorIndex + 1);
			}
			else if (global::java.lang.String.instancehelper_contains(fileName, global::java.lang.CharSequence.Cast("\\")))
			{
				int separatorIndex = global::java.lang.String.instancehelper_lastIndexOf(fileName, 92);
				fileName = global::java.lang.String.instancehelper_substring(fileName, separatorIndex + 1);
			}
			// Only schemas already in the DAO are searched and nothing is loaded. A schema not yet
			// read leaves docIndex at -1, so the method returns 0.
			int docIndex = -1;
			for (int i = 0; i < localDAO.getArrSchemaDocument().size(); i++)
			{
				if (global::java.lang.String.instancehelper_equals(((global::com.brarozo.xbrl.validator.dao.SchemaDocument)localDAO.getArrSchemaDocument().get(i)).toString(), fileName))
				{
					docIndex = i;
				}
			}
			int found = 0;
			string refRoleURI = roleRef.getRoleURI();
			// roleTypeIndex follows the loop position, so after the break it holds the index of
			// the matching roleType that the comparison below reads.
			int roleTypeIndex = 0;
			if (docIndex != -1 && ((global::com.brarozo.xbrl.validator.dao.SchemaDocument)localDAO.getArrSchemaDocument().get(docIndex)).getArrRoleType() != null)
			{
				for (int i = 0; i < ((global::com.brarozo.xbrl.validator.dao.SchemaDocument)localDAO.getArrSchemaDocument().get(docIndex)).getArrRoleType().size(); i++)
				{
					roleTypeIndex = i;
					if (global::java.lang.String.instancehelper_equals(fragment, ((global::com.brarozo.xbrl.validator.dao.RoleType)((global::com.brarozo.xbrl.validator.dao.SchemaDocument)localDAO.getArrSchemaDocument().get(docIndex)).getArrRoleType().get(i)).getId()))
					{
						found = 1;
						break;
					}
				}
			}
			// Fails only when the fragment matched a roleType id and the roleRef's roleURI differs
			// from that roleType's roleURI. Example: fragment 'r1' matches a roleType whose URI is
			// u1 while the roleRef states u2, which returns 1. A fragment with no match returns 0.
			if (found != 0 && !global::java.lang.String.instancehelper_equals(refRoleURI, ((global::com.brarozo.xbrl.validator.dao.RoleType)((global::com.brarozo.xbrl.validator.dao.SchemaDocument)localDAO.getArrSchemaDocument().get(docIndex)).getArrRoleType().get(roleTypeIndex)).getRoleURI()))
			{
				return 1;
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkRoleURI method of RoleRefValidator.");
			return 0;
		}
	}
}
