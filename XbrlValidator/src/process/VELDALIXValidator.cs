using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using com.brarozo.xbrl.validator.ElementValidators;

namespace com.brarozo.xbrl.validator.process
{
	/// <summary>
	/// The -veldalix rule set as a thread: runs the VELDALIX rules on the loaded instance and
	/// files their findings under the VELDALIX error type.
	/// </summary>
	[IKVM.Attributes.Implements(new string[] { "java.lang.Runnable" })]
	public class VELDALIXValidator : java.lang.Object, java.lang.Runnable
	{
		private LocalDAO localDAO;

		public VELDALIXValidator(LocalDAO localDAO)
		{
			this.localDAO = localDAO;
		}

		public virtual void run()
		{
			startValidation();
		}

		public virtual void startValidation()
		{
			if (localDAO.getInstanceDocument() == null)
			{
				return;
			}
			java.util.HashMap localErrorDetail = ErrorModel.addErrorType("VELDALIX", localDAO.getErrorDetail());
			string instancePath = new java.io.File(localDAO.getFILEPATH(), localDAO.getInstanceDocument().getFileName()).getPath();
			VELDALIXRuleValidator.startValidation(instancePath, localErrorDetail);
		}
	}
}
