/*
 * Checks a link:arcroleRef against the loaded filing and returns 0 when a match is found and 1
 * when none is. One overload compares the document part of the href with the taxonomy locations
 * held by SharedDAO. The other two find the linkbaseRef whose href equals the given linkbase file
 * name and derive a short name from its role. They then search every schema's arcroleType
 * declarations with the same arcrole URI for a usedOn entry containing that name. The schema
 * documents come from the LocalDAO held by the instance, so it must be set before those two
 * methods are called.
 */
#pragma warning disable 1591

namespace com.brarozo.xbrl.validator.ElementValidators
{
	using System.Runtime.CompilerServices;

	using LocalDAO = com.brarozo.xbrl.validator.dao.LocalDAO;
	using ArcRoleRef = com.brarozo.xbrl.validator.dao.ArcRoleRef;
	using ArcRoleType = com.brarozo.xbrl.validator.dao.ArcRoleType;
	using LinkBaseRef = com.brarozo.xbrl.validator.dao.LinkBaseRef;
	using SchemaDocument = com.brarozo.xbrl.validator.dao.SchemaDocument;
	using SharedDAO = com.brarozo.xbrl.validator.dao.SharedDAO;
	using TaxonomiesDetail = com.brarozo.xbrl.validator.dao.TaxonomiesDetail;
	using Logger = org.apache.log4j.Logger;
	using Level = org.apache.log4j.Level;

    public class ArcroleRefValidator : java.lang.Object
    {
        /// <summary>
        /// Shared by every instance; the constructor logs at INFO level on entry and on exit.
        /// </summary>
        private static Logger logger = Logger.getLogger(typeof(ArcroleRefValidator));

           /// <summary>
           /// Source of the schema documents scanned by both linkbase-based checks; if it is null,
           /// those checks throw the first time they read it.
           /// </summary>
           private LocalDAO localDAO;

           [MethodImpl(MethodImplOptions.NoInlining)]
           public ArcroleRefValidator(LocalDAO localDAO)
           {
              logger.log(Level.INFO, "Entering constructor method of ArcroleRefValidator");
              this.localDAO = localDAO;
              logger.log(Level.INFO, "Exiting constructor method of ArcroleRefValidator");
           }

           public virtual LocalDAO getLocalDAO()
           {
               return this.localDAO;
           }

           public virtual void setLocalDAO(LocalDAO localDAO)
           {
               this.localDAO = localDAO;
           }

           /*
            * This method checks whether arcRoleRef in USGAAP is from Extension or USGAAP.
            */
           [MethodImpl(MethodImplOptions.NoInlining)]
           public virtual int chkUSGAAPArcrole(ArcRoleRef arcRoleRef)
           {
            // Keeps the href up to the first '#', not including it: an href of a.xsd#item gives
            // a.xsd. An href with no '#' makes IndexOf return -1, and Substring then throws.
            string extURL = arcRoleRef.getHref().Substring(0, arcRoleRef.getHref().IndexOf("#"));
            // Returns 0 at the first taxonomy whose location exactly equals the trimmed document
            // part (a case-sensitive test on an untrimmed location), and 1 if none does, including
            // when the list is empty.
            for (int i = 0; i < SharedDAO.getTaxonomiesDetail().size(); i++)
            {
                if (((TaxonomiesDetail)SharedDAO.getTaxonomiesDetail().get(i)).getLocation().Equals(extURL.Trim()))
                {
                  return 0;
                }
            }

            return 1;
           }

