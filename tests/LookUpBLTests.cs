/*
 * Drives LookUpBL over the in-memory sample database and checks each lookup path: plain lists,
 * parameterised lists, paged lookups filtered by a filter-condition table, and GetMagicPlan.
 * Several tests also read back the Where parameter, because the filter condition is written into
 * the DBParameters the caller passed. xUnit builds a new class instance for each test, so the
 * field initializer gives every test its own database.
 */
using System;
using System.Data;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.Shared;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MF;
using Xunit;
using static Bralerio.Tests.TestDatabase;

namespace Bralerio.Tests
{
    public class LookUpBLTests
    {
        const string Text = "System.String";

        readonly LookUpBL lookUpBL = new LookUpBL(Open());

        /// <summary>
        /// Supplies a new DBParameters when none is passed, and returns only the first table of the
        /// DataSet.
        /// </summary>
        DataTable Page(MFLookUpType lookUpType, DataTable filterTable, DBParameters parameters = null)
        {
            return lookUpBL.LookUpPageData(lookUpType, parameters ?? new DBParameters(), filterTable).Tables[0];
        }

        [Fact]
        public void FinancialYearListsTenYearsFromTheCurrentOneBack()
        {
            DataTable years = lookUpBL.LookUpData(MFLookUpType.FinancialYear);

            // Financial years start in April, so from January to March the current one began in
            // the previous calendar year.
            int firstYear = DateTime.Today.Month > 3 ? DateTime.Today.Year : DateTime.Today.Year - 1;
            Assert.Equal(10, years.Rows.Count);
            for (int i = 0; i < 10; i++)
            {
                int year = firstYear - i;
                // The label suffix is the next year modulo 100, padded to two digits, so a year
                // ending in 99 gives 00.
                Assert.Equal(year + "-" + ((year + 1) % 100).ToString("00"), years.Rows[i]["FinancialYear"]);
                Assert.Equal("1/Apr/" + year, years.Rows[i]["StartDate"]);
                Assert.Equal("31/Mar/" + (year + 1), years.Rows[i]["EndDate"]);
            }
        }

        [Fact]
        public void AMCListHasEveryAMC()
        {
            DataTable amcs = lookUpBL.LookUpData(MFLookUpType.AMC);

            Assert.Equal(new[] { "1", "2", "3" }, Column(amcs, "LookUpID"));
            // AMC 3 has no short name, and Column shows both a blank and a null as an empty
            // string.
            Assert.Equal(new[] { "Alpha AMC", "Beta AMC", "" }, Column(amcs, "LookUpDescription"));
        }

        [Fact]
        public void FundByAMCListsTheFundsOfThatAMC()
        {
            DBParameters parameters = new DBParameters();
            parameters.Add(new DBParameter("AMCID", 2));

            DataTable funds = lookUpBL.LookUpData(MFLookUpType.FundByAMC, parameters);

            // The second fund's name contains a quote, which the quote test below matches.
            Assert.Equal(new[] { "Beta Bluechip", "O'Neil Value" }, Column(funds, "FundShorName"));
        }

        [Fact]
        public void FundPageKeepsTheFundsThatContainTheText()
        {
            DataTable funds = Page(MFLookUpType.Fund, Filters("LookUpDescription", FilterOperator.Contains, Text, "Liquid"));

            Assert.Equal(new[] { "2" }, Column(funds, "LookUpID"));
            Assert.Equal("Debt Liquid", funds.Rows[0]["Fund Class"]);
        }

        [Fact]
        public void GetMagicPlanReturnsThePlanOfThatID()
        {
            DataTable plan = lookUpBL.GetMagicPlan("2");

            Assert.Equal(new[] { "Magic STP" }, Column(plan, "PlanName"));
        }

        [Fact]
        public void SeveralValuesAreJoinedWithOrAndNotEqualWithAnd()
        {
            // Equal over a comma-separated list keeps funds named by any of the values. NotEqual
            // keeps the funds named by none of them.
            Assert.Equal(new[] { "Alpha Growth", "Beta Bluechip" },
                Column(Page(MFLookUpType.Fund, Filters("LookUpDescription", FilterOperator.Equal, Text, "Alpha Growth, Beta Bluechip")), "LookUpDescription"));
            Assert.Equal(new[] { "Alpha Liquid", "O'Neil Value" },
                Column(Page(MFLookUpType.Fund, Filters("LookUpDescription", FilterOperator.NotEqual, Text, "Alpha Growth, Beta Bluechip")), "LookUpDescription"));
        }

