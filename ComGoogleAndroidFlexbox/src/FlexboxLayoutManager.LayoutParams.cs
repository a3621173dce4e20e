/*
 * Wraps the Java flexbox layout manager's per-child layout parameters in a managed class, so C#
 * code can create them and read or write an item's flex settings in a RecyclerView. Each public
 * constructor builds the Java object through JNI and binds it to this wrapper. Each property
 * forwards to the Java getter or setter through the shared _members table, using a
 * name-and-signature key. Calls also run the other way: Java invokes a static n_ method for an
 * overridden member, and that method finds the managed peer and calls the virtual member. The
 * Get...Handler methods build and cache those callback delegates, and the runtime finds them
 * through the names in the Register attributes.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Android.Flexbox
{
	public partial class FlexboxLayoutManager
	{

		// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']"
		[global::Android.Runtime.Register ("com/google/android/flexbox/FlexboxLayoutManager$LayoutParams", DoNotGenerateAcw=true)]
		public class LayoutParams : global::Android.Support.V7.Widget.RecyclerView.LayoutParams, global::Com.Google.Android.Flexbox.IFlexItem {

			/// <summary>
			/// Per-class table that holds the Java class reference and caches the JNI method and
			/// field IDs looked up by the key strings below; all instances share it. The new
			/// modifier hides the base RecyclerView.LayoutParams table, so lookups made here
			/// resolve against the nested Java LayoutParams class and not against its parent.
			/// </summary>
			internal new static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/flexbox/FlexboxLayoutManager$LayoutParams", typeof (LayoutParams));

			/// <summary>
			/// Raw JNI handle of the Java class. The class reference it comes from is owned by
			/// _members, so callers use the handle but must not delete it.
			/// </summary>
			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Gives the runtime this class's member table, so the invocation helpers below look up
			/// IDs in the right Java class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// With ThresholdType, tells the runtime where this binding sits in the hierarchy. When
			/// the instance's runtime type is a managed subclass, the Invoke helpers call the Java
			/// method non-virtually against this class. A subclass override that calls base
			/// therefore reaches the Java code instead of dispatching back into itself.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed counterpart of ThresholdClass. The runtime compares it with GetType() to
			/// choose between a virtual and a non-virtual Java call.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used by the runtime to wrap a Java LayoutParams that already exists, such as one
			/// returned from a Java method. No Java constructor runs, and transfer says whether
			/// this wrapper takes over the incoming JNI reference or only makes its own.
			/// </summary>
			protected LayoutParams (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/constructor[@name='FlexboxLayoutManager.LayoutParams' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
			[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
			public unsafe LayoutParams (global::Android.Content.Context c, global::Android.Util.IAttributeSet attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The base was given IntPtr.Zero, so Handle is normally still unset here. A
				// non-zero Handle means the Java object already exists and this managed peer is
				// being attached to it, as happens when Java constructs a managed subclass. Going
				// on would create a second Java object, so the constructor stops.
				if (Handle != IntPtr.Zero)
					return;

				// Stack storage for the two arguments of the Java constructor; it only has to live
				// across the two CreateInstance calls below.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context is sent as IntPtr.Zero, which Java receives as null. Otherwise
				// the wrapper's existing handle is passed and its ownership does not change.
				__args [0] = new JniArgumentValue ((c == null) ? IntPtr.Zero : ((global::Java.Lang.Object) c).Handle);
				// attrs is typed as an interface, so it is cast to Java.Lang.Object to reach its
				// handle. As with c, null becomes Java null.
				__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				// Passing GetType() rather than this class lets the runtime allocate an object of
				// the managed subclass's Java type when this constructor runs on behalf of a
				// subclass. For the exact type, the Java object is created directly with the given
				// constructor signature.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", ((object) this).GetType (), __args);
				// The handle has to be bound before FinishCreateInstance, because the Java
				// constructor may call overridden methods whose callbacks find this managed peer
				// by its handle. TransferLocalRef makes the wrapper take over the local reference
				// returned by the allocation and keep its own lasting reference.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// For a subclass, this runs the Java constructor on the object allocated above,
				// using the same signature and arguments. For the exact type the object is already
				// constructed, so this call has no further work to do.
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this, __args);
			}

			/// <summary>
			/// Java static constants of the flex item interface, exposed as C# const values. Const
			/// values are copied into each assembly that uses them when it is built, so editing a
			/// number here changes neither the Java side nor code already built against it. Each
			/// Register attribute maps the constant to its Java field name.
			/// </summary>
			public static class InterfaceConsts {

				/// <summary>
				/// Default of -1 for the float FlexBasisPercent property. Being negative, it
				/// differs from any zero or positive percentage a caller sets.
				/// </summary>
				[global::Android.Runtime.RegisterAttribute ("FLEX_BASIS_PERCENT_DEFAULT")]
				public const float FlexBasisPercentDefault = -1;

				/// <summary>
				/// Grow default 0 and, below, shrink default 1 are floats, so they compare directly
				/// with the float FlexGrow and FlexShrink properties.
				/// </summary>
				[global::Android.Runtime.RegisterAttribute ("FLEX_GROW_DEFAULT")]
				public const float FlexGrowDefault = 0;

				/// <summary>
				/// Value 1 as a float, matching FlexShrink's type.
				/// </summary>
				[global::Android.Runtime.RegisterAttribute ("FLEX_SHRINK_DEFAULT")]
				public const float FlexShrinkDefault = 1;

				/// <summary>
				/// 16777215 is 2^24 − 1, well inside the int range, so it can be assigned to the
				/// int MaxWidth or MaxHeight properties with no overflow.
				/// </summary>
				[global::Android.Runtime.RegisterAttribute ("MAX_SIZE")]
				public const int MaxSize = 16777215;

				/// <summary>
				/// Int default of 1 for the int Order property.
				/// </summary>
				[global::Android.Runtime.RegisterAttribute ("ORDER_DEFAULT")]
				public const int OrderDefault = 1;
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/constructor[@name='FlexboxLayoutManager.LayoutParams' and count(parameter)=1 and parameter[1][@type='android.os.Parcel']]"
			[Register (".ctor", "(Landroid/os/Parcel;)V", "")]
			protected unsafe LayoutParams (global::Android.OS.Parcel @in) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Protected, so only subclasses can call it. It builds a LayoutParams from a
				// Parcel, and an already-set Handle means a Java object is attached, so nothing
				// more is done.
				if (Handle != IntPtr.Zero)
					return;

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// @in is escaped because in is a C# keyword. A null parcel becomes Java null, with
				// no check on this side.
				__args [0] = new JniArgumentValue ((@in == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @in).Handle);
				// The key string must match the Register signature above exactly; it chooses which
				// Java constructor runs.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/os/Parcel;)V", ((object) this).GetType (), __args);
				// Bound before FinishCreateInstance for the same reason as in the Context
				// constructor.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/os/Parcel;)V", this, __args);
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/constructor[@name='FlexboxLayoutManager.LayoutParams' and count(parameter)=1 and parameter[1][@type='android.support.v7.widget.RecyclerView.LayoutParams']]"
			[Register (".ctor", "(Landroid/support/v7/widget/RecyclerView$LayoutParams;)V", "")]
			public unsafe LayoutParams (global::Android.Support.V7.Widget.RecyclerView.LayoutParams source) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Copy constructor from a plain RecyclerView.LayoutParams. C# picks among this one
				// and the ViewGroup, MarginLayoutParams and flexbox overloads by the argument's
				// static type. A variable declared as the base type therefore reaches this less
				// specific Java constructor, even when the object is really a flexbox
				// LayoutParams.
				if (Handle != IntPtr.Zero)
					return;

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Only the source's handle crosses to Java; null becomes Java null.
				__args [0] = new JniArgumentValue ((source == null) ? IntPtr.Zero : ((global::Java.Lang.Object) source).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/support/v7/widget/RecyclerView$LayoutParams;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/support/v7/widget/RecyclerView$LayoutParams;)V", this, __args);
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/constructor[@name='FlexboxLayoutManager.LayoutParams' and count(parameter)=1 and parameter[1][@type='android.view.ViewGroup.LayoutParams']]"
			[Register (".ctor", "(Landroid/view/ViewGroup$LayoutParams;)V", "")]
			public unsafe LayoutParams (global::Android.Views.ViewGroup.LayoutParams source) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Overload taking the most general ViewGroup.LayoutParams. Its Java signature
				// names the nested ViewGroup$LayoutParams class, and the $ is how JNI spells a
				// nested class.
				if (Handle != IntPtr.Zero)
					return;

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((source == null) ? IntPtr.Zero : ((global::Java.Lang.Object) source).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/view/ViewGroup$LayoutParams;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/view/ViewGroup$LayoutParams;)V", this, __args);
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/constructor[@name='FlexboxLayoutManager.LayoutParams' and count(parameter)=1 and parameter[1][@type='android.view.ViewGroup.MarginLayoutParams']]"
			[Register (".ctor", "(Landroid/view/ViewGroup$MarginLayoutParams;)V", "")]
			public unsafe LayoutParams (global::Android.Views.ViewGroup.MarginLayoutParams source) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Overload for MarginLayoutParams. It differs from the one above only in the JNI
				// signature string, which selects the matching Java constructor.
				if (Handle != IntPtr.Zero)
					return;

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((source == null) ? IntPtr.Zero : ((global::Java.Lang.Object) source).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/view/ViewGroup$MarginLayoutParams;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/view/ViewGroup$MarginLayoutParams;)V", this, __args);
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/constructor[@name='FlexboxLayoutManager.LayoutParams' and count(parameter)=1 and parameter[1][@type='com.google.android.flexbox.FlexboxLayoutManager.LayoutParams']]"
			[Register (".ctor", "(Lcom/google/android/flexbox/FlexboxLayoutManager$LayoutParams;)V", "")]
			public unsafe LayoutParams (global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams source) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Copy from another flexbox LayoutParams. This is the most specific overload, so
				// an argument statically typed as this class selects the Java constructor that
				// takes this type itself.
				if (Handle != IntPtr.Zero)
					return;

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((source == null) ? IntPtr.Zero : ((global::Java.Lang.Object) source).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/google/android/flexbox/FlexboxLayoutManager$LayoutParams;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/google/android/flexbox/FlexboxLayoutManager$LayoutParams;)V", this, __args);
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/constructor[@name='FlexboxLayoutManager.LayoutParams' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
			[Register (".ctor", "(II)V", "")]
			public unsafe LayoutParams (int width, int height) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Builds params from explicit sizes. (II)V is a Java constructor taking two ints
				// and returning void.
				if (Handle != IntPtr.Zero)
					return;

				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Both sizes are passed as Java ints unchanged. Negative values such as
				// ViewGroup.LayoutParams.MatchParent (-1) and WrapContent (-2) are not checked or
				// converted here.
				__args [0] = new JniArgumentValue (width);
				__args [1] = new JniArgumentValue (height);
				var __r = _members.InstanceMethods.StartCreateInstance ("(II)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(II)V", this, __args);
			}

			/// <summary>
			/// Cached callback delegate for getAlignSelf. It stays null until
			/// GetGetAlignSelfHandler first runs and is then reused for the life of the process.
			/// </summary>
			static Delegate cb_getAlignSelf;
#pragma warning disable 0169
			/// <summary>
			/// Named in the getter's Register attribute. The runtime calls it while registering
			/// Java native methods for a managed subclass, so Java's getAlignSelf lands in
			/// n_GetAlignSelf. JNINativeWrapper.CreateDelegate wraps the target so that a managed
			/// exception is handed to Java instead of crossing the JNI boundary unhandled.
			/// </summary>
			static Delegate GetGetAlignSelfHandler ()
			{
				// Created lazily with no lock. Two threads racing here may each build a delegate
				// and one assignment then overwrites the other, but both wrap the same static
				// method.
				if (cb_getAlignSelf == null)
					cb_getAlignSelf = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetAlignSelf);
				return cb_getAlignSelf;
			}

			/// <summary>
			/// Entry point from Java: jnienv is the calling thread's JNI environment and
			/// native__this is the Java object. GetObject with DoNotTransfer finds or creates the
			/// managed peer without taking over the reference, which belongs to the JNI call.
			/// </summary>
			static int n_GetAlignSelf (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Reads the virtual property, so a managed override supplies the value. With no
				// override, this reaches the getter below, which calls Java non-virtually instead
				// of coming back here.
				return __this.AlignSelf;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the setter callback, built on first request like
			/// cb_getAlignSelf.
			/// </summary>
			static Delegate cb_setAlignSelf_I;
#pragma warning disable 0169
			/// <summary>
			/// Referenced by name from the setter's Register attribute.
			/// </summary>
			static Delegate GetSetAlignSelf_IHandler ()
			{
				if (cb_setAlignSelf_I == null)
					cb_setAlignSelf_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetAlignSelf_I);
				return cb_setAlignSelf_I;
			}

			/// <summary>
			/// Java passes the new value as a plain int. It is assigned through the virtual setter,
			/// so a subclass override sees it before, or instead of, the Java implementation.
			/// </summary>
			static void n_SetAlignSelf_I (IntPtr jnienv, IntPtr native__this, int alignSelf)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.AlignSelf = alignSelf;
			}
#pragma warning restore 0169

			/// <summary>
			/// Reads and writes the item's align-self value held by the Java object. It is a raw
			/// int, so any value passes through unchecked and only the Java side gives it meaning.
			/// </summary>
			public virtual unsafe int AlignSelf {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='getAlignSelf' and count(parameter)=0]"
				[Register ("getAlignSelf", "()I", "GetGetAlignSelfHandler")]
				get {
					const string __id = "getAlignSelf.()I";
					
				try {
					// The argument pointer is null because the method takes no parameters. The
					// method ID is looked up on first use and reused afterwards.
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='setAlignSelf' and count(parameter)=1 and parameter[1][@type='int']]"
				[Register ("setAlignSelf", "(I)V", "GetSetAlignSelf_IHandler")]
				set {
					// (I)V: one int parameter, void result.
					const string __id = "setAlignSelf.(I)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// value is wrapped as a JNI int with no range check on this side.
					__args [0] = new JniArgumentValue (value);
					try {
						// Void call. Any Java exception it raises surfaces here as a managed
						// exception, and the empty finally does not catch it.
						_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
					} finally {
					}
				}
			}

			/// <summary>
			/// Lazy callback delegate for the float getter, built the same way as cb_getAlignSelf
			/// but with a float result type.
			/// </summary>
			static Delegate cb_getFlexBasisPercent;
#pragma warning disable 0169
			static Delegate GetGetFlexBasisPercentHandler ()
			{
				if (cb_getFlexBasisPercent == null)
					cb_getFlexBasisPercent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetFlexBasisPercent);
				return cb_getFlexBasisPercent;
			}

			/// <summary>
			/// Java receives the float returned by the virtual property, so an override's value
			/// reaches Java unchanged.
			/// </summary>
			static float n_GetFlexBasisPercent (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.FlexBasisPercent;
			}
#pragma warning restore 0169

			static Delegate cb_setFlexBasisPercent_F;
#pragma warning disable 0169
			static Delegate GetSetFlexBasisPercent_FHandler ()
			{
				if (cb_setFlexBasisPercent_F == null)
					cb_setFlexBasisPercent_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetFlexBasisPercent_F);
				return cb_setFlexBasisPercent_F;
			}

			/// <summary>
			/// The incoming float is assigned through the virtual setter; no managed code here
			/// checks for NaN or negative values.
			/// </summary>
			static void n_SetFlexBasisPercent_F (IntPtr jnienv, IntPtr native__this, float flexBasisPercent)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.FlexBasisPercent = flexBasisPercent;
			}
#pragma warning restore 0169

			/// <summary>
			/// Float basis setting; the constants class gives -1 as its default, so a negative
			/// result can be that default and not a computed size.
			/// </summary>
			public virtual unsafe float FlexBasisPercent {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='getFlexBasisPercent' and count(parameter)=0]"
				[Register ("getFlexBasisPercent", "()F", "GetGetFlexBasisPercentHandler")]
				get {
					// F in the signature is Java float, so the Single invoker must be used.
					// Reading this method ID with the Int32 invoker would give back the wrong
					// value.
					const string __id = "getFlexBasisPercent.()F";
					
				try {
					float __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
					return __rm;
				} finally {
				}
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='setFlexBasisPercent' and count(parameter)=1 and parameter[1][@type='float']]"
				[Register ("setFlexBasisPercent", "(F)V", "GetSetFlexBasisPercent_FHandler")]
				set {
					const string __id = "setFlexBasisPercent.(F)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The float becomes a JNI jfloat with no conversion or validation.
					__args [0] = new JniArgumentValue (value);
					try {
						_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
					} finally {
					}
				}
			}

			/// <summary>
			/// Delegate cache for Java's getFlexGrow callback, filled on first request.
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
			/// Returns the virtual FlexGrow value to Java, so an override takes part in the Java
			/// layout pass.
			/// </summary>
			static float n_GetFlexGrow (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.FlexGrow;
			}
#pragma warning restore 0169

			static Delegate cb_setFlexGrow_F;
#pragma warning disable 0169
			static Delegate GetSetFlexGrow_FHandler ()
			{
				if (cb_setFlexGrow_F == null)
					cb_setFlexGrow_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetFlexGrow_F);
				return cb_setFlexGrow_F;
			}

			/// <summary>
			/// Routes a Java setFlexGrow call to the managed setter.
			/// </summary>
			static void n_SetFlexGrow_F (IntPtr jnienv, IntPtr native__this, float flexGrow)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.FlexGrow = flexGrow;
			}
#pragma warning restore 0169

			/// <summary>
			/// Float grow factor; the constants class gives 0 as its default.
			/// </summary>
			public virtual unsafe float FlexGrow {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='getFlexGrow' and count(parameter)=0]"
				[Register ("getFlexGrow", "()F", "GetGetFlexGrowHandler")]
				get {
					const string __id = "getFlexGrow.()F";
					
				try {
					// Float result read with the Single invoker to match ()F.
					float __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
					return __rm;
				} finally {
				}
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='setFlexGrow' and count(parameter)=1 and parameter[1][@type='float']]"
				[Register ("setFlexGrow", "(F)V", "GetSetFlexGrow_FHandler")]
				set {
					const string __id = "setFlexGrow.(F)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					try {
						_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
					} finally {
					}
				}
			}

			/// <summary>
			/// Delegate cache for getFlexShrink, the same lazy scheme as the other getters.
			/// </summary>
			static Delegate cb_getFlexShrink;
#pragma warning disable 0169
			static Delegate GetGetFlexShrinkHandler ()
			{
				if (cb_getFlexShrink == null)
					cb_getFlexShrink = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetFlexShrink);
				return cb_getFlexShrink;
			}

			static float n_GetFlexShrink (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.FlexShrink;
			}
#pragma warning restore 0169

			static Delegate cb_setFlexShrink_F;
#pragma warning disable 0169
			static Delegate GetSetFlexShrink_FHandler ()
			{
				if (cb_setFlexShrink_F == null)
					cb_setFlexShrink_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetFlexShrink_F);
				return cb_setFlexShrink_F;
			}

			/// <summary>
			/// Routes a Java setFlexShrink call to the managed setter, so an override sees the
			/// value.
			/// </summary>
			static void n_SetFlexShrink_F (IntPtr jnienv, IntPtr native__this, float flexShrink)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.FlexShrink = flexShrink;
			}
#pragma warning restore 0169

			/// <summary>
			/// Float shrink factor; the constants class gives 1 as its default.
			/// </summary>
			public virtual unsafe float FlexShrink {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='getFlexShrink' and count(parameter)=0]"
				[Register ("getFlexShrink", "()F", "GetGetFlexShrinkHandler")]
				get {
					const string __id = "getFlexShrink.()F";
					
				try {
					float __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
					return __rm;
				} finally {
				}
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='setFlexShrink' and count(parameter)=1 and parameter[1][@type='float']]"
				[Register ("setFlexShrink", "(F)V", "GetSetFlexShrink_FHandler")]
				set {
					// (F)V: one float argument, no result.
					const string __id = "setFlexShrink.(F)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					try {
						_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
					} finally {
					}
				}
			}

			/// <summary>
			/// Delegate cache for the getHeight callback.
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
			/// Returns the virtual Height to Java, so a managed override answers Java's getHeight
			/// as well.
			/// </summary>
			static int n_GetHeight (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.Height;
			}
#pragma warning restore 0169

			static Delegate cb_setHeight_I;
#pragma warning disable 0169
			static Delegate GetSetHeight_IHandler ()
			{
				if (cb_setHeight_I == null)
					cb_setHeight_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetHeight_I);
				return cb_setHeight_I;
			}

			static void n_SetHeight_I (IntPtr jnienv, IntPtr native__this, int height)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.Height = height;
			}
#pragma warning restore 0169

			/// <summary>
			/// Height and Width here are virtual properties that call Java getHeight/setHeight, not
			/// direct reads of a field. A managed subclass can override them, and the override then
			/// also answers Java callers through n_GetHeight.
			/// </summary>
			public virtual unsafe int Height {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='getHeight' and count(parameter)=0]"
				[Register ("getHeight", "()I", "GetGetHeightHandler")]
				get {
					const string __id = "getHeight.()I";
					
				try {
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='setHeight' and count(parameter)=1 and parameter[1][@type='int']]"
				[Register ("setHeight", "(I)V", "GetSetHeight_IHandler")]
				set {
					const string __id = "setHeight.(I)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					try {
						// The int reaches Java unchanged, including negative platform sizing
						// values.
						_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
					} finally {
					}
				}
			}

			/// <summary>
			/// Only a getter callback exists for each margin, because there is no managed setter
			/// for Java to dispatch to.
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
			/// Returns the virtual MarginBottom, so an override answers Java's getMarginBottom.
			/// </summary>
			static int n_GetMarginBottom (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.MarginBottom;
			}
#pragma warning restore 0169

			/// <summary>
			/// Getter only: no setter is bound, so through this property the bottom margin can be
			/// read but not assigned.
			/// </summary>
			public virtual unsafe int MarginBottom {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='getMarginBottom' and count(parameter)=0]"
				[Register ("getMarginBottom", "()I", "GetGetMarginBottomHandler")]
				get {
					const string __id = "getMarginBottom.()I";
					
				try {
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
				}
			}

			/// <summary>
			/// Delegate cache for the left-margin getter callback.
			/// </summary>
			static Delegate cb_getMarginLeft;
#pragma warning disable 0169
			static Delegate GetGetMarginLeftHandler ()
			{
				if (cb_getMarginLeft == null)
					cb_getMarginLeft = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMarginLeft);
				return cb_getMarginLeft;
			}

			static int n_GetMarginLeft (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.MarginLeft;
			}
#pragma warning restore 0169

			/// <summary>
			/// Read-only through this property, like MarginBottom.
			/// </summary>
			public virtual unsafe int MarginLeft {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='getMarginLeft' and count(parameter)=0]"
				[Register ("getMarginLeft", "()I", "GetGetMarginLeftHandler")]
				get {
					const string __id = "getMarginLeft.()I";
					
				try {
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
				}
			}

			/// <summary>
			/// Delegate cache for the right-margin getter callback.
			/// </summary>
			static Delegate cb_getMarginRight;
#pragma warning disable 0169
			static Delegate GetGetMarginRightHandler ()
			{
				if (cb_getMarginRight == null)
					cb_getMarginRight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMarginRight);
				return cb_getMarginRight;
			}

			static int n_GetMarginRight (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.MarginRight;
			}
#pragma warning restore 0169

			/// <summary>
			/// Read-only through this property, like the other margins.
			/// </summary>
			public virtual unsafe int MarginRight {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='getMarginRight' and count(parameter)=0]"
				[Register ("getMarginRight", "()I", "GetGetMarginRightHandler")]
				get {
					const string __id = "getMarginRight.()I";
					
				try {
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
				}
			}

			/// <summary>
			/// Delegate cache for the top-margin getter callback.
			/// </summary>
			static Delegate cb_getMarginTop;
#pragma warning disable 0169
			static Delegate GetGetMarginTopHandler ()
			{
				if (cb_getMarginTop == null)
					cb_getMarginTop = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMarginTop);
				return cb_getMarginTop;
			}

			static int n_GetMarginTop (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.MarginTop;
			}
#pragma warning restore 0169

			/// <summary>
			/// Read-only top margin; Java's getMarginTop is called with no arguments.
			/// </summary>
			public virtual unsafe int MarginTop {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='getMarginTop' and count(parameter)=0]"
				[Register ("getMarginTop", "()I", "GetGetMarginTopHandler")]
				get {
					const string __id = "getMarginTop.()I";
					
				try {
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
				}
			}

			/// <summary>
			/// Delegate cache for the getMaxHeight callback.
			/// </summary>
			static Delegate cb_getMaxHeight;
#pragma warning disable 0169
			static Delegate GetGetMaxHeightHandler ()
			{
				if (cb_getMaxHeight == null)
					cb_getMaxHeight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMaxHeight);
				return cb_getMaxHeight;
			}

			static int n_GetMaxHeight (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.MaxHeight;
			}
#pragma warning restore 0169

			static Delegate cb_setMaxHeight_I;
#pragma warning disable 0169
			static Delegate GetSetMaxHeight_IHandler ()
			{
				if (cb_setMaxHeight_I == null)
					cb_setMaxHeight_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMaxHeight_I);
				return cb_setMaxHeight_I;
			}

			/// <summary>
			/// Java's new maximum height is passed to the virtual setter unchanged.
			/// </summary>
			static void n_SetMaxHeight_I (IntPtr jnienv, IntPtr native__this, int maxHeight)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.MaxHeight = maxHeight;
			}
#pragma warning restore 0169

			/// <summary>
			/// Int upper limit for height. The constants class offers MaxSize (16777215), which
			/// fits in this int without overflow.
			/// </summary>
			public virtual unsafe int MaxHeight {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='getMaxHeight' and count(parameter)=0]"
				[Register ("getMaxHeight", "()I", "GetGetMaxHeightHandler")]
				get {
					const string __id = "getMaxHeight.()I";
					
				try {
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='setMaxHeight' and count(parameter)=1 and parameter[1][@type='int']]"
				[Register ("setMaxHeight", "(I)V", "GetSetMaxHeight_IHandler")]
				set {
					const string __id = "setMaxHeight.(I)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					try {
						_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
					} finally {
					}
				}
			}

			/// <summary>
			/// Delegate cache for the getMaxWidth callback.
			/// </summary>
			static Delegate cb_getMaxWidth;
#pragma warning disable 0169
			static Delegate GetGetMaxWidthHandler ()
			{
				if (cb_getMaxWidth == null)
					cb_getMaxWidth = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMaxWidth);
				return cb_getMaxWidth;
			}

			static int n_GetMaxWidth (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.MaxWidth;
			}
#pragma warning restore 0169

			static Delegate cb_setMaxWidth_I;
#pragma warning disable 0169
			static Delegate GetSetMaxWidth_IHandler ()
			{
				if (cb_setMaxWidth_I == null)
					cb_setMaxWidth_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMaxWidth_I);
				return cb_setMaxWidth_I;
			}

			static void n_SetMaxWidth_I (IntPtr jnienv, IntPtr native__this, int maxWidth)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.MaxWidth = maxWidth;
			}
#pragma warning restore 0169

			/// <summary>
			/// Int upper limit for width, read and written through Java getMaxWidth and
			/// setMaxWidth. No check keeps it at or above MinWidth on this side.
			/// </summary>
			public virtual unsafe int MaxWidth {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='getMaxWidth' and count(parameter)=0]"
				[Register ("getMaxWidth", "()I", "GetGetMaxWidthHandler")]
				get {
					const string __id = "getMaxWidth.()I";
					
				try {
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='setMaxWidth' and count(parameter)=1 and parameter[1][@type='int']]"
				[Register ("setMaxWidth", "(I)V", "GetSetMaxWidth_IHandler")]
				set {
					const string __id = "setMaxWidth.(I)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					try {
						_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
					} finally {
					}
				}
			}

			/// <summary>
			/// Delegate cache for the getMinHeight callback.
			/// </summary>
			static Delegate cb_getMinHeight;
#pragma warning disable 0169
			static Delegate GetGetMinHeightHandler ()
			{
				if (cb_getMinHeight == null)
					cb_getMinHeight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMinHeight);
				return cb_getMinHeight;
			}

			static int n_GetMinHeight (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.MinHeight;
			}
#pragma warning restore 0169

			static Delegate cb_setMinHeight_I;
#pragma warning disable 0169
			static Delegate GetSetMinHeight_IHandler ()
			{
				if (cb_setMinHeight_I == null)
					cb_setMinHeight_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMinHeight_I);
				return cb_setMinHeight_I;
			}

			static void n_SetMinHeight_I (IntPtr jnienv, IntPtr native__this, int minHeight)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.MinHeight = minHeight;
			}
#pragma warning restore 0169

			/// <summary>
			/// Int lower limit for height. Nothing here compares it with MaxHeight, so the two can
			/// be set in any order.
			/// </summary>
			public virtual unsafe int MinHeight {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='getMinHeight' and count(parameter)=0]"
				[Register ("getMinHeight", "()I", "GetGetMinHeightHandler")]
				get {
					const string __id = "getMinHeight.()I";
					
				try {
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='setMinHeight' and count(parameter)=1 and parameter[1][@type='int']]"
				[Register ("setMinHeight", "(I)V", "GetSetMinHeight_IHandler")]
				set {
					const string __id = "setMinHeight.(I)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					try {
						_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
					} finally {
					}
				}
			}

			/// <summary>
			/// Delegate cache for the getMinWidth callback.
			/// </summary>
			static Delegate cb_getMinWidth;
#pragma warning disable 0169
			static Delegate GetGetMinWidthHandler ()
			{
				if (cb_getMinWidth == null)
					cb_getMinWidth = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMinWidth);
				return cb_getMinWidth;
			}

			static int n_GetMinWidth (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.MinWidth;
			}
#pragma warning restore 0169

			static Delegate cb_setMinWidth_I;
#pragma warning disable 0169
			static Delegate GetSetMinWidth_IHandler ()
			{
				if (cb_setMinWidth_I == null)
					cb_setMinWidth_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMinWidth_I);
				return cb_setMinWidth_I;
			}

			static void n_SetMinWidth_I (IntPtr jnienv, IntPtr native__this, int minWidth)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.MinWidth = minWidth;
			}
#pragma warning restore 0169

			/// <summary>
			/// Int lower limit for width, forwarded to Java getMinWidth and setMinWidth.
			/// </summary>
			public virtual unsafe int MinWidth {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='getMinWidth' and count(parameter)=0]"
				[Register ("getMinWidth", "()I", "GetGetMinWidthHandler")]
				get {
					const string __id = "getMinWidth.()I";
					
				try {
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='setMinWidth' and count(parameter)=1 and parameter[1][@type='int']]"
				[Register ("setMinWidth", "(I)V", "GetSetMinWidth_IHandler")]
				set {
					const string __id = "setMinWidth.(I)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					try {
						_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
					} finally {
					}
				}
			}

			/// <summary>
			/// Delegate cache for the getOrder callback.
			/// </summary>
			static Delegate cb_getOrder;
#pragma warning disable 0169
			static Delegate GetGetOrderHandler ()
			{
				if (cb_getOrder == null)
					cb_getOrder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetOrder);
				return cb_getOrder;
			}

			static int n_GetOrder (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.Order;
			}
#pragma warning restore 0169

			static Delegate cb_setOrder_I;
#pragma warning disable 0169
			static Delegate GetSetOrder_IHandler ()
			{
				if (cb_setOrder_I == null)
					cb_setOrder_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetOrder_I);
				return cb_setOrder_I;
			}

			static void n_SetOrder_I (IntPtr jnienv, IntPtr native__this, int order)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.Order = order;
			}
#pragma warning restore 0169

			/// <summary>
			/// Int order value for this item, default 1 per the constants class. Equal values are
			/// not rejected here, and any int passes to Java.
			/// </summary>
			public virtual unsafe int Order {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='getOrder' and count(parameter)=0]"
				[Register ("getOrder", "()I", "GetGetOrderHandler")]
				get {
					const string __id = "getOrder.()I";
					
				try {
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='setOrder' and count(parameter)=1 and parameter[1][@type='int']]"
				[Register ("setOrder", "(I)V", "GetSetOrder_IHandler")]
				set {
					const string __id = "setOrder.(I)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					try {
						_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
					} finally {
					}
				}
			}

			/// <summary>
			/// Delegate cache for the getWidth callback.
			/// </summary>
			static Delegate cb_getWidth;
#pragma warning disable 0169
			static Delegate GetGetWidthHandler ()
			{
				if (cb_getWidth == null)
					cb_getWidth = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetWidth);
				return cb_getWidth;
			}

			static int n_GetWidth (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.Width;
			}
#pragma warning restore 0169

			static Delegate cb_setWidth_I;
#pragma warning disable 0169
			static Delegate GetSetWidth_IHandler ()
			{
				if (cb_setWidth_I == null)
					cb_setWidth_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetWidth_I);
				return cb_setWidth_I;
			}

			static void n_SetWidth_I (IntPtr jnienv, IntPtr native__this, int width)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.Width = width;
			}
#pragma warning restore 0169

			/// <summary>
			/// Virtual wrapper over Java getWidth/setWidth, so a subclass override also answers
			/// Java callers. The (II) constructor sets the same Java value at creation.
			/// </summary>
			public virtual unsafe int Width {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='getWidth' and count(parameter)=0]"
				[Register ("getWidth", "()I", "GetGetWidthHandler")]
				get {
					const string __id = "getWidth.()I";
					
				try {
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='setWidth' and count(parameter)=1 and parameter[1][@type='int']]"
				[Register ("setWidth", "(I)V", "GetSetWidth_IHandler")]
				set {
					const string __id = "setWidth.(I)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					try {
						_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
					} finally {
					}
				}
			}

			/// <summary>
			/// Delegate cache for isWrapBefore. The Java getter is named with is rather than get,
			/// and the key strings follow that name.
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
			/// The bool result is converted to a JNI jboolean on its way back to Java.
			/// </summary>
			static bool n_IsWrapBefore (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.WrapBefore;
			}
#pragma warning restore 0169

			static Delegate cb_setWrapBefore_Z;
#pragma warning disable 0169
			static Delegate GetSetWrapBefore_ZHandler ()
			{
				if (cb_setWrapBefore_Z == null)
					cb_setWrapBefore_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetWrapBefore_Z);
				return cb_setWrapBefore_Z;
			}

			static void n_SetWrapBefore_Z (IntPtr jnienv, IntPtr native__this, bool wrapBefore)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.WrapBefore = wrapBefore;
			}
#pragma warning restore 0169

			/// <summary>
			/// Bool flag forwarded to Java isWrapBefore and setWrapBefore; the property name drops
			/// the is prefix.
			/// </summary>
			public virtual unsafe bool WrapBefore {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='isWrapBefore' and count(parameter)=0]"
				[Register ("isWrapBefore", "()Z", "GetIsWrapBeforeHandler")]
				get {
					const string __id = "isWrapBefore.()Z";
					
				try {
					// Z in the signature is Java boolean, so the Boolean invoker is used.
					bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='setWrapBefore' and count(parameter)=1 and parameter[1][@type='boolean']]"
				[Register ("setWrapBefore", "(Z)V", "GetSetWrapBefore_ZHandler")]
				set {
					const string __id = "setWrapBefore.(Z)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					try {
						_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
					} finally {
					}
				}
			}

			/// <summary>
			/// Delegate cache for describeContents, part of the Parcelable contract this class
			/// binds.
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
			/// Calls the virtual method, so a managed override decides the int reported to Java.
			/// </summary>
			static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.DescribeContents ();
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='describeContents' and count(parameter)=0]"
			[Register ("describeContents", "()I", "GetDescribeContentsHandler")]
			public virtual unsafe int DescribeContents ()
			{
				// Returns whatever int the Java implementation reports; no managed processing
				// happens.
				const string __id = "describeContents.()I";
				try {
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}

			/// <summary>
			/// Delegate cache for writeToParcel. The delegate type has two IntPtr slots for the
			/// Java references plus an int for the flags.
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
			/// Both Java references, the object and the destination Parcel, are borrowed for the
			/// call, so DoNotTransfer is used and neither wrapper takes ownership.
			/// </summary>
			static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_dest, int native_flags)
			{
				global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager.LayoutParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Finds or creates a managed Parcel wrapper for the destination; a zero handle
				// gives null.
				global::Android.OS.Parcel dest = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_dest, JniHandleOwnership.DoNotTransfer);
				// The int flags are cast straight to the enum with no validation, so bits that
				// have no named value survive the cast unchanged.
				global::Android.OS.ParcelableWriteFlags flags = (global::Android.OS.ParcelableWriteFlags) native_flags;
				__this.WriteToParcel (dest, flags);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/method[@name='writeToParcel' and count(parameter)=2 and parameter[1][@type='android.os.Parcel'] and parameter[2][@type='int']]"
			[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
			public virtual unsafe void WriteToParcel (global::Android.OS.Parcel dest, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags flags)
			{
				// Two arguments: the destination Parcel handle and the flags cast back to int.
				const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null dest becomes Java null; the Java method receives it as is.
				__args [0] = new JniArgumentValue ((dest == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dest).Handle);
				// The GeneratedEnum parameter is sent to Java as its underlying int value.
				__args [1] = new JniArgumentValue ((int) flags);
				try {
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager.LayoutParams']/field[@name='CREATOR']"
			[Register ("CREATOR")]
			public static global::Android.OS.IParcelableCreator Creator {
				// Reads the Java static CREATOR field on every access. The field ID is cached in
				// _members, but the value is fetched again each time.
				get {
					// Field key: the field name, a dot, then its JNI type descriptor; the $ marks
					// the nested Creator interface.
					const string __id = "CREATOR.Landroid/os/Parcelable$Creator;";

					// Returns a local reference to the field's current value.
					var __v = _members.StaticFields.GetObjectValue (__id);
					// TransferLocalRef makes GetObject take over that local reference, so it is
					// not leaked. The object is exposed through the IParcelableCreator interface.
					return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
		}
	}
}