           /*
			* It checks if the arc role URI is defined in the arcrole types used on the respective linkbase.
			*/
           [MethodImpl(MethodImplOptions.NoInlining)]
           public virtual int chkXBRLArcrole(ArcRoleRef arcRoleRef, string linkbaseFileName)
           {

              // Stays null unless some schema has a linkbaseRef whose href exactly equals
              // linkbaseFileName; a null fileName can never match in the second pass, so the
              // result is then 1.
              string fileName = null;
              for (int i = 0; i < this.localDAO.getArrSchemaDocument().size(); i++)
              {
                 var data = (SchemaDocument)this.localDAO.getArrSchemaDocument().get(i);
                 java.util.List linkbaseRefs = data.getArrlinkBaseRef();
                 for (int j = 0; j < linkbaseRefs.size(); j++)
                 {
                    if (linkbaseFileName.Equals(((LinkBaseRef)linkbaseRefs.get(j)).getHref()))
                    {
                       string role = ((LinkBaseRef)linkbaseRefs.get(j)).getRole();
                       int start = role.LastIndexOf("/") + 1;
                       // Takes the role text between its last '/' and its last 'LinkbaseRef': a
                       // role ending in /definitionLinkbaseRef gives definition. A role without
                       // 'LinkbaseRef' gives a negative length, and Substring throws.
                       fileName = role.Substring(start, role.LastIndexOf("LinkbaseRef") - start);
                       // Leaves only the inner loop, so a matching linkbaseRef in a later schema
                       // replaces fileName.
                       break;
                    }
                 }
              }
              for (int i = 0; i < this.localDAO.getArrSchemaDocument().size(); i++)
              {
                 java.util.List arcRoleTypes = ((SchemaDocument)this.localDAO.getArrSchemaDocument().get(i)).getArrArcRoleType();
                 for (int j = 0; j < arcRoleTypes.size(); j++)
                 {
                    // The matching arcroleType may come from any schema; arcrole URIs are compared
                    // with exact, case-sensitive Equals.
                    if (arcRoleRef.getArcroleURI().Equals(((ArcRoleType)arcRoleTypes.get(j)).getArcRoleURI()))
                    {
                       for (int a = 0; a < ((ArcRoleType)arcRoleTypes.get(j)).getUsedOn().size(); a++)
                       {
                          string string1 = ((string)((ArcRoleType)arcRoleTypes.get(j)).getUsedOn().get(a));
                          // This is a substring test: a usedOn entry such as link:definitionArc
                          // contains definition, so 0 is returned.
                          if (fileName != null && string1.Contains(fileName))
                          {
                             return 0;
                          }
                       }
                    }
                 }
              }

            return 1;
           }

           /*
			* It checks whether the arc role ref is from an extension or USGAAP
			*/
           [MethodImpl(MethodImplOptions.NoInlining)]
           public virtual int chkUSGAAPArcrole(ArcRoleRef arcRoleRef, string linkbaseFileName)
           {

              // Once the first loop ends, arrLinkBaseRef holds the linkbaseRefs of every schema
              // document. The second loop checks arcroleTypes from every schema against that
              // one list. With no schema documents, neither loop runs and 1 is returned.
              java.util.List arrLinkBaseRef = new java.util.ArrayList();
              for (int i = 0; i < this.localDAO.getArrSchemaDocument().size(); i++)
              {
                 var data = (SchemaDocument)this.localDAO.getArrSchemaDocument().get(i);
                 arrLinkBaseRef.addAll(data.getArrlinkBaseRef());
                 for (int a = 0; a < arrLinkBaseRef.size(); a++)
                 {
                    if (linkbaseFileName.Equals(((LinkBaseRef)arrLinkBaseRef.get(a)).getHref()))
                    {
                       string role = ((LinkBaseRef)arrLinkBaseRef.get(a)).getRole();
                       int start = role.LastIndexOf("/") + 1;
                       string fileName = role.Substring(start, role.LastIndexOf("LinkbaseRef") - start);
                    }
                 }
              }
              // Pairs each schema's arcroleTypes with every collected linkbaseRef whose href
              // matches, so the name is recomputed for each schema and a match in any pairing
              // returns 0.
              for (int i = 0; i < this.localDAO.getArrSchemaDocument().size(); i++)
              {
                 java.util.List arcRoleTypes = ((SchemaDocument)this.localDAO.getArrSchemaDocument().get(i)).getArrArcRoleType();
                 for (int a = 0; a < arrLinkBaseRef.size(); a++)
                 {
                    if (linkbaseFileName.Equals(((LinkBaseRef)arrLinkBaseRef.get(a)).getHref()))
                    {
                       string role = ((LinkBaseRef)arrLinkBaseRef.get(a)).getRole();
                       int start = role.LastIndexOf("/") + 1;
                       string fileName = role.Substring(start, role.LastIndexOf("LinkbaseRef") - start);

                       for (int j = 0; j < arcRoleTypes.size(); j++)
                       {
                          if (arcRoleRef.getArcroleURI().Equals(((ArcRoleType)arcRoleTypes.get(j)).getArcRoleURI()))
                          {
                             for (int b = 0; b < ((ArcRoleType)arcRoleTypes.get(j)).getUsedOn().size(); b++)
                             {
                                string string1 = ((string)((ArcRoleType)arcRoleTypes.get(j)).getUsedOn().get(b));
                                // Here fileName is always set, because it is derived in the same
                                // branch just above; the test is a substring test, as in
                                // chkXBRLArcrole.
                                if (string1.Contains(fileName))
                                {
                                   return 0;
                                }
                             }
                          }
                       }
                    }
                 }
              }

            return 1;
           }

        /// <summary>
        /// Has an empty body, so calling it has no effect.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static void sg()
        {
        }
    }

}
