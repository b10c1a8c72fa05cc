/*
 * Stores the parts of a unit as strings: the id, two measures, the divide marker, the numerator
 * and denominator text, and a line number. UnitValidator reads these through the getters. Equality
 * is decided by id alone.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.brarozo.xbrl.validator.dao
{
	public class Unit : global::java.lang.Object
	{
		private string id;

		private string measureTxt1;

		private string measureTxt2;

		private string divide;

		private string unitNumerator;

		private string unitDenominator;

		private int linenumber;

		public virtual string getId()
		{
			return id;
		}

		public virtual string getDivide()
		{
			return divide;
		}

		public virtual string getMeasureTxt1()
		{
			return measureTxt1;
		}

		public virtual string getMeasureTxt2()
		{
			return measureTxt2;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 183, 104, 103
		})]
		public Unit(string id)
			: base()
		{
			// Only the id is set here; the other strings stay null, unlike the no-argument
			// constructor, which sets them all to empty strings.
			this.id = id;
		}

		public virtual string getUnitNumerator()
		{
			return unitNumerator;
		}

		public virtual string getUnitDenominator()
		{
			return unitDenominator;
		}

		public virtual int getLinenumber()
		{
			return linenumber;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 174, 104, 107, 107, 107, 107, 107,
			107
		})]
		public Unit()
			: base()
		{
			// Every string starts empty, so the validators' empty checks treat unset parts as
			// missing; linenumber stays 0.
			this.id = "";
			this.measureTxt1 = "";
			this.measureTxt2 = "";
			this.divide = "";
			this.unitNumerator = "";
			this.unitDenominator = "";
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual void setMeasureTxt1(string measureTxt1)
		{
			this.measureTxt1 = measureTxt1;
		}

		public virtual void setMeasureTxt2(string measureTxt2)
		{
			this.measureTxt2 = measureTxt2;
		}

		public virtual void setDivide(string divide)
		{
			this.divide = divide;
		}

		public virtual void setUnitNumerator(string unitNumerator)
		{
			this.unitNumerator = unitNumerator;
		}

		public virtual void setUnitDenominator(string unitDenominator)
		{
			this.unitDenominator = unitDenominator;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			111, 127, 32, 127, 32, 21
		})]
		public override string toString()
		{
			// Joins every field with fixed labels into one line that ends in the line number. A
			// null field prints as the text null.
			return new java.lang.StringBuilder().append("unit - id: ").append(this.getId()).append(" - divide: ").append(this.getDivide()).append(" - numerator: ")
				.append(this.getUnitNumerator())
				.append(" - denominator: ")
				.append(this.getUnitDenominator())
				.append(" - measure1: ")
				.append(this.getMeasureTxt1())
				.append(" - measure2: ")
				.append(this.getMeasureTxt2())
				.append(" - Line: ")
				.append(this.getLinenumber())
				.toString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			116, 127, 7, 162
		})]
		public override bool equals(object o)
		{
			// Two units are equal when the other object is a Unit with the same id, whatever their
			// measures or divide hold. A null or non-Unit argument fails the type test and returns
			// false.
			if (o is global::com.brarozo.xbrl.validator.dao.Unit && @java.lang.String.instancehelper_equals(((global::com.brarozo.xbrl.validator.dao.Unit)o).getId(), this.getId()))
			{
				return true;
			}
			return false;
		}
	}
}
