using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Android.Flexbox
{
    public partial class FlexboxLayout
    {
        // Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexboxLayout.DividerMode']"
        [Register ("com/google/android/flexbox/FlexboxLayout$DividerMode", "", "Com.Google.Android.Flexbox.FlexboxLayout/IDividerModeInvoker")]
        public partial interface IDividerMode : global::Java.Lang.Annotation.IAnnotation
        {
        }
    }
}
