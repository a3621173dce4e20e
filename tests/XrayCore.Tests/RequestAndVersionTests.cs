/*
 * Checks two helpers without a server: the JQL search that TestPlansRequest.Builder assembles from
 * its filters and free text, and how SemanticVersion parses and orders version strings.
 */
using XrayCore.Core.Helpers;
using XrayCore.Core.Services.Implementations.Web.Request.Data.TestPlan;
using Xunit;

namespace XrayCore.Tests
{
    public class RequestAndVersionTests
    {
        [Fact]
        public void SearchJqlCombinesFiltersAndMatchesKeysInText()
        {
            var request = new TestPlansRequest.Builder { TextConstraint = "cal-12" }
                .SetProject("CALC")
                .SetProjectVersionNotEmpty("1.0")
                .SetAssigneeNotEmpty("tester")
                .SetResolutionEmpty()
                .Build();

            // The text "cal-12" becomes two matches joined by or inside brackets: a prefix search,
            // text~"cal-12*", and an exact key match upper-cased to CAL-12.
            Assert.Equal("project=CALC and fixVersion=\"1.0\" and assignee=\"tester\" and resolution is EMPTY"
                + " and (text~\"cal-12*\" or key=CAL-12) and issueType=\"test plan\" order by Rank ASC", request.JqlQuery);
            Assert.Equal("/rest/api/2/search", request.Path);
            Assert.Equal(request.JqlQuery, request.Parameters["jql"]);
        }

        [Fact]
        public void SemanticVersionsOrderByNumberNotText()
        {
            // As numbers, 3.10 is above 3.9.5 because 10 > 9, while an ordinal text comparison
            // would put "3.10" below "3.9.5".
            Assert.True(SemanticVersion.TryParse("3.10", out var newer));
            Assert.True(SemanticVersion.TryParse("3.9.5", out var older));
            Assert.True(SemanticVersion.TryParse("3.3.2", out var minimum));
            Assert.True(older < newer);
            Assert.True(minimum < older);
            Assert.False(SemanticVersion.TryParse("not a version", out _));
        }
    }
}
