/*
 * Drives LookUpBLMI over the in-memory sample database and checks the Insurer lookup: the full
 * list, filtering through a filter-condition table, and how a failure underneath reaches the
 * caller. Each test sets DataLibrary on a new LookUpBLMI, except the last, which leaves it unset
 * to force an error.
 */
using System;
using System.Data;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.Shared;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MF;
using Xunit;
using static Bralerio.Tests.TestDatabase;
using EXCEPTION = Bralerio.AppServices.Exception;

namespace Bralerio.Tests
{
    public class LookUpBLMITests
    {
        [Fact]
        public void InsurerListHasEveryInsurer()
        {
            LookUpBLMI lookUpBL = new LookUpBLMI { DataLibrary = Open() };

            DataTable insurers = lookUpBL.LookUpData(MILookUpType.Insurer);

            Assert.Equal(new[] { "LifeOne", "SafeGen", "LifeTwo" }, Column(insurers, "InsuShorName"));
        }

        [Fact]
        public void InsurerPageKeepsTheInsurersThatMatchEveryFilter()
        {
            LookUpBLMI lookUpBL = new LookUpBLMI { DataLibrary = Open() };

            // Both rows must hold, so only the insurer whose description contains Insurance and
            // whose website equals that address stays.
            DataSet insurers = lookUpBL.LookUpPageData(MILookUpType.Insurer, new DBParameters(), Filters(
                "LookupDescription", FilterOperator.Contains, "System.String", "Insurance",
                "WebSite", FilterOperator.Equal, "System.String", "www.lifetwo.example"));

            Assert.Equal(new[] { "LifeTwo Insurance" }, Column(insurers.Tables[0], "LookupDescription"));
        }

        [Fact]
        public void InsurerFilterValuesStayValues()
        {
            LookUpBLMI lookUpBL = new LookUpBLMI { DataLibrary = Open() };
            DataTable Page(DataTable filterTable) => lookUpBL.LookUpPageData(MILookUpType.Insurer, new DBParameters(), filterTable).Tables[0];

            Assert.Equal(new[] { "SafeGen" }, Column(Page(Filters("LookUpID", FilterOperator.Equal, "System.Int32", "2")), "InsuShorName"));
            // The text is compared as a value of the column, not run as SQL, so no insurer
            // matches.
            Assert.Empty(Page(Filters("LookUpID", FilterOperator.Equal, "System.Int32", "0 OR 1 = 1")).Rows);
            // No sample insurer has a blank short name, so Equal to an empty value finds none, and
            // NotEqual keeps all three.
            Assert.Empty(Page(Filters("InsuShorName", FilterOperator.Equal, "System.String", "")).Rows);
            Assert.Equal(3, Page(Filters("InsuShorName", FilterOperator.NotEqual, "System.String", "")).Rows.Count);
        }

        [Fact]
        public void AFailureBelowReachesTheCallerAsTheApplicationException()
        {
            // DataLibrary is left unset, so the lookup reaches a null data library. The test
            // expects that NullReferenceException as the inner exception of the application
            // exception, with the message starting SYSTEM exception occured in.
            LookUpBLMI lookUpBL = new LookUpBLMI();

            EXCEPTION.Exception exception = Assert.Throws<EXCEPTION.Exception>(() => lookUpBL.LookUpData(MILookUpType.Insurer));

            Assert.StartsWith("SYSTEM exception occured in ", exception.Message);
            Assert.IsType<NullReferenceException>(exception.InnerException);
        }
    }
}
