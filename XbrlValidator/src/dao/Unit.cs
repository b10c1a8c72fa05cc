using System;
using System.Collections.Generic;
namespace com.brarozo.xbrl.validator.dao
{
/// <summary>
/// One unit from an instance document. measureTxt1 holds the plain or numerator measures, and
/// measureTxt2 holds the denominator measures of a divide.
/// </summary>
public class Unit
{

	/// <summary>
	/// Holds the unit measure text message
	/// like 'iso4217:USD'or 'xbrli:shares'
	/// </summary>
	private java.util.List measureTxt1;

	/// <summary>
	/// Holds the unit measure for divide element
	/// </summary>
	private java.util.List measureTxt2;

	/// <summary>
	/// Holds the id attribute value of unit
	/// </summary>
	private String id;

	/// <summary>
	/// Holds the divider identifier
	/// </summary>
	private String divide;

	/// <summary>
	/// Holds the string for unitNumerator  if exist
	/// </summary>
	private String unitNumerator;

	/// <summary>
	/// Holds the string for unitDenominator if exist
	/// </summary>
	private String unitDenominator;

	/// <summary>
	/// Holds the line number of unit 
	/// </summary>
	private int linenumber;

	public virtual String getId()
	{
		return id;
	}

	public virtual String getDivide()
	{
		return divide;
	}

	public virtual java.util.List getMeasureTxt1()
	{
		return measureTxt1;
	}

	public virtual java.util.List getMeasureTxt2()
	{
		return measureTxt2;
	}

	public virtual int getLinenumber()
	{

		return linenumber;
	}

	public  Unit(String id) : this()
	{
		this.id = id;
	}

	public virtual String getUnitNumerator()
	{
		return unitNumerator;
	}

	public virtual String getUnitDenominator()
	{
		return unitDenominator;
	}

	/// <summary>
	/// The lists start empty, not null. The validator calls size() and contains() on them without
	/// checking for null.
	/// </summary>
	public  Unit()
	{
		id = "";
		measureTxt1 = new java.util.ArrayList();
		measureTxt2 = new java.util.ArrayList();
		divide = "";
		unitNumerator = "";
		unitDenominator = "";
	}

	public virtual void setLinenumber(int linenumber)
	{
		this.linenumber = linenumber;
	}

	public virtual void setId(String id)
	{
		this.id = id;
	}

	public virtual void setDivide(String divide)
	{
		this.divide = divide;
	}

	public virtual void setUnitNumerator(String unitNumerator)
	{
		this.unitNumerator = unitNumerator;
	}

	public virtual void setUnitDenominator(String unitDenominator)
	{
		this.unitDenominator = unitDenominator;
	}

	/// <summary>
	/// The list is kept by reference, so later changes made through the caller's list show up in
	/// this unit.
	/// </summary>
	public virtual void setMeasureTxt1(java.util.List measureTxt1)
	{
		this.measureTxt1 = measureTxt1;
	}

	public virtual void setMeasureTxt2(java.util.List measureTxt2)
	{
		this.measureTxt2 = measureTxt2;
	}

	public override String ToString()
	{
		return "unit - id: " + getId() + " - divide: " + getDivide() + " - numerator: " + getUnitNumerator() + " - denominator: " + getUnitDenominator() + " - measure1: " + getMeasureTxt1() + " - measure2: " + getMeasureTxt2() + " - Line: " + getLinenumber();
	}

	/// <summary>
	/// Two units are equal when their ids match. Their measures are not compared, so duplicate ids
	/// count as equal units.
	/// </summary>
	public override bool Equals(object o)
	{
		if (o is Unit && ((Unit) o).getId().Equals(getId()))
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}

}
