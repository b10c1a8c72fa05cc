/*
 * Validates unit data held in Unit objects, returning 0 when a check passes and a small nonzero
 * code for each kind of failure. chkMeasure and chkDivide look only at one Unit. chkID and
 * chkUnUsedUnit also scan lists held by an InstanceDocument: the unit list to count units sharing
 * an id, and the element list to count references by unit ref. The checks share no instance state,
 * so they may run in any order; only the static logger is shared.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public class UnitValidator : global::java.lang.Object
	{
		private static Logger logger;

		/// <summary>
		/// These six internal string fields start as empty strings in the constructor rather than
		/// null.
		/// </summary>
		internal string id;

		internal string measure_text1;

		internal string measure_text2;

		internal string divide;

		internal string unitnumerator;

		internal string unitdenominator;

		[LineNumberTable(new byte[]
		{
			159, 152, 47
		})]
		static UnitValidator()
		{
			logger = Logger.getLogger(global::ikvm.@internal.ClassLiteral<global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator>.Value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 160, 104, 116, 107, 107, 107, 107,
			107, 107, 116
		})]
		public UnitValidator()
			: base()
		{
			global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator.logger.log(Level.INFO, "Entering constructor method of UnitValidator");
			this.id = "";
			this.measure_text1 = "";
			this.measure_text2 = "";
			this.divide = "";
			this.unitnumerator = "";
			this.unitdenominator = "";
			global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator.logger.log(Level.INFO, "Exiting constructor method of UnitValidator");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			1, 116, 127, 11, 116, 98, 127, 11,
			116, 98, 116
		})]
		public virtual int chkMeasure(global::com.brarozo.xbrl.validator.dao.Unit unit)
		{
			global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator.logger.log(Level.INFO, "Entering chkMeasure method,which takes Unit as parameter, of UnitValidator");
			// Returns 1 when the first measure is empty and either divide or the second measure is
			// also empty. For example, divide empty and measure1 empty gives 1, while divide set,
			// measure1 empty and measure2 set gives 0.
			if (@java.lang.String.instancehelper_equals(unit.getDivide(), "") && @java.lang.String.instancehelper_equals(unit.getMeasureTxt1(), ""))
			{
				global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator.logger.log(Level.INFO, "Exiting if statement chkMeasure method,which takes Unit and InstanceDocument as parameter, of UnitValidator,return 1");
				return 1;
			}
			// Catches a unit that sets divide but leaves both measures empty, which the first test
			// lets through.
			if (@java.lang.String.instancehelper_equals(unit.getMeasureTxt1(), "") && @java.lang.String.instancehelper_equals(unit.getMeasureTxt2(), ""))
			{
				global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator.logger.log(Level.INFO, "Exiting if statement chkMeasure method,which takes Unit and InstanceDocument as parameter, of UnitValidator,return 1");
				return 1;
			}
			global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator.logger.log(Level.INFO, "Exiting if statement chkMeasure method,which takes Unit and InstanceDocument as parameter, of UnitValidator,return 0");
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 172, 116, 98, 117, 116, 130, 103,
			127, 7, 4, 210, 103, 116, 162, 116
		})]
		public virtual int chkID(global::com.brarozo.xbrl.validator.dao.Unit u, global::com.brarozo.xbrl.validator.dao.InstanceDocument inobj)
		{
			global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator.logger.log(Level.INFO, "Entering chkID method,which takes Unit and InstanceDocument as parameters, of UnitValidator");
			int num = 0;
			// An empty id fails at once with 1, before the unit list is scanned.
			if (@java.lang.String.instancehelper_equals(u.getId(), ""))
			{
				global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator.logger.log(Level.INFO, "Exiting if statement  chkID method,which takes Unit and InstanceDocument as parameter, of UnitValidator,return 1");
				return 1;
			}
			// Counts every unit in the document with the same id, including this unit itself if it
			// is in the list, so a count of 1 is the normal case. Each list entry must be a Unit
			// or the cast throws.
			for (int i = 0; i < inobj.getArrUnit().size(); i++)
			{
				if (@java.lang.String.instancehelper_equals(u.getId(), ((global::com.brarozo.xbrl.validator.dao.Unit)inobj.getArrUnit().get(i)).getId()))
				{
					num++;
				}
			}
			// Only a count above 1 fails. For example, with ids u1, u1 and u2, u1 counts 2 and
			// returns 2, while u2 counts 1 and returns 0.
			if (num > 1)
			{
				global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator.logger.log(Level.INFO, "Exiting if statement  chkID method,which takes Unit and InstanceDocument as parameter, of UnitValidator,return 2");
				return 2;
			}
			global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator.logger.log(Level.INFO, "Exiting if statement chkID method,which takes Unit and InstanceDocument as parameter, of UnitValidator,return 0");
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			13, 116, 117, 117, 117, 116, 98, 117,
			116, 98, 118, 116, 130, 116
		})]
		public virtual int chkDivide(global::com.brarozo.xbrl.validator.dao.Unit u)
		{
			global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator.logger.log(Level.INFO, "Entering chkDivide method,which takes Unit as parameter, of UnitValidator");
			// Only a divide of exactly xbrli:divide is checked further; any other value, empty
			// included, returns 0.
			if (@java.lang.String.instancehelper_equals(u.getDivide(), "xbrli:divide"))
			{
				// Missing numerator or denominator text takes priority and returns 1, ahead of
				// both measure tests.
				if (@java.lang.String.instancehelper_equals(u.getUnitNumerator(), "") || @java.lang.String.instancehelper_equals(u.getUnitDenominator(), ""))
				{
					global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator.logger.log(Level.INFO, "Exiting if statement chkDivide method,which takes Unit as parameter, of UnitValidator,return 1");
					return 1;
				}
				if (@java.lang.String.instancehelper_equals(u.getMeasureTxt1(), ""))
				{
					global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator.logger.log(Level.INFO, "Exiting if statement chkDivide method,which takes Unit as parameter, of UnitValidator,return 2");
					return 2;
				}
				// Identical text in both measures returns 3. For example, measure1 and measure2
				// both set to iso4217:USD give 3, while iso4217:USD over xbrli:shares gives 0.
				if (@java.lang.String.instancehelper_equals(u.getMeasureTxt1(), u.getMeasureTxt2()))
				{
					global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator.logger.log(Level.INFO, "Exiting if statement chkDivide method,which takes Unit as parameter, of UnitValidator,return 3");
					return 3;
				}
			}
			global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator.logger.log(Level.INFO, "Exiting if statement chkDivide method,which takes Unit as parameter, of UnitValidator,return 0");
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			49, 116, 98, 103, 127, 7, 4, 210,
			102, 116, 98, 116
		})]
		public virtual int chkUnUsedUnit(global::com.brarozo.xbrl.validator.dao.Unit u, global::com.brarozo.xbrl.validator.dao.InstanceDocument inobj)
		{
			global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator.logger.log(Level.INFO, "Entering chkUnUsedUnit method,which takes Unit as parameter, of UnitValidator");
			int num = 0;
			// Counts the document's elements whose unit ref equals this unit's id; each entry must
			// be an InsElement for the cast to succeed.
			for (int i = 0; i < inobj.getArrElement().size(); i++)
			{
				if (@java.lang.String.instancehelper_equals(u.getId(), ((global::com.brarozo.xbrl.validator.dao.InsElement)inobj.getArrElement().get(i)).getUnitRef()))
				{
					num++;
				}
			}
			// A unit that no element refers to returns 1. One or more references return 0; for
			// example, two facts with unitRef u1 give unit u1 a count of 2.
			if (num == 0)
			{
				global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator.logger.log(Level.INFO, "Exiting if statement chkUnUsedUnit method,which takes Unit as parameter, of UnitValidator,return 1");
				return 1;
			}
			global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator.logger.log(Level.INFO, "Exiting if statement chkUnUsedUnit method,which takes Unit as parameter, of UnitValidator,return 0");
			return 0;
		}
	}
}
