/*
 * Checks form registration and the closing-date rules. NewForm registers a form with its root and
 * period type, and FormDetails reads it back. ValidateSelectedDate and GetPeriodStartDate follow
 * the period type: a quarterly form accepts a quarter end, and its period starts on the first day
 * of that quarter. EditForm and DeleteForm work through Form, taking the form id.
 */
using System;
using System.Linq;
using BridgeTool.BO;
using Xunit;

namespace BridgeToolBO.Tests
{
    public class FormTests : SeedData
    {
        [Fact]
        public void FormIsRegisteredEditedAndDeleted()
        {
            NewForm("F1", "F1ROOT", "Quarterly");
            Assert.Equal(new[] { "F1" }, new MasterList().GetList("Form"));
            FormDetails details = new FormDetails();
            Assert.Equal(new[] { "Sheet A", "Sheet B" }, details.ReadFormDetails("F1").Select(t => t.TemplateName));
            Assert.Equal("F1ROOT", details.GetFormRoot("F1"));
            Assert.Equal("tst", details.GetTaxonomyPrefix("F1"));
            Assert.Equal(1000m, details.GetMultiplier("F1"));
            Assert.Equal("2024-01-01", details.GetPeriodStartDate(new DateTime(2024, 3, 31), "F1"));
            Assert.True(details.ValidateSelectedDate(new DateTime(2024, 3, 31), "F1"));
            Assert.False(details.ValidateSelectedDate(new DateTime(2024, 4, 30), "F1"));

            NewForm("F2", "F2ROOT", "Monthly");
            Form form = new Form("F1");
            // With F1 and F2 registered, the highest form id is 2.
            Assert.Equal(2, form.GetMaxFormId("F1"));
            // The edit switches F1 to segment and Monthly, so a month end that is not a quarter
            // end now passes.
            Assert.True(form.EditForm("F1", 1, "segment", "Monthly", "", "", 1, "hdr", "pre", null));
            Assert.True(details.ValidateSelectedDate(new DateTime(2024, 2, 29), "F1"));
            Assert.Equal("segment", details.GetsegmentType("F1"));

            // F1 is deleted by name with id 1, leaving only F2.
            Assert.True(form.DeleteForm("F1", "", 1));
            Assert.Equal(new[] { "F2" }, new MasterList().GetList("Form"));
            Assert.Equal(1, form.getForms().Tables["Form"].Rows.Count);
        }

        [Fact]
        public void ClosingDateRulesFollowThePeriodType()
        {
            NewForm("Fn", "Fn", "Fortnightly");
            NewForm("Dy", "Dy", "Daily");
            NewForm("Hy", "Hy", "HalfYearly");
            NewForm("Na", "Na", "NA");
            FormDetails details = new FormDetails();
            // A fortnightly form accepts a closing Friday; the day before is rejected.
            Assert.True(details.ValidateSelectedDate(new DateTime(2024, 3, 15), "Fn"));   // a Friday
            Assert.False(details.ValidateSelectedDate(new DateTime(2024, 3, 14), "Fn"));
            Assert.True(details.ValidateSelectedDate(new DateTime(2024, 3, 14), "Dy"));
            Assert.False(details.ValidateSelectedDate(new DateTime(2024, 3, 16), "Dy"));  // a Saturday
            // A half-yearly form accepts March and September ends; the June end is rejected.
            Assert.True(details.ValidateSelectedDate(new DateTime(2024, 3, 31), "Hy"));
            Assert.True(details.ValidateSelectedDate(new DateTime(2024, 9, 30), "Hy"));
            Assert.False(details.ValidateSelectedDate(new DateTime(2024, 6, 30), "Hy"));
            Assert.True(details.ValidateSelectedDate(new DateTime(2024, 3, 14), "Na"));
            // A fortnightly period starts 13 days before its closing Friday: 15 - 13 gives day 2
            // of the same month.
            Assert.Equal("2024-03-02", details.GetPeriodStartDate(new DateTime(2024, 3, 15), "Fn"));
            // A half year closing at the end of March starts on the first of the October before
            // it.
            Assert.Equal("2023-10-01", details.GetPeriodStartDate(new DateTime(2024, 3, 31), "Hy"));
        }

        [Fact]
        public void PeriodsClosingOnAThirtiethStartOnTheFirst()
        {
            NewForm("Qt", "Qt", "Quarterly");
            NewForm("Hy", "Hy", "HalfYearly");
            FormDetails details = new FormDetails();
            // Closing on a thirtieth still gives the first of a month: two months back for a
            // quarter and five months back for a half year.
            Assert.Equal("2024-04-01", details.GetPeriodStartDate(new DateTime(2024, 6, 30), "Qt"));
            Assert.Equal("2024-04-01", details.GetPeriodStartDate(new DateTime(2024, 9, 30), "Hy"));
        }
    }
}
