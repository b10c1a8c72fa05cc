/*
 * Checks the extended links in each linkbase document and records numbered error codes in a
 * per-file error map. For each link it runs id and type checks, then a role check. When that role
 * check returns 1, it looks up the linkbase's roleRef with the same URI and the schema file that
 * roleRef points to, reading and appending that schema when it is not yet in the list. Each
 * error's detail is the link's role or role name, then "!!", then the link's line number.
 */
using System;
using System.Runtime.CompilerServices;
using com.brarozo.xbrl.validator.ElementValidators;
using IKVM.Attributes;

namespace com.brarozo.xbrl.validator.process {
	
	public partial class XBRLValidator : global::java.lang.Object, global::java.lang.Runnable {

		/// <summary>
		/// Validator results are compared against fixed return codes, and each code maps to one
		/// error key. A Java exception thrown anywhere in the loops stops the remaining checks, but
		/// the exit log line still runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			164, 101, 116, 113, 145, 135, 127, 12, 165, 63, 
			2, 166, 120, 104, 154, 159, 48, 118, 136, 223, 
			53, 136, 223, 48, 122, 99, 99, 117, 104, 127, 
			10, 110, 99, 100, 229, 59, 255, 6, 72, 103, 
			127, 14, 103, 127, 17, 127, 23, 95, 11, 167, 
			127, 4, 107, 146, 127, 4, 107, 141, 99, 99, 
			136, 127, 30, 127, 49, 127, 30, 159, 49, 126, 
			110, 228, 55, 253, 75, 104, 127, 10, 148, 99, 
			159, 10, 104, 127, 21, 99, 229, 61, 255, 7, 
			70, 135, 116, 63, 56, 234, 72, 116, 63, 56, 
			229, 159, 174, 244, 55, 255, 48, 160, 103, 98, 
			135, 116
		})]
		public virtual void validateExtendedLink() {
			XbrlValidatorLogger.log(global::org.apache.log4j.Level.INFO, "Entering validateExtendedLink method of XBRLValidator...");
			RoleRefValidator roleRefValidator = new RoleRefValidator(this.localDAO);
			ExtendedLinkValidator extendedLinkValidator = new ExtendedLinkValidator(this.localDAO);
			try {
				for (int linkbaseIndex = 0; linkbaseIndex < this.arrLinkbaseDocument.size(); ++linkbaseIndex) {
					dao.LinkbaseDocument linkbaseDocument = (dao.LinkbaseDocument) this.arrLinkbaseDocument.get(linkbaseIndex);
					// A linkbase is checked when its flag is false, or in every case when import
					// mode is on.
					if (!linkbaseDocument.isFlag() || this.localDAO.isIMPORT()) {
						// The escaped file name keys the error map that every error for this
						// linkbase is added to.
						global::java.util.TreeMap treeMap = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(global::org.apache.commons.lang.StringEscapeUtils.escapeHtml(linkbaseDocument.getFileName()), this.localErrorDetail);
						global::java.util.ArrayList arrExtendedLink = linkbaseDocument.getArrExtendedLink();
						
						for (int linkIndex = 0; linkIndex < arrExtendedLink.size(); ++linkIndex) {
							dao.ExtendedLink extendedLink = (dao.ExtendedLink) arrExtendedLink.get(linkIndex);
							// The type and role checks run for every link, whatever its id check
							// returns.
							if (extendedLinkValidator.chkId(extendedLink) == 1)
								com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_extendedLink_1", treeMap, new global::java.lang.StringBuilder(global::java.lang.String.valueOf(extendedLink.getRole())).append("!!").append(extendedLink.getLinenumber()).toString());
							{
								// A type result of 1 and a type result of 2 each give a different
								// error code; any other value adds nothing.
								int typeResult = extendedLinkValidator.chkType(extendedLink);
								if (typeResult == 1)
									com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_extendedLink_2", treeMap, new global::java.lang.StringBuilder(global::java.lang.String.valueOf(extendedLink.getRole())).append("!!").append(extendedLink.getLinenumber()).toString());
								else if (typeResult == 2)
									com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_extendedLink_3", treeMap, new global::java.lang.StringBuilder(global::java.lang.String.valueOf(extendedLink.getRole())).append("!!").append(extendedLink.getLinenumber()).toString());
								// The roleRef lookup and schema checks run only when chkRole
								// returns exactly 1.
								if (extendedLinkValidator.chkRole(extendedLink) == 1) {
									bool roleRefFound = false;
									int roleRefIndex = 0;
									string role = extendedLink.getRole();
									// The loop stops at the first roleRef whose URI equals the
									// link's role, so earlier duplicates win.
									for (int index = 0; index < linkbaseDocument.getArrRoleref().size(); ++index) {
										string roleUri = ((dao.RoleRef) linkbaseDocument.getArrRoleref().get(index)).getRoleURI();
										if (global::java.lang.String.instancehelper_equals(role, roleUri)) {
											roleRefFound = true;
											roleRefIndex = index;
											break;
										}
									}
									if (roleRefFound) {
										dao.RoleRef roleRef = (dao.RoleRef) linkbaseDocument.getArrRoleref().get(roleRefIndex);
										// The schema lookup runs only when chkRoleURIPrimary
										// returns 0.
										if (roleRefValidator.chkRoleURIPrimary(roleRef) == 0) {
											// The href is cut at '#' and then after the last
											// separator, so "../schemas/core.xsd#r1" becomes
											// "core.xsd". An empty href leaves an empty name.
											string referencedFile = "";
											int hashIndex = global::java.lang.String.instancehelper_indexOf(roleRef.getHref(), '#');
											if (!global::java.lang.String.instancehelper_equals(roleRef.getHref(), ""))
												referencedFile = hashIndex == -1 ? roleRef.getHref() : global::java.lang.String.instancehelper_substring(roleRef.getHref(), 0, hashIndex);
											// Forward slashes are tested first, so a backslash is
											// only used when the name has no '/'.
											if (referencedFile.Contains("/")) {
												int slashIndex = global::java.lang.String.instancehelper_lastIndexOf(referencedFile, '/');
												referencedFile = global::java.lang.String.instancehelper_substring(referencedFile, slashIndex + 1);
											} else if (referencedFile.Contains("\\")) {
												int slashIndex = global::java.lang.String.instancehelper_lastIndexOf(referencedFile, '\\');
												referencedFile = global::java.lang.String.instancehelper_substring(referencedFile, slashIndex + 1);
											}
											int schemaIndex = -1;
											string schemaFile = null;
											// This loop has no break, so if several schema files
											// share the bare name, the last match is kept.
											for (int index = 0; index < this.localDAO.getArrSchemaDocument().size(); ++index) {
												string schemaPath = ((dao.SchemaDocument) this.localDAO.getArrSchemaDocument().get(index)).getFileName();
												if (schemaPath.Contains("/"))
													schemaFile = global::java.lang.String.instancehelper_substring(schemaPath, global::java.lang.String.instancehelper_lastIndexOf(schemaPath, '/') + 1);
												else if (schemaPath.Contains("\\"))
													schemaFile = global::java.lang.String.instancehelper_substring(schemaPath, global::java.lang.String.instancehelper_lastIndexOf(schemaPath, '\\') + 1);
												else
													schemaFile = schemaPath;
												if (global::java.lang.String.instancehelper_equals(schemaFile, referencedFile))
													schemaIndex = index;
											}
											// No schema with that bare name is known yet, so it is
											// read from the file path and appended. The new last
											// index then points at it.
											if (schemaIndex == -1) {
												this.localDAO.getArrSchemaDocument().add(com.brarozo.xbrl.validator.datamodel.DiscoverFiles.readSchemaFile(referencedFile, this.localDAO.getFILEPATH(), this.localDAO));
												schemaIndex = this.localDAO.getArrSchemaDocument().size() - 1;
											}
											bool roleTypeFound = false;
											string roleRefUri = roleRef.getRoleURI();
											// Note that the schema is read from
											// this.arrSchemaDocument, while the lookup and the
											// append above use localDAO's schema list.
											dao.SchemaDocument schemaDocument = (dao.SchemaDocument) this.arrSchemaDocument.get(schemaIndex);
											for (int index = 0; index < schemaDocument.getArrRoleType().size(); ++index) {
												if (global::java.lang.String.instancehelper_equals(roleRefUri, ((dao.RoleType) schemaDocument.getArrRoleType().get(index)).getRoleURI())) {
													roleTypeFound = true;
													break;
												}
											}
											if (!roleTypeFound) {
												string roleName = global::java.lang.String.instancehelper_substring(extendedLink.getRole(), global::java.lang.String.instancehelper_lastIndexOf(extendedLink.getRole(), '/') + 1);
												com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_extendedLink_4", treeMap, new global::java.lang.StringBuilder(global::java.lang.String.valueOf(roleName)).append("!!").append(extendedLink.getLinenumber()).toString());
											}
										}
									}
									else {
										// The linkbase has no roleRef for this role, so the same
										// last-segment name is reported under a separate code.
										string roleName = global::java.lang.String.instancehelper_substring(extendedLink.getRole(), global::java.lang.String.instancehelper_lastIndexOf(extendedLink.getRole(), '/') + 1);
										com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_extendedLink_5", treeMap, new global::java.lang.StringBuilder(global::java.lang.String.valueOf(roleName)).append("!!").append(extendedLink.getLinenumber()).toString());
									}
								}
							}
						}
					}
				}
			}
			catch (global::System.Exception ex) {
				// The caught exception is mapped to its Java form. Non-Java exceptions are
				// rethrown, while Java ones are printed and then suppressed.
				global::java.lang.Exception exception = global::ikvm.runtime.Util.mapException(ex) as global::java.lang.Exception;
				if (exception == null)
					throw;
				exception.printStackTrace();
			}
			XbrlValidatorLogger.log(global::org.apache.log4j.Level.INFO, "Exiting validateExtendedLink method of XBRLValidator.");
		}
	}
}
