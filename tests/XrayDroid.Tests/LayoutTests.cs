using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Views;
using Xunit;

namespace XrayDroid.Tests
{
    public class LayoutTests
    {
        /// <summary>
        /// Every layout the app names inflates, its own views included, and each view id written in
        /// it is found again in the inflated tree.
        /// </summary>
        [Fact]
        public void EveryLayoutInflatesWithItsIds()
        {
            using var app = AppSession.Start();
            var app0 = typeof(Xray.Droid.Application).Assembly;
            var inflater = LayoutInflater.From(AndroidHost.CurrentActivity);

            foreach (var field in typeof(Xray.Droid.Resource.Layout).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                // A root to inflate into, as the app's own views do with their merge layouts.
                var view = new Android.Widget.FrameLayout(AndroidHost.CurrentActivity);
                inflater.Inflate((int)field.GetValue(null), view, true);
                Assert.True(view.ChildCount > 0, field.Name + " is empty");

                using var xml = app0.GetManifestResourceStream("Resources/layout/" + field.Name + ".xml");
                XNamespace android = "http://schemas.android.com/apk/res/android";
                var ids = XDocument.Load(xml).Descendants().Select(e => (string)e.Attribute(android + "id"))
                    .Where(id => id != null && id.StartsWith("@+id/")).Select(id => id.Substring(5));
                foreach (var id in ids)
                    Assert.True(view.FindViewById(AndroidHost.IdOf(id)) != null, field.Name + " lacks " + id);
            }
        }
    }
}
