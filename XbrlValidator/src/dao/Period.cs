/*
 * Holds a context period's start and end date strings, a flag and a source line number. Both dates
 * start as the empty string rather than null, so the validator's checks against "" treat an unset
 * date as missing. equals compares only the two dates and ignores the flag and the line, while
 * toString puts the start, end and line together on one line for messages.
 */
using java.lang;

namespace com.brarozo.xbrl.validator.dao
{
	public class Period : Object
	{
		public virtual string getStartDate()
		{
			return this.startDate;
		}

		public virtual string getEndDate()
		{
			return this.endDate;
		}

		public Period()
		{
			this.startDate = "";
			this.endDate = "";
			this.periodFlag = false;
		}

		public virtual bool equals(Period period)
		{
			return String.instancehelper_equals(this.getStartDate(), period.getStartDate()) && String.instancehelper_equals(this.getEndDate(), period.getEndDate());
		}

		public virtual bool isPeriodFlag()
		{
			return this.periodFlag;
		}

		public virtual void setPeriodFlag(bool periodFlag)
		{
			this.periodFlag = periodFlag;
		}

		public virtual void setStartDate(string startDate)
		{
			this.startDate = startDate;
		}

		public virtual void setEndDate(string endDate)
		{
			this.endDate = endDate;
		}

		public virtual int getLinenumber()
		{
			return this.linenumber;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		public override string toString()
		{
			return new StringBuilder().append("Period - StartDate: ").append(this.getStartDate()).append(" - EndDate: ").append(this.getEndDate()).append(" - Line: ").append(this.getLinenumber()).toString();
		}

		private string startDate;

		private string endDate;

		private bool periodFlag;

		private int linenumber;
	}
}
