/*
 * Turns presence checks on a linkbase document's map of parsed tags into 1 or 0 flags: an element
 * tag under any of three spellings, a missing linkbase root while the shared LocalDAO has US-GAAP
 * checking on, and a passed-in required flag.
 */
using com.brarozo.xbrl.validator.dao;
using ikvm.runtime;
using java.io;
using java.lang;
using java.util;
using CharSequence = System.String;
using Exception = System.Exception;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public class LinkBaseDocumentValidator : Object
	{
		private LocalDAO localDAO;

		public LinkBaseDocumentValidator(LocalDAO localDAO)
		{
			this.localDAO = localDAO;
		}

		public virtual int chkElement(HashMap orderMap)
		{
			if (orderMap.containsKey("xs:element") || orderMap.containsKey("xsd:element") || orderMap.containsKey("element"))
				return 1;
			return 0;
		}

		public virtual int USGAAPchkRoot(HashMap orderMap)
		{
			// isCHKUSGAAP is consulted only when both root keys are absent, because && stops at
			// the first false operand.
			if (!orderMap.containsKey("link:linkbase") && !orderMap.containsKey("linkbase") && localDAO.isCHKUSGAAP())
				return 1;
			return 0;
		}

		public virtual int USGAAPchkRequiredElemnt(bool requiredFlag)
		{
			int res = (requiredFlag)?1:0;
			if(res==1){
				return 1;
			}else{
				return 0;
			}
			
		}
	}
}