        [Fact]
        public void StartsWithAndEndsWithMatchTheEnds()
        {
            Assert.Equal(new[] { "Alpha Growth", "Alpha Liquid" },
                Column(Page(MFLookUpType.Fund, Filters("LookUpDescription", FilterOperator.StartsWith, Text, "Alpha")), "LookUpDescription"));
            Assert.Equal(new[] { "Beta Bluechip" },
                Column(Page(MFLookUpType.Fund, Filters("LookUpDescription", FilterOperator.EndsWith, Text, "chip")), "LookUpDescription"));
        }

        [Fact]
        public void AValueWithAQuoteMatchesIt()
        {
            DataTable funds = Page(MFLookUpType.Fund, Filters("LookUpDescription", FilterOperator.Equal, Text, "O'Neil Value"));

            Assert.Equal(new[] { "4" }, Column(funds, "LookUpID"));
        }

        [Fact]
        public void ABlankValueMatchesBlankAndNull()
        {
            // Equal to an empty value picks out AMC 3, whose description is blank or null;
            // NotEqual to it keeps the other two.
            DataTable amcs = Page(MFLookUpType.AMC, Filters("LookUpDescription", FilterOperator.Equal, Text, ""));

            Assert.Equal(new[] { "3" }, Column(amcs, "LookUpID"));
            Assert.Equal(new[] { "1", "2" },
                Column(Page(MFLookUpType.AMC, Filters("LookUpDescription", FilterOperator.NotEqual, Text, "")), "LookUpID"));
        }

        [Fact]
        public void ANumberIsComparedAsAValue()
        {
            // The value is an int rather than text, and GreaterThan compares numbers, giving 2 and
            // 3.
            DataTable amcs = Page(MFLookUpType.AMC, Filters("LookUpID", FilterOperator.GreaterThan, "System.Int32", 1));

            Assert.Equal(new[] { "2", "3" }, Column(amcs, "LookUpID"));
            // Text that is not a number is still treated as a value, so no row matches.
            Assert.Empty(Page(MFLookUpType.AMC, Filters("LookUpID", FilterOperator.Equal, "System.Int32", "0 OR 1 = 1")).Rows);
        }

        [Fact]
        public void TheCallersWhereIsKeptBesideTheFilter()
        {
            DBParameters parameters = new DBParameters();
            parameters.Add(new DBParameter("Where", "FundID <> 1"));

            DataTable funds = Page(MFLookUpType.Fund, Filters("LookUpDescription", FilterOperator.StartsWith, Text, "Alpha"), parameters);

            Assert.Equal(new[] { "Alpha Liquid" }, Column(funds, "LookUpDescription"));
            // The caller's Where comes first and the filter's condition is ANDed after it. The
            // parameter holds the quotes doubled, and the DAL undoes that before the query runs.
            Assert.Equal("FundID <> 1 AND ( [Fund Short Name] LIKE ''Alpha%'' )", parameters.Item("Where").Value);
        }

        [Fact]
        public void ADateFilterComparesTheDayOfASchemeThatStartsAtATimeOfDay()
        {
            // The test expects a date-only value to match a scheme whose start carries a time of
            // day, so the comparison is by day.
            DataTable schemes = Page(MFLookUpType.IncentiveScheme, Filters("StarDate", FilterOperator.Equal, "System.DateTime", new DateTime(2026, 4, 1)));

            Assert.Equal(new[] { "Festive Drive" }, Column(schemes, "LookUpDescription"));
        }

        [Fact]
        public void AFolioFilterReadsItsAliasedColumns()
        {
            DBParameters parameters = new DBParameters();

            DataTable folios = Page(MFLookUpType.Folio, Filters(
                "FolioNumber", FilterOperator.Equal, Text, "F-1001",
                "AMCFundName", FilterOperator.Contains, Text, "Growth"), parameters);

            Assert.Equal(new[] { "Alpha Growth" }, Column(folios, "Fund"));
            // The Folio query is not wrapped in a subquery, so its aliases FolioNumber and
            // AMCFundName appear in the Where as the base columns B.FoliNumb and E.FundFullName.
            Assert.Equal("( B.FoliNumb = ''F-1001'' ) AND ( E.FundFullName LIKE ''%Growth%'' )", parameters.Item("Where").Value);
        }

        [Fact]
        public void ADistributorFilterGoesThroughItsMapping()
        {
            DBParameters parameters = new DBParameters();

            DataTable distributors = Page(MFLookUpType.Distributor, Filters("ARNNumber", FilterOperator.Equal, Text, "ARN-202"), parameters);

            Assert.Equal(new[] { "Vista Advisors" }, Column(distributors, "LookUpDescription"));
            // ARNNumber, the Distributor query's alias, appears in the Where as the table column
            // ARN.
            Assert.Equal("( ARN = ''ARN-202'' )", parameters.Item("Where").Value);
        }
    }
}
