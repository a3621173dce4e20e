using Xunit;

namespace XrayDroid.Tests
{
    public class PreConditionTests
    {
        /// <summary>A run's test lists its pre-conditions; one opens with its attachments.</summary>
        [Fact]
        public void PreConditionOpensFromTheRun()
        {
            using var app = AppSession.Start();
            app.SignIn();
            app.Do("menu runs_tab_menu_item", "tap element_test_run_text_view_title 1");
            app.Do("tap preconditionname");
            app.AssertShows("- (TextView) \"Calculator is open\"", "attachmentdescription (TextView) \"home.txt\"");
        }
    }
}
