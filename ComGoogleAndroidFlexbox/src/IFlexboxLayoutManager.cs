using Android.Runtime;

namespace Com.Google.Android.Flexbox
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']"
	public partial class FlexboxLayoutManager
	{
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/implements[@name='android.support.v7.widget.RecyclerView.SmoothScroller.ScrollVectorProvider']"
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/implements[@name='com.google.android.flexbox.FlexContainer']"
		public static class InterfaceConsts {

			/// <summary>
			/// NOT_SET is -1. As a C# const, the value is compiled into callers and never read from
			/// Java.
			/// </summary>
			[global::Android.Runtime.RegisterAttribute ("NOT_SET")]
			public const int NotSet = -1;
		}
	}
}
