using Xunit;

namespace XrayDroid.Tests
{
    public class PreConditionTests
    {
        /// <summary>A run's test lists its pre-conditions; one opens with its attachments.</summary>
        [Fact]
        public void PreConditionOpensFromTheRun()
        {
            using var app = AppSession.OpenRun();
            app.Do("tap preconditionname");
            app.AssertShows("- (TextView) \"Calculator is open\"", "attachmentdescription (TextView) \"home.txt\"");
        }
    }
}
