/*
 * Exposes the Java flex-item layout parameters to C# as a managed peer class. Each property or
 * method turns its arguments into JNI values and forwards the call to the matching Java getter,
 * setter or Parcelable method. All forwards go through the shared _members table, which resolves a
 * Java method ID from a "name.signature" key once and then caches it. Calls also run the other
 * way: each overridable member has a lazily cached static delegate and an n_ callback, so when
 * Java calls the method on an instance of a C# subclass, the runtime finds the managed peer and
 * runs the C# override. Constructors create the Java object and attach its handle before the Java
 * constructor finishes.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Android.Flexbox
{
    public partial class FlexboxLayout
    {
        // Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']"
        [global::Android.Runtime.Register ("com/google/android/flexbox/FlexboxLayout$LayoutParams", DoNotGenerateAcw=true)]
        public partial class LayoutParams : global::Android.Views.ViewGroup.MarginLayoutParams, global::Com.Google.Android.Flexbox.IFlexItem, global::Android.OS.IParcelable
        {
            /// <summary>
            /// Mirrors static final fields of the Java class as C# constants, each tied to its Java
            /// field name by the Register attribute. Because they are const, C# copies their values
            /// into every assembly that reads them at build time, so a changed value only reaches
            /// callers once they are rebuilt. The values are -1 for the basis percent, 0 for grow,
            /// 1 for shrink and 1 for order.
            /// </summary>
            public static class InterfaceConsts {
            
                // Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/field[@name='FLEX_BASIS_PERCENT_DEFAULT']"
                [global::Android.Runtime.Register ("FLEX_BASIS_PERCENT_DEFAULT")]
                public const float FlexBasisPercentDefault = (float)-1;
            
                // Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/field[@name='FLEX_GROW_DEFAULT']"
                [global::Android.Runtime.Register ("FLEX_GROW_DEFAULT")]
                public const float FlexGrowDefault = (float)0;
            
                // Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/field[@name='FLEX_SHRINK_DEFAULT']"
                [global::Android.Runtime.Register ("FLEX_SHRINK_DEFAULT")]
                public const float FlexShrinkDefault = (float)1;
            
                // Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/field[@name='MAX_SIZE']"
                [global::Android.Runtime.Register ("MAX_SIZE")]
                public const int MaxSize = (int)16777215;
            
                // Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/field[@name='ORDER_DEFAULT']"
                [global::Android.Runtime.Register ("ORDER_DEFAULT")]
                public const int OrderDefault = (int)1;
            }

            /// <summary>
            /// Holds one peer-member table for the Java LayoutParams class, shared by every
            /// instance and by every property below. It maps the JNI class name to this managed
            /// type and caches method and field IDs the first time each key is used. A misspelled
            /// class name or key compiles fine and only fails at runtime, when that member is first
            /// reached.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/flexbox/FlexboxLayout$LayoutParams", typeof (LayoutParams));

            /// <summary>
            /// Declared with new so that this level reports the JNI class handle of the Java
            /// LayoutParams class, not that of MarginLayoutParams, to ThresholdClass below.
            /// </summary>
            internal static new IntPtr class_ref {
                get {
                    // The handle belongs to the peer type that _members resolves and keeps, so
                    // callers read it but do not release it.
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returning this type's own table, rather than the base class's, makes every Invoke*
            /// call below look up its method on the Java LayoutParams class.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            /// <summary>
            /// Paired with ThresholdType, this tells the Java.Lang.Object machinery which Java
            /// class and managed type this binding level stands for.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            /// <summary>
            /// Compared with the instance's runtime type on each call. For a plain LayoutParams,
            /// the Invoke*Virtual* calls dispatch virtually in Java. For a C# subclass, they call
            /// this class's Java implementation non-virtually, so an override that calls base
            /// reaches Java instead of looping back into itself.
            /// </summary>
            protected override global::System.Type ThresholdType {
                get { return typeof (LayoutParams); }
            }

            /// <summary>
            /// Used by the runtime to wrap a Java object that already exists, for example one
            /// returned from a JNI call. transfer says whether the wrapper takes over javaReference
            /// or leaves it with the caller. No Java constructor runs here.
            /// </summary>
            protected LayoutParams (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            /// <summary>
            /// Caches the delegate built by GetGetAlignSelfHandler. It stays null until the handler
            /// is first asked for and is then reused for the rest of the process.
            /// </summary>
            static Delegate cb_getAlignSelf;
#pragma warning disable 0169
            /// <summary>
            /// Reached by name, not by a direct call: the third argument of the Register attribute
            /// on AlignSelf's getter names this method, and the runtime calls it when it registers
            /// native methods for a C# subclass. Renaming it without updating that string breaks
            /// the link between Java's getAlignSelf and a C# override.
            /// </summary>
            static Delegate GetGetAlignSelfHandler ()
            {
                // The null check makes creation lazy. JNINativeWrapper.CreateDelegate wraps
                // n_GetAlignSelf so that a .NET exception thrown inside it goes to the runtime's
                // exception handling instead of crossing into Java frames unhandled.
                if (cb_getAlignSelf == null)
                    cb_getAlignSelf = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetAlignSelf);
                return cb_getAlignSelf;
            }

            /// <summary>
            /// This is the entry point Java reaches through JNI. jnienv is the calling thread's JNI
            /// environment, native__this is the Java object, and the returned int becomes the
            /// result of Java's getAlignSelf.
            /// </summary>
            static int n_GetAlignSelf (IntPtr jnienv, IntPtr native__this)
            {
                // With DoNotTransfer, GetObject finds the managed peer for native__this without
                // taking ownership of the reference, which stays with the JNI caller.
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Reading the virtual property, not a field, means a C# override of AlignSelf is
                // what answers the Java call.
                return __this.AlignSelf;
            }
#pragma warning restore 0169

            /// <summary>
            /// Uses the same lazy cache as the getter, for setAlignSelf. The _I suffix follows the
            /// JNI signature (I)V: one int argument and no result.
            /// </summary>
            static Delegate cb_setAlignSelf_I;
#pragma warning disable 0169
            /// <summary>
            /// Named by the string "GetSetAlignSelf_IHandler" in the setter's Register attribute,
            /// so the name must stay in step with it.
            /// </summary>
            static Delegate GetSetAlignSelf_IHandler ()
            {
                if (cb_setAlignSelf_I == null)
                    cb_setAlignSelf_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetAlignSelf_I);
                return cb_setAlignSelf_I;
            }

            /// <summary>
            /// alignSelf arrives as a plain 32-bit int. No range check or mapping happens here, so
            /// whatever Java passed reaches the C# setter unchanged.
            /// </summary>
            static void n_SetAlignSelf_I (IntPtr jnienv, IntPtr native__this, int alignSelf)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Assigning through the virtual property lets a C# override of the setter run. The
                // base setter sends the value back to Java's setAlignSelf.
                __this.AlignSelf = alignSelf;
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the getFlexBasisPercent bridge. Its Func is typed (IntPtr, IntPtr) to float
            /// so that it lines up with the JNI return type F in ()F.
            /// </summary>
            static Delegate cb_getFlexBasisPercent;
#pragma warning disable 0169
            /// <summary>
            /// Found through the Register attribute string "GetGetFlexBasisPercentHandler" on the
            /// FlexBasisPercent getter.
            /// </summary>
            static Delegate GetGetFlexBasisPercentHandler ()
            {
                if (cb_getFlexBasisPercent == null)
                    cb_getFlexBasisPercent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetFlexBasisPercent);
                return cb_getFlexBasisPercent;
            }

            /// <summary>
            /// Returns the peer's float unchanged, including the sentinel
            /// InterfaceConsts.FlexBasisPercentDefault (-1). Any special meaning of that value is
            /// left to the caller.
            /// </summary>
            static float n_GetFlexBasisPercent (IntPtr jnienv, IntPtr native__this)
            {
                // Resolves the peer without taking over the caller's reference, the same as every
                // other n_ method here.
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.FlexBasisPercent;
            }
#pragma warning restore 0169

            /// <summary>
            /// Delegate cache for setFlexBasisPercent with signature (F)V, a single float argument.
            /// </summary>
            static Delegate cb_setFlexBasisPercent_F;
#pragma warning disable 0169
            static Delegate GetSetFlexBasisPercent_FHandler ()
            {
                if (cb_setFlexBasisPercent_F == null)
                    cb_setFlexBasisPercent_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetFlexBasisPercent_F);
                return cb_setFlexBasisPercent_F;
            }

            /// <summary>
            /// A Java float and a C# float are both 32-bit IEEE values, so flexBasisPercent crosses
            /// bit for bit. Negative values and NaN are passed on as given.
            /// </summary>
            static void n_SetFlexBasisPercent_F (IntPtr jnienv, IntPtr native__this, float flexBasisPercent)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.FlexBasisPercent = flexBasisPercent;
            }
#pragma warning restore 0169

            /// <summary>
            /// Holds the cached getFlexGrow bridge, which has the same lifetime and name-based
            /// lookup as the AlignSelf pair above.
            /// </summary>
            static Delegate cb_getFlexGrow;
#pragma warning disable 0169
            static Delegate GetGetFlexGrowHandler ()
            {
                if (cb_getFlexGrow == null)
                    cb_getFlexGrow = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetFlexGrow);
                return cb_getFlexGrow;
            }

            /// <summary>
            /// Returns the peer's FlexGrow. The base implementation reads Java's getFlexGrow, while
            /// a C# override can supply its own value.
            /// </summary>
            static float n_GetFlexGrow (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.FlexGrow;
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the setFlexGrow bridge. The _F suffix marks the float argument in the JNI
            /// signature (F)V.
            /// </summary>
            static Delegate cb_setFlexGrow_F;
#pragma warning disable 0169
            static Delegate GetSetFlexGrow_FHandler ()
            {
                if (cb_setFlexGrow_F == null)
                    cb_setFlexGrow_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetFlexGrow_F);
                return cb_setFlexGrow_F;
            }

            /// <summary>
            /// Hands the grow factor from Java to the C# setter. No check is made here that it is
            /// non-negative. InterfaceConsts.FlexGrowDefault is 0.
            /// </summary>
            static void n_SetFlexGrow_F (IntPtr jnienv, IntPtr native__this, float flexGrow)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.FlexGrow = flexGrow;
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the getFlexShrink bridge, built on first request and reused afterwards.
            /// </summary>
            static Delegate cb_getFlexShrink;
#pragma warning disable 0169
            static Delegate GetGetFlexShrinkHandler ()
            {
                if (cb_getFlexShrink == null)
                    cb_getFlexShrink = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetFlexShrink);
                return cb_getFlexShrink;
            }

            /// <summary>
            /// Answers Java's getFlexShrink on a C# subclass instance with the peer's FlexShrink
            /// value.
            /// </summary>
            static float n_GetFlexShrink (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.FlexShrink;
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the setFlexShrink bridge for the (F)V signature.
            /// </summary>
            static Delegate cb_setFlexShrink_F;
#pragma warning disable 0169
            static Delegate GetSetFlexShrink_FHandler ()
            {
                if (cb_setFlexShrink_F == null)
                    cb_setFlexShrink_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetFlexShrink_F);
                return cb_setFlexShrink_F;
            }

            /// <summary>
            /// Forwards the shrink factor unchanged to the C# setter.
            /// InterfaceConsts.FlexShrinkDefault is 1.
            /// </summary>
            static void n_SetFlexShrink_F (IntPtr jnienv, IntPtr native__this, float flexShrink)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.FlexShrink = flexShrink;
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the getHeight bridge. The int return matches the JNI signature ()I.
            /// </summary>
            static Delegate cb_getHeight;
#pragma warning disable 0169
            static Delegate GetGetHeightHandler ()
            {
                if (cb_getHeight == null)
                    cb_getHeight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetHeight);
                return cb_getHeight;
            }

            /// <summary>
            /// Copies the int that the peer's Height returns. Units and special values such as
            /// negative sizes are whatever the Java side uses, and the bridge does not inspect
            /// them.
            /// </summary>
            static int n_GetHeight (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.Height;
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the setHeight bridge for signature (I)V.
            /// </summary>
            static Delegate cb_setHeight_I;
#pragma warning disable 0169
            static Delegate GetSetHeight_IHandler ()
            {
                if (cb_setHeight_I == null)
                    cb_setHeight_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetHeight_I);
                return cb_setHeight_I;
            }

            /// <summary>
            /// Called when Java invokes setHeight on a C# subclass instance, and passes height on
            /// to the managed setter.
            /// </summary>
            static void n_SetHeight_I (IntPtr jnienv, IntPtr native__this, int height)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.Height = height;
            }
#pragma warning restore 0169

            /// <summary>
            /// Delegate cache for getMarginBottom. Each of the four margins has only a getter
            /// bridge, matching the read-only margin properties further down.
            /// </summary>
            static Delegate cb_getMarginBottom;
#pragma warning disable 0169
            static Delegate GetGetMarginBottomHandler ()
            {
                if (cb_getMarginBottom == null)
                    cb_getMarginBottom = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMarginBottom);
                return cb_getMarginBottom;
            }

            /// <summary>
            /// Returns the peer's MarginBottom so that Java's getMarginBottom can be answered by a
            /// C# override.
            /// </summary>
            static int n_GetMarginBottom (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.MarginBottom;
            }
#pragma warning restore 0169

            /// <summary>
            /// Delegate cache for getMarginLeft, created lazily like the others.
            /// </summary>
            static Delegate cb_getMarginLeft;
#pragma warning disable 0169
            static Delegate GetGetMarginLeftHandler ()
            {
                if (cb_getMarginLeft == null)
                    cb_getMarginLeft = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMarginLeft);
                return cb_getMarginLeft;
            }

            /// <summary>
            /// Returns the peer's MarginLeft to the Java caller as a JNI int.
            /// </summary>
            static int n_GetMarginLeft (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.MarginLeft;
            }
#pragma warning restore 0169

            /// <summary>
            /// Delegate cache for getMarginRight.
            /// </summary>
            static Delegate cb_getMarginRight;
#pragma warning disable 0169
            static Delegate GetGetMarginRightHandler ()
            {
                if (cb_getMarginRight == null)
                    cb_getMarginRight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMarginRight);
                return cb_getMarginRight;
            }

            /// <summary>
            /// Returns the peer's MarginRight. No setter bridge exists for this margin.
            /// </summary>
            static int n_GetMarginRight (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.MarginRight;
            }
#pragma warning restore 0169

            /// <summary>
            /// Delegate cache for getMarginTop.
            /// </summary>
            static Delegate cb_getMarginTop;
#pragma warning disable 0169
            static Delegate GetGetMarginTopHandler ()
            {
                if (cb_getMarginTop == null)
                    cb_getMarginTop = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMarginTop);
                return cb_getMarginTop;
            }

            /// <summary>
            /// Returns the peer's MarginTop, which may come from a C# override.
            /// </summary>
            static int n_GetMarginTop (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.MarginTop;
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the getMaxHeight bridge.
            /// </summary>
            static Delegate cb_getMaxHeight;
#pragma warning disable 0169
            static Delegate GetGetMaxHeightHandler ()
            {
                if (cb_getMaxHeight == null)
                    cb_getMaxHeight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMaxHeight);
                return cb_getMaxHeight;
            }

            /// <summary>
            /// Returns the peer's MaxHeight. InterfaceConsts.MaxSize mirrors the Java class's
            /// MAX_SIZE field, and this bridge does not compare against it.
            /// </summary>
            static int n_GetMaxHeight (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.MaxHeight;
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the setMaxHeight bridge, signature (I)V.
            /// </summary>
            static Delegate cb_setMaxHeight_I;
#pragma warning disable 0169
            static Delegate GetSetMaxHeight_IHandler ()
            {
                if (cb_setMaxHeight_I == null)
                    cb_setMaxHeight_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMaxHeight_I);
                return cb_setMaxHeight_I;
            }

            /// <summary>
            /// Passes maxHeight to the C# setter without clamping to MaxSize or comparing it with
            /// MinHeight.
            /// </summary>
            static void n_SetMaxHeight_I (IntPtr jnienv, IntPtr native__this, int maxHeight)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.MaxHeight = maxHeight;
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the getMaxWidth bridge.
            /// </summary>
            static Delegate cb_getMaxWidth;
#pragma warning disable 0169
            static Delegate GetGetMaxWidthHandler ()
            {
                if (cb_getMaxWidth == null)
                    cb_getMaxWidth = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMaxWidth);
                return cb_getMaxWidth;
            }

            /// <summary>
            /// Returns the peer's MaxWidth through JNI as a plain int.
            /// </summary>
            static int n_GetMaxWidth (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.MaxWidth;
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the setMaxWidth bridge.
            /// </summary>
            static Delegate cb_setMaxWidth_I;
#pragma warning disable 0169
            static Delegate GetSetMaxWidth_IHandler ()
            {
                if (cb_setMaxWidth_I == null)
                    cb_setMaxWidth_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMaxWidth_I);
                return cb_setMaxWidth_I;
            }

            /// <summary>
            /// Forwards maxWidth unchanged. Any ordering between the minimum and maximum widths is
            /// not enforced here.
            /// </summary>
            static void n_SetMaxWidth_I (IntPtr jnienv, IntPtr native__this, int maxWidth)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.MaxWidth = maxWidth;
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the getMinHeight bridge.
            /// </summary>
            static Delegate cb_getMinHeight;
#pragma warning disable 0169
            static Delegate GetGetMinHeightHandler ()
            {
                if (cb_getMinHeight == null)
                    cb_getMinHeight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMinHeight);
                return cb_getMinHeight;
            }

            /// <summary>
            /// Returns the peer's MinHeight to Java.
            /// </summary>
            static int n_GetMinHeight (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.MinHeight;
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the setMinHeight bridge.
            /// </summary>
            static Delegate cb_setMinHeight_I;
#pragma warning disable 0169
            static Delegate GetSetMinHeight_IHandler ()
            {
                if (cb_setMinHeight_I == null)
                    cb_setMinHeight_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMinHeight_I);
                return cb_setMinHeight_I;
            }

            /// <summary>
            /// Hands minHeight to the C# setter as received.
            /// </summary>
            static void n_SetMinHeight_I (IntPtr jnienv, IntPtr native__this, int minHeight)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.MinHeight = minHeight;
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the getMinWidth bridge.
            /// </summary>
            static Delegate cb_getMinWidth;
#pragma warning disable 0169
            static Delegate GetGetMinWidthHandler ()
            {
                if (cb_getMinWidth == null)
                    cb_getMinWidth = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMinWidth);
                return cb_getMinWidth;
            }

            /// <summary>
            /// Returns the peer's MinWidth to Java.
            /// </summary>
            static int n_GetMinWidth (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.MinWidth;
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the setMinWidth bridge.
            /// </summary>
            static Delegate cb_setMinWidth_I;
#pragma warning disable 0169
            static Delegate GetSetMinWidth_IHandler ()
            {
                if (cb_setMinWidth_I == null)
                    cb_setMinWidth_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMinWidth_I);
                return cb_setMinWidth_I;
            }

            /// <summary>
            /// Hands minWidth to the C# setter as received.
            /// </summary>
            static void n_SetMinWidth_I (IntPtr jnienv, IntPtr native__this, int minWidth)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.MinWidth = minWidth;
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the getOrder bridge.
            /// </summary>
            static Delegate cb_getOrder;
#pragma warning disable 0169
            static Delegate GetGetOrderHandler ()
            {
                if (cb_getOrder == null)
                    cb_getOrder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetOrder);
                return cb_getOrder;
            }

            /// <summary>
            /// Returns the peer's Order. InterfaceConsts.OrderDefault is 1, but any int, including
            /// negative ones, passes through.
            /// </summary>
            static int n_GetOrder (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.Order;
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the setOrder bridge.
            /// </summary>
            static Delegate cb_setOrder_I;
#pragma warning disable 0169
            static Delegate GetSetOrder_IHandler ()
            {
                if (cb_setOrder_I == null)
                    cb_setOrder_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetOrder_I);
                return cb_setOrder_I;
            }

            /// <summary>
            /// Forwards order to the managed setter. No reordering happens in this class itself.
            /// </summary>
            static void n_SetOrder_I (IntPtr jnienv, IntPtr native__this, int order)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.Order = order;
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the getWidth bridge.
            /// </summary>
            static Delegate cb_getWidth;
#pragma warning disable 0169
            static Delegate GetGetWidthHandler ()
            {
                if (cb_getWidth == null)
                    cb_getWidth = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetWidth);
                return cb_getWidth;
            }

            /// <summary>
            /// Returns the peer's Width as a JNI int.
            /// </summary>
            static int n_GetWidth (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.Width;
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the setWidth bridge.
            /// </summary>
            static Delegate cb_setWidth_I;
#pragma warning disable 0169
            static Delegate GetSetWidth_IHandler ()
            {
                if (cb_setWidth_I == null)
                    cb_setWidth_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetWidth_I);
                return cb_setWidth_I;
            }

            /// <summary>
            /// Passes width from Java to the C# setter.
            /// </summary>
            static void n_SetWidth_I (IntPtr jnienv, IntPtr native__this, int width)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.Width = width;
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the isWrapBefore bridge. The Java getter uses the "is" prefix, hence the
            /// name, and returns JNI boolean Z.
            /// </summary>
            static Delegate cb_isWrapBefore;
#pragma warning disable 0169
            static Delegate GetIsWrapBeforeHandler ()
            {
                if (cb_isWrapBefore == null)
                    cb_isWrapBefore = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsWrapBefore);
                return cb_isWrapBefore;
            }

            /// <summary>
            /// JNI's one-byte jboolean is marshalled to a C# bool on return. Here the peer's
            /// WrapBefore supplies it.
            /// </summary>
            static bool n_IsWrapBefore (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.WrapBefore;
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the setWrapBefore bridge. The _Z suffix marks the boolean argument.
            /// </summary>
            static Delegate cb_setWrapBefore_Z;
#pragma warning disable 0169
            static Delegate GetSetWrapBefore_ZHandler ()
            {
                if (cb_setWrapBefore_Z == null)
                    cb_setWrapBefore_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetWrapBefore_Z);
                return cb_setWrapBefore_Z;
            }

            /// <summary>
            /// Receives Java's boolean as a C# bool and assigns it through the virtual WrapBefore
            /// setter.
            /// </summary>
            static void n_SetWrapBefore_Z (IntPtr jnienv, IntPtr native__this, bool wrapBefore)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.WrapBefore = wrapBefore;
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the describeContents bridge from the Parcelable contract.
            /// </summary>
            static Delegate cb_describeContents;
#pragma warning disable 0169
            static Delegate GetDescribeContentsHandler ()
            {
                if (cb_describeContents == null)
                    cb_describeContents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_DescribeContents);
                return cb_describeContents;
            }

            /// <summary>
            /// Lets a C# subclass that overrides DescribeContents answer Java's describeContents
            /// call, returning the int it produces.
            /// </summary>
            static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.DescribeContents ();
            }
#pragma warning restore 0169

            /// <summary>
            /// Caches the writeToParcel bridge. The long name spells out the JNI signature
            /// (Landroid/os/Parcel;I)V: a Parcel object, then an int.
            /// </summary>
            static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
#pragma warning disable 0169
            static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
            {
                if (cb_writeToParcel_Landroid_os_Parcel_I == null)
                    cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
                return cb_writeToParcel_Landroid_os_Parcel_I;
            }

            /// <summary>
            /// Takes two raw values from Java, a Parcel reference and an int of flags, which are
            /// converted to managed types before the override runs.
            /// </summary>
            static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_dest, int native_flags)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Wraps the destination Parcel with DoNotTransfer because its reference belongs to
                // the JNI caller. This overload has no jnienv argument, unlike the peer lookup
                // above.
                global::Android.OS.Parcel dest = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_dest, JniHandleOwnership.DoNotTransfer);
                // Casts the raw int straight to the flags enum without checking it, so bits the
                // enum does not name are kept.
                global::Android.OS.ParcelableWriteFlags flags = (global::Android.OS.ParcelableWriteFlags) native_flags;
                // Calls the virtual method, so a C# override writes the parcel. The base version
                // forwards back to Java's writeToParcel.
                __this.WriteToParcel (dest, flags);
            }
#pragma warning restore 0169

            // Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/field[@name='CREATOR']"
            [Register ("CREATOR")]
            public static global::Android.OS.IParcelableCreator Creator {
                // Reads the Java static field CREATOR on every access rather than caching it, so
                // each read costs a JNI field lookup and call.
                get {
                    // The key joins the field name with its JNI type, a Parcelable.Creator object,
                    // so the lookup fails if the Java field's declared type differs.
                    const string __id = "CREATOR.Landroid/os/Parcelable$Creator;";
            
                    // GetObjectValue returns a local JNI reference to the field's current value.
                    var __v = _members.StaticFields.GetObjectValue (__id);
                    // TransferLocalRef hands that local reference to GetObject, which reuses an
                    // existing managed peer when one exists and otherwise creates a wrapper for
                    // the creator.
                    var __rm = global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (__v.Handle, JniHandleOwnership.TransferLocalRef);
                    return __rm;
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='<init>' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
            [Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
            public unsafe LayoutParams (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // A nonzero Handle means Java already created the object and is activating this
                // managed peer, for example for a C# subclass built from Java. In that case making
                // a second Java object must be skipped.
                if (Handle != IntPtr.Zero)
                    return;

                // This is the JNI constructor signature: a Context and an AttributeSet, void
                // result. It must match a Java constructor exactly.
                const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";
                // Reserves two argument slots on the stack, one per parameter in the signature, so
                // no heap allocation is made for the call.
                var __args = stackalloc JniArgumentValue [2];
                // A null context becomes IntPtr.Zero, which Java sees as null. Whether the Java
                // constructor accepts that is decided in Java.
                __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                __args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
                // Passes the runtime type so that, for a C# subclass, StartCreateInstance
                // allocates an instance of that subclass's Java counterpart rather than a plain
                // LayoutParams.
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                // Takes ownership of the new local reference and registers this object as the
                // peer. This comes before FinishCreateInstance, so Java code run during
                // construction can already reach this instance.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                // Completes construction. For a C# subclass this runs the Java constructor on the
                // allocated object with the same arguments.
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='<init>' and count(parameter)=1 and parameter[1][@type='android.os.Parcel']]"
            [Register (".ctor", "(Landroid/os/Parcel;)V", "")]
            protected unsafe LayoutParams (global::Android.OS.Parcel @in) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Skips creation when the Java side already made this object and is only attaching
                // the managed peer.
                if (Handle != IntPtr.Zero)
                    return;

                // Signature for the protected constructor that takes a Parcel, void result.
                const string __id = "(Landroid/os/Parcel;)V";
                var __args = stackalloc JniArgumentValue [1];
                // The @ prefix lets the C# keyword in be used as a parameter name. A null Parcel
                // is passed to Java as null.
                __args [0] = new JniArgumentValue ((@in == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @in).Handle);
                // Creates the Java object, or the subclass's Java counterpart when this is a C#
                // subclass, from the Parcel argument.
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='<init>' and count(parameter)=1 and parameter[1][@type='android.view.ViewGroup.LayoutParams']]"
            [Register (".ctor", "(Landroid/view/ViewGroup$LayoutParams;)V", "")]
            public unsafe LayoutParams (global::Android.Views.ViewGroup.LayoutParams source) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Returns early for an object that Java already built and is now wrapping.
                if (Handle != IntPtr.Zero)
                    return;

                // Picks the Java overload that takes a base ViewGroup.LayoutParams. C# overload
                // resolution on the argument's static type decides which of the single-argument
                // constructors runs.
                const string __id = "(Landroid/view/ViewGroup$LayoutParams;)V";
                var __args = stackalloc JniArgumentValue [1];
                // Passes the source's Java handle, or null. What is taken from source is up to the
                // Java constructor.
                __args [0] = new JniArgumentValue ((source == null) ? IntPtr.Zero : ((global::Java.Lang.Object) source).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='<init>' and count(parameter)=1 and parameter[1][@type='android.view.ViewGroup.MarginLayoutParams']]"
            [Register (".ctor", "(Landroid/view/ViewGroup$MarginLayoutParams;)V", "")]
            public unsafe LayoutParams (global::Android.Views.ViewGroup.MarginLayoutParams source) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Same activation check as the other constructors.
                if (Handle != IntPtr.Zero)
                    return;

                // Selects the Java overload that takes a MarginLayoutParams. A MarginLayoutParams
                // argument binds here rather than to the ViewGroup.LayoutParams overload, because
                // it is the more specific match.
                const string __id = "(Landroid/view/ViewGroup$MarginLayoutParams;)V";
                var __args = stackalloc JniArgumentValue [1];
                // The source is passed by handle, so it must be a live Java-backed object or null.
                __args [0] = new JniArgumentValue ((source == null) ? IntPtr.Zero : ((global::Java.Lang.Object) source).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='<init>' and count(parameter)=1 and parameter[1][@type='com.google.android.flexbox.FlexboxLayout.LayoutParams']]"
            [Register (".ctor", "(Lcom/google/android/flexbox/FlexboxLayout$LayoutParams;)V", "")]
            public unsafe LayoutParams (global::Com.Google.Android.Flexbox.FlexboxLayout.LayoutParams source) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Same early return when the Java object already exists.
                if (Handle != IntPtr.Zero)
                    return;

                // Selects the overload that takes another flexbox LayoutParams. It is the most
                // specific of the three single-argument overloads, so an argument typed as this
                // class binds here.
                const string __id = "(Lcom/google/android/flexbox/FlexboxLayout$LayoutParams;)V";
                var __args = stackalloc JniArgumentValue [1];
                // Hands the source object's handle to Java, or null when source is null.
                __args [0] = new JniArgumentValue ((source == null) ? IntPtr.Zero : ((global::Java.Lang.Object) source).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='<init>' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
            [Register (".ctor", "(II)V", "")]
            public unsafe LayoutParams (int width, int height) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Same activation check for the width-and-height constructor.
                if (Handle != IntPtr.Zero)
                    return;

                // Signature (II)V: two ints, in the order width then height.
                const string __id = "(II)V";
                var __args = stackalloc JniArgumentValue [2];
                // Both sizes go to Java as plain ints with no check here. Special values and units
                // are the Java constructor's concern.
                __args [0] = new JniArgumentValue (width);
                __args [1] = new JniArgumentValue (height);
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            }

            /// <summary>
            /// Dispatches to Java's getAlignSelf and setAlignSelf. As with every property in this
            /// class, a C# subclass that overrides it is also what Java sees, through the n_
            /// bridges above.
            /// </summary>
            public virtual unsafe int AlignSelf {
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='getAlignSelf' and count(parameter)=0]"
                [Register ("getAlignSelf", "()I", "GetGetAlignSelfHandler")]
                get {
                    const string __id = "getAlignSelf.()I";
                    // null stands for an empty argument list, since getAlignSelf takes none. The
                    // call is virtual or non-virtual according to ThresholdType.
                    return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                }
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='setAlignSelf' and count(parameter)=1 and parameter[1][@type='int']]"
                [Register ("setAlignSelf", "(I)V", "GetSetAlignSelf_IHandler")]
                set {
                    const string __id = "setAlignSelf.(I)V";
                    // One stack slot holds the new value for the (I)V call.
                    var __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                }
            }

            /// <summary>
            /// Maps Java's float getter and setter for the flex-basis percentage onto one C#
            /// property.
            /// </summary>
            public virtual unsafe float FlexBasisPercent {
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='getFlexBasisPercent' and count(parameter)=0]"
                [Register ("getFlexBasisPercent", "()F", "GetGetFlexBasisPercentHandler")]
                get {
                    const string __id = "getFlexBasisPercent.()F";
                    // InvokeVirtualSingleMethod is the float variant, matching the F return in the
                    // key. Using the Int32 variant with a float signature would not match.
                    return _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
                }
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='setFlexBasisPercent' and count(parameter)=1 and parameter[1][@type='float']]"
                [Register ("setFlexBasisPercent", "(F)V", "GetSetFlexBasisPercent_FHandler")]
                set {
                    const string __id = "setFlexBasisPercent.(F)V";
                    var __args = stackalloc JniArgumentValue [1];
                    // The float is packed into a JniArgumentValue unchanged.
                    __args [0] = new JniArgumentValue (value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                }
            }

            /// <summary>
            /// Maps Java's getFlexGrow and setFlexGrow onto one C# property.
            /// </summary>
            public virtual unsafe float FlexGrow {
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='getFlexGrow' and count(parameter)=0]"
                [Register ("getFlexGrow", "()F", "GetGetFlexGrowHandler")]
                get {
                    const string __id = "getFlexGrow.()F";
                    // Returns Java's current grow factor as a float.
                    return _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
                }
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='setFlexGrow' and count(parameter)=1 and parameter[1][@type='float']]"
                [Register ("setFlexGrow", "(F)V", "GetSetFlexGrow_FHandler")]
                set {
                    const string __id = "setFlexGrow.(F)V";
                    var __args = stackalloc JniArgumentValue [1];
                    // Sends the new grow factor as a JNI float.
                    __args [0] = new JniArgumentValue (value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                }
            }

            /// <summary>
            /// Maps Java's getFlexShrink and setFlexShrink onto one C# property.
            /// </summary>
            public virtual unsafe float FlexShrink {
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='getFlexShrink' and count(parameter)=0]"
                [Register ("getFlexShrink", "()F", "GetGetFlexShrinkHandler")]
                get {
                    const string __id = "getFlexShrink.()F";
                    // Returns Java's current shrink factor.
                    return _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
                }
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='setFlexShrink' and count(parameter)=1 and parameter[1][@type='float']]"
                [Register ("setFlexShrink", "(F)V", "GetSetFlexShrink_FHandler")]
                set {
                    const string __id = "setFlexShrink.(F)V";
                    var __args = stackalloc JniArgumentValue [1];
                    // Sends the new shrink factor as a JNI float.
                    __args [0] = new JniArgumentValue (value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                }
            }

            /// <summary>
            /// Reads and writes the height through Java's getHeight and setHeight methods rather
            /// than through a field.
            /// </summary>
            public virtual unsafe int Height {
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='getHeight' and count(parameter)=0]"
                [Register ("getHeight", "()I", "GetGetHeightHandler")]
                get {
                    const string __id = "getHeight.()I";
                    // Returns Java's getHeight result as an int.
                    return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                }
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='setHeight' and count(parameter)=1 and parameter[1][@type='int']]"
                [Register ("setHeight", "(I)V", "GetSetHeight_IHandler")]
                set {
                    const string __id = "setHeight.(I)V";
                    var __args = stackalloc JniArgumentValue [1];
                    // Sends the new height as a JNI int.
                    __args [0] = new JniArgumentValue (value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                }
            }

            /// <summary>
            /// Read-only here: only getMarginBottom is bound, so there is no C# setter for this
            /// margin in this class.
            /// </summary>
            public virtual unsafe int MarginBottom {
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='getMarginBottom' and count(parameter)=0]"
                [Register ("getMarginBottom", "()I", "GetGetMarginBottomHandler")]
                get {
                    const string __id = "getMarginBottom.()I";
                    // Calls Java's getMarginBottom with no arguments.
                    return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                }
            }

            /// <summary>
            /// Read-only wrapper over Java's getMarginLeft.
            /// </summary>
            public virtual unsafe int MarginLeft {
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='getMarginLeft' and count(parameter)=0]"
                [Register ("getMarginLeft", "()I", "GetGetMarginLeftHandler")]
                get {
                    const string __id = "getMarginLeft.()I";
                    // Calls Java's getMarginLeft and returns the int.
                    return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                }
            }

            /// <summary>
            /// Read-only wrapper over Java's getMarginRight.
            /// </summary>
            public virtual unsafe int MarginRight {
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='getMarginRight' and count(parameter)=0]"
                [Register ("getMarginRight", "()I", "GetGetMarginRightHandler")]
                get {
                    const string __id = "getMarginRight.()I";
                    // Calls Java's getMarginRight and returns the int.
                    return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                }
            }

            /// <summary>
            /// Read-only wrapper over Java's getMarginTop.
            /// </summary>
            public virtual unsafe int MarginTop {
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='getMarginTop' and count(parameter)=0]"
                [Register ("getMarginTop", "()I", "GetGetMarginTopHandler")]
                get {
                    const string __id = "getMarginTop.()I";
                    // Calls Java's getMarginTop and returns the int.
                    return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                }
            }

            /// <summary>
            /// Maps Java's getMaxHeight and setMaxHeight onto one C# property.
            /// </summary>
            public virtual unsafe int MaxHeight {
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='getMaxHeight' and count(parameter)=0]"
                [Register ("getMaxHeight", "()I", "GetGetMaxHeightHandler")]
                get {
                    const string __id = "getMaxHeight.()I";
                    // Returns Java's current maximum height.
                    return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                }
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='setMaxHeight' and count(parameter)=1 and parameter[1][@type='int']]"
                [Register ("setMaxHeight", "(I)V", "GetSetMaxHeight_IHandler")]
                set {
                    const string __id = "setMaxHeight.(I)V";
                    var __args = stackalloc JniArgumentValue [1];
                    // Sends the new maximum height as a JNI int, unclamped.
                    __args [0] = new JniArgumentValue (value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                }
            }

            /// <summary>
            /// Maps Java's getMaxWidth and setMaxWidth onto one C# property.
            /// </summary>
            public virtual unsafe int MaxWidth {
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='getMaxWidth' and count(parameter)=0]"
                [Register ("getMaxWidth", "()I", "GetGetMaxWidthHandler")]
                get {
                    const string __id = "getMaxWidth.()I";
                    // Returns Java's current maximum width.
                    return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                }
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='setMaxWidth' and count(parameter)=1 and parameter[1][@type='int']]"
                [Register ("setMaxWidth", "(I)V", "GetSetMaxWidth_IHandler")]
                set {
                    const string __id = "setMaxWidth.(I)V";
                    var __args = stackalloc JniArgumentValue [1];
                    // Sends the new maximum width unchanged.
                    __args [0] = new JniArgumentValue (value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                }
            }

            /// <summary>
            /// Maps Java's getMinHeight and setMinHeight onto one C# property.
            /// </summary>
            public virtual unsafe int MinHeight {
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='getMinHeight' and count(parameter)=0]"
                [Register ("getMinHeight", "()I", "GetGetMinHeightHandler")]
                get {
                    const string __id = "getMinHeight.()I";
                    // Returns Java's current minimum height.
                    return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                }
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='setMinHeight' and count(parameter)=1 and parameter[1][@type='int']]"
                [Register ("setMinHeight", "(I)V", "GetSetMinHeight_IHandler")]
                set {
                    const string __id = "setMinHeight.(I)V";
                    var __args = stackalloc JniArgumentValue [1];
                    // Sends the new minimum height unchanged.
                    __args [0] = new JniArgumentValue (value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                }
            }

            /// <summary>
            /// Maps Java's getMinWidth and setMinWidth onto one C# property.
            /// </summary>
            public virtual unsafe int MinWidth {
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='getMinWidth' and count(parameter)=0]"
                [Register ("getMinWidth", "()I", "GetGetMinWidthHandler")]
                get {
                    const string __id = "getMinWidth.()I";
                    // Returns Java's current minimum width.
                    return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                }
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='setMinWidth' and count(parameter)=1 and parameter[1][@type='int']]"
                [Register ("setMinWidth", "(I)V", "GetSetMinWidth_IHandler")]
                set {
                    const string __id = "setMinWidth.(I)V";
                    var __args = stackalloc JniArgumentValue [1];
                    // Sends the new minimum width unchanged.
                    __args [0] = new JniArgumentValue (value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                }
            }

            /// <summary>
            /// Maps Java's getOrder and setOrder onto one C# property.
            /// </summary>
            public virtual unsafe int Order {
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='getOrder' and count(parameter)=0]"
                [Register ("getOrder", "()I", "GetGetOrderHandler")]
                get {
                    const string __id = "getOrder.()I";
                    // Returns Java's current order value.
                    return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                }
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='setOrder' and count(parameter)=1 and parameter[1][@type='int']]"
                [Register ("setOrder", "(I)V", "GetSetOrder_IHandler")]
                set {
                    const string __id = "setOrder.(I)V";
                    var __args = stackalloc JniArgumentValue [1];
                    // Sends the new order as a JNI int. Negative values are not rejected here.
                    __args [0] = new JniArgumentValue (value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                }
            }

            /// <summary>
            /// Reads and writes the width through Java's getWidth and setWidth methods.
            /// </summary>
            public virtual unsafe int Width {
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='getWidth' and count(parameter)=0]"
                [Register ("getWidth", "()I", "GetGetWidthHandler")]
                get {
                    const string __id = "getWidth.()I";
                    // Returns Java's getWidth result.
                    return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                }
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='setWidth' and count(parameter)=1 and parameter[1][@type='int']]"
                [Register ("setWidth", "(I)V", "GetSetWidth_IHandler")]
                set {
                    const string __id = "setWidth.(I)V";
                    var __args = stackalloc JniArgumentValue [1];
                    // Sends the new width as a JNI int.
                    __args [0] = new JniArgumentValue (value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                }
            }

            /// <summary>
            /// Maps Java's isWrapBefore and setWrapBefore onto one C# bool property.
            /// </summary>
            public virtual unsafe bool WrapBefore {
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='isWrapBefore' and count(parameter)=0]"
                [Register ("isWrapBefore", "()Z", "GetIsWrapBeforeHandler")]
                get {
                    const string __id = "isWrapBefore.()Z";
                    // The boolean variant of the invoke call matches the Z return type in the key.
                    return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                }
                // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='setWrapBefore' and count(parameter)=1 and parameter[1][@type='boolean']]"
                [Register ("setWrapBefore", "(Z)V", "GetSetWrapBefore_ZHandler")]
                set {
                    const string __id = "setWrapBefore.(Z)V";
                    var __args = stackalloc JniArgumentValue [1];
                    // The bool is packed as a JNI boolean for the (Z)V call.
                    __args [0] = new JniArgumentValue (value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='describeContents' and count(parameter)=0]"
            [Register ("describeContents", "()I", "GetDescribeContentsHandler")]
            public virtual unsafe int DescribeContents ()
            {
                // Key for the Parcelable describeContents method, which takes no arguments and
                // returns an int.
                const string __id = "describeContents.()I";
                // With no arguments, null is passed for the argument list, and the int result
                // comes straight back.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                return __rm;
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout.LayoutParams']/method[@name='writeToParcel' and count(parameter)=2 and parameter[1][@type='android.os.Parcel'] and parameter[2][@type='int']]"
            [Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
            public virtual unsafe void WriteToParcel (global::Android.OS.Parcel dest, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags flags)
            {
                // The key carries the full JNI signature, a Parcel then an int. It must match Java
                // exactly or the method lookup fails on first use.
                const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
                var __args = stackalloc JniArgumentValue [2];
                // A null destination is sent as a Java null and is not caught here.
                __args [0] = new JniArgumentValue ((dest == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dest).Handle);
                // Passes the flags enum as its underlying int, which reverses the cast done in the
                // n_ callback above.
                __args [1] = new JniArgumentValue ((int) flags);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            }
        }
    }
}
