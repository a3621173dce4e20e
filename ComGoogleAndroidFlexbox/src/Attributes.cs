/*
 * Declares five attributes with no members, each bound through Annotation to the Java annotation
 * named in its string, so that marker can be applied to managed code.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Android.Flexbox
{
    /// <summary>
    /// The Annotation string must stay the full Java annotation name; the class holds no data, so
    /// applying it records only that the marker is present.
    /// </summary>
    [Annotation ("com.google.android.flexbox.AlignContent")]
    public class AlignContentAttribute : global::System.Attribute
    {
        public AlignContentAttribute () : base ()
        {
        }
    }

    [Annotation ("com.google.android.flexbox.AlignItems")]
    public class AlignItemsAttribute : global::System.Attribute
    {
        public AlignItemsAttribute () : base ()
        {
        }
    }

    [Annotation ("com.google.android.flexbox.AlignSelf")]
    public class AlignSelfAttribute : global::System.Attribute
    {
        public AlignSelfAttribute () : base ()
        {
        }
    }

    [Annotation ("com.google.android.flexbox.FlexDirection")]
    public class FlexDirectionAttribute : global::System.Attribute
    {
        public FlexDirectionAttribute () : base ()
        {
        }
    }

    [Annotation ("com.google.android.flexbox.FlexWrap")]
    public class FlexWrapAttribute : global::System.Attribute
    {
        public FlexWrapAttribute () : base ()
        {
        }
    }
}
