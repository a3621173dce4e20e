/*
 * Wraps the Java flexbox layout manager for RecyclerView as a managed LayoutManager. C# code can
 * create it, set container properties such as direction, wrap, justify and align settings and the
 * line limit, and query visible positions and the computed flex lines. Outgoing calls go through
 * the shared _members table, each found by a Java name-and-signature key. Incoming calls from Java
 * go through static n_ methods, which Java reaches after the Get...Handler methods named in the
 * Register attributes have supplied cached delegates. Object and list results become managed
 * wrappers, and the ownership of each JNI reference is fixed where it is converted.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Android.Flexbox
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']"
	[global::Android.Runtime.Register ("com/google/android/flexbox/FlexboxLayoutManager", DoNotGenerateAcw=true)]
	public partial class FlexboxLayoutManager : global::Android.Support.V7.Widget.RecyclerView.LayoutManager, global::Android.Support.V7.Widget.RecyclerView.SmoothScroller.IScrollVectorProvider, global::Com.Google.Android.Flexbox.IFlexContainer {
		/// <summary>
		/// The new modifier hides the base LayoutManager table, so IDs resolve against the flexbox
		/// Java class, which declares the container methods bound below. All instances share this
		/// one table.
		/// </summary>
		internal new static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/flexbox/FlexboxLayoutManager", typeof (FlexboxLayoutManager));

		/// <summary>
		/// JNI handle of the Java class. The class reference behind it belongs to _members and must
		/// not be deleted by callers.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Exposes the member table so the runtime's invoke helpers look up methods in this class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Lets the runtime tell an exact FlexboxLayoutManager apart from a managed subclass. For a
		/// subclass, calls go non-virtually to this Java class, so an override calling base does
		/// not come back into itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type that ThresholdClass stands for; the runtime compares it with GetType() when
		/// choosing the call style.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java manager that already exists, such as one handed back from Java, without
		/// running a Java constructor. transfer says whether the wrapper takes over the incoming
		/// reference.
		/// </summary>
		protected FlexboxLayoutManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/constructor[@name='FlexboxLayoutManager' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe FlexboxLayoutManager (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base received IntPtr.Zero, so a set Handle means the Java object was created
			// first and this peer is only being attached; building another Java object would leave
			// the first unbound.
			if (Handle != IntPtr.Zero)
				return;

			// One stack slot, for the Context that the Java constructor takes.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null context becomes Java null; nothing checks it on this side.
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// GetType() lets a managed subclass get an object of its own Java type; the exact type
			// is constructed directly here.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", ((object) this).GetType (), __args);
			// Bound before FinishCreateInstance, so that overridden methods the Java constructor
			// calls can find this peer by its handle. TransferLocalRef turns the returned local
			// reference into the wrapper's own lasting one.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction by running the Java constructor when a subclass object was
			// only allocated above.
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/constructor[@name='FlexboxLayoutManager' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;II)V", "")]
		public unsafe FlexboxLayoutManager (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Constructor that takes XML attributes and style resources. It has the same attach
			// guard as the others.
			if (Handle != IntPtr.Zero)
				return;

			// Four slots, in the order of the Java signature (Context, AttributeSet, int, int).
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// attrs is an interface type, so it is cast to Java.Lang.Object to get its handle;
			// null becomes Java null.
			__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
			// Style attribute and style resource IDs are plain ints passed unchanged; zero is not
			// treated specially here.
			__args [2] = new JniArgumentValue (defStyleAttr);
			__args [3] = new JniArgumentValue (defStyleRes);
			// The key chooses the four-argument Java constructor, and GetType() lets a subclass
			// get an object of its own Java type.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;II)V", ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;II)V", this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/constructor[@name='FlexboxLayoutManager' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;I)V", "")]
		public unsafe FlexboxLayoutManager (global::Android.Content.Context context, [global::Android.Runtime.IntDef (Type = "Com.Google.Android.Flexbox.IFlexDirection", Fields = new string [] { "Row", "RowReverse", "Column", "ColumnReverse" })] int flexDirection) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The IntDef attribute on flexDirection only records which IFlexDirection constant
			// names are meant. Nothing checks it at run time, so any int reaches the Java
			// constructor.
			if (Handle != IntPtr.Zero)
				return;

			// Two slots: the context handle and the direction int.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (flexDirection);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;I)V", ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;I)V", this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/constructor[@name='FlexboxLayoutManager' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;II)V", "")]
		public unsafe FlexboxLayoutManager (global::Android.Content.Context context, [global::Android.Runtime.IntDef (Type = "Com.Google.Android.Flexbox.IFlexDirection", Fields = new string [] { "Row", "RowReverse", "Column", "ColumnReverse" })] int flexDirection, [global::Android.Runtime.IntDef (Type = "Com.Google.Android.Flexbox.IFlexWrap", Fields = new string [] { "Nowrap", "Wrap", "WrapReverse" })] int flexWrap) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Adds a flexWrap int, documented the same way by IntDef with the IFlexWrap names; it
			// is unchecked and passed in signature order after flexDirection.
			if (Handle != IntPtr.Zero)
				return;

			// Three slots matching (Context, int, int).
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (flexDirection);
			__args [2] = new JniArgumentValue (flexWrap);
			// Each constructor uses its own key string, and only this exact (Context, int, int)
			// signature selects the three-argument Java constructor.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;II)V", ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;II)V", this, __args);
		}

		/// <summary>
		/// Delegate cache for the getAlignContent callback. It is built the first time the runtime
		/// asks for it and is then kept.
		/// </summary>
		static Delegate cb_getAlignContent;
#pragma warning disable 0169
		/// <summary>
		/// Named in the AlignContent getter's Register attribute. The runtime uses it when it
		/// registers Java native methods for a managed subclass.
		/// </summary>
		static Delegate GetGetAlignContentHandler ()
		{
			// Lazy creation with no lock: a race can build two delegates, and one simply replaces
			// the other because both wrap the same method.
			if (cb_getAlignContent == null)
				cb_getAlignContent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetAlignContent);
			return cb_getAlignContent;
		}

		/// <summary>
		/// Java entry point. The peer is found with DoNotTransfer because the JNI caller owns
		/// native__this, and the virtual property is then read so a subclass override answers.
		/// </summary>
		static int n_GetAlignContent (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AlignContent;
		}
#pragma warning restore 0169

		static Delegate cb_setAlignContent_I;
#pragma warning disable 0169
		static Delegate GetSetAlignContent_IHandler ()
		{
			if (cb_setAlignContent_I == null)
				cb_setAlignContent_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetAlignContent_I);
			return cb_setAlignContent_I;
		}

		/// <summary>
		/// Routes Java's setAlignContent to the managed setter, so an override sees the new value.
		/// </summary>
		static void n_SetAlignContent_I (IntPtr jnienv, IntPtr native__this, int alignContent)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AlignContent = alignContent;
		}
#pragma warning restore 0169

		/// <summary>
		/// Container-level int setting read from and written to the Java manager. It is not
		/// validated here, and its meaning is defined on the Java side.
		/// </summary>
		public virtual unsafe int AlignContent {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='getAlignContent' and count(parameter)=0]"
			[Register ("getAlignContent", "()I", "GetGetAlignContentHandler")]
			get {
				const string __id = "getAlignContent.()I";
				
			try {
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='setAlignContent' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setAlignContent", "(I)V", "GetSetAlignContent_IHandler")]
			set {
				// (I)V: one int argument, void result.
				const string __id = "setAlignContent.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				try {
					// Void call. A Java exception thrown here comes back as a managed exception;
					// the empty finally does not stop it.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getAlignItems callback.
		/// </summary>
		static Delegate cb_getAlignItems;
#pragma warning disable 0169
		static Delegate GetGetAlignItemsHandler ()
		{
			if (cb_getAlignItems == null)
				cb_getAlignItems = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetAlignItems);
			return cb_getAlignItems;
		}

		/// <summary>
		/// Returns the virtual AlignItems value to Java.
		/// </summary>
		static int n_GetAlignItems (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AlignItems;
		}
#pragma warning restore 0169

		static Delegate cb_setAlignItems_I;
#pragma warning disable 0169
		static Delegate GetSetAlignItems_IHandler ()
		{
			if (cb_setAlignItems_I == null)
				cb_setAlignItems_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetAlignItems_I);
			return cb_setAlignItems_I;
		}

		static void n_SetAlignItems_I (IntPtr jnienv, IntPtr native__this, int alignItems)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AlignItems = alignItems;
		}
#pragma warning restore 0169

		/// <summary>
		/// Int setting forwarded to Java getAlignItems and setAlignItems without conversion.
		/// </summary>
		public virtual unsafe int AlignItems {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='getAlignItems' and count(parameter)=0]"
			[Register ("getAlignItems", "()I", "GetGetAlignItemsHandler")]
			get {
				const string __id = "getAlignItems.()I";
				
			try {
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='setAlignItems' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setAlignItems", "(I)V", "GetSetAlignItems_IHandler")]
			set {
				const string __id = "setAlignItems.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				try {
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getFlexDirection callback.
		/// </summary>
		static Delegate cb_getFlexDirection;
#pragma warning disable 0169
		static Delegate GetGetFlexDirectionHandler ()
		{
			if (cb_getFlexDirection == null)
				cb_getFlexDirection = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetFlexDirection);
			return cb_getFlexDirection;
		}

		/// <summary>
		/// Returns the virtual FlexDirection, so an override supplies the direction Java sees.
		/// </summary>
		static int n_GetFlexDirection (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FlexDirection;
		}
#pragma warning restore 0169

		static Delegate cb_setFlexDirection_I;
#pragma warning disable 0169
		static Delegate GetSetFlexDirection_IHandler ()
		{
			if (cb_setFlexDirection_I == null)
				cb_setFlexDirection_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetFlexDirection_I);
			return cb_setFlexDirection_I;
		}

		static void n_SetFlexDirection_I (IntPtr jnienv, IntPtr native__this, int flexDirection)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.FlexDirection = flexDirection;
		}
#pragma warning restore 0169

		/// <summary>
		/// Direction as a raw int. The IntDef note on the constructors lists the IFlexDirection
		/// names it is meant to hold, but this setter accepts any int.
		/// </summary>
		public virtual unsafe int FlexDirection {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='getFlexDirection' and count(parameter)=0]"
			[Register ("getFlexDirection", "()I", "GetGetFlexDirectionHandler")]
			get {
				const string __id = "getFlexDirection.()I";
				
			try {
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='setFlexDirection' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setFlexDirection", "(I)V", "GetSetFlexDirection_IHandler")]
			set {
				const string __id = "setFlexDirection.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				try {
					// Forwards the new direction to Java.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for getFlexItemCount. There is no setter counterpart, because the count
		/// is only read.
		/// </summary>
		static Delegate cb_getFlexItemCount;
#pragma warning disable 0169
		static Delegate GetGetFlexItemCountHandler ()
		{
			if (cb_getFlexItemCount == null)
				cb_getFlexItemCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetFlexItemCount);
			return cb_getFlexItemCount;
		}

		/// <summary>
		/// Returns the virtual FlexItemCount to Java.
		/// </summary>
		static int n_GetFlexItemCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FlexItemCount;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only: only a getter is bound, and the value comes from the Java object on every
		/// read.
		/// </summary>
		public virtual unsafe int FlexItemCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='getFlexItemCount' and count(parameter)=0]"
			[Register ("getFlexItemCount", "()I", "GetGetFlexItemCountHandler")]
			get {
				const string __id = "getFlexItemCount.()I";
				
			try {
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
			}
		}

		/// <summary>
		/// Delegate cache for getFlexLines. The delegate returns an IntPtr because the result
		/// crosses JNI as a reference to a java.util.List.
		/// </summary>
		static Delegate cb_getFlexLines;
#pragma warning disable 0169
		static Delegate GetGetFlexLinesHandler ()
		{
			if (cb_getFlexLines == null)
				cb_getFlexLines = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFlexLines);
			return cb_getFlexLines;
		}

		/// <summary>
		/// Java receives the list as a reference. ToLocalJniHandle makes a new local reference to
		/// the Java list behind the managed value, and Java then owns it as the return value.
		/// </summary>
		static IntPtr n_GetFlexLines (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// If the managed list is not already backed by a Java list, ToLocalJniHandle builds a
			// Java list from its elements. Changes Java then makes to that list do not reach the
			// managed one.
			return JavaList<global::Com.Google.Android.Flexbox.FlexLine>.ToLocalJniHandle (__this.FlexLines);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for setFlexLines; the incoming list also arrives as a JNI reference.
		/// </summary>
		static Delegate cb_setFlexLines_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetSetFlexLines_Ljava_util_List_Handler ()
		{
			if (cb_setFlexLines_Ljava_util_List_ == null)
				cb_setFlexLines_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetFlexLines_Ljava_util_List_);
			return cb_setFlexLines_Ljava_util_List_;
		}

		/// <summary>
		/// Wraps the Java list with DoNotTransfer, because the JNI caller owns that reference, and
		/// hands it to the virtual setter.
		/// </summary>
		static void n_SetFlexLines_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_flexLines)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::Com.Google.Android.Flexbox.FlexLine> value = JavaList<global::Com.Google.Android.Flexbox.FlexLine>.FromJniHandle (native_flexLines, JniHandleOwnership.DoNotTransfer);
			__this.FlexLines = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// List of FlexLine wrappers. Reading gives a JavaList over the list the Java getter
		/// returns, so each read makes one JNI call plus one per element accessed.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Google.Android.Flexbox.FlexLine> FlexLines {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='getFlexLines' and count(parameter)=0]"
			[Register ("getFlexLines", "()Ljava/util/List;", "GetGetFlexLinesHandler")]
			get {
				const string __id = "getFlexLines.()Ljava/util/List;";
				
			try {
				// TransferLocalRef hands the returned local reference to the JavaList wrapper,
				// which takes ownership of it.
				return global::Android.Runtime.JavaList<global::Com.Google.Android.Flexbox.FlexLine>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='setFlexLines' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
			[Register ("setFlexLines", "(Ljava/util/List;)V", "GetSetFlexLines_Ljava_util_List_Handler")]
			set {
				// (Ljava/util/List;)V: a java.util.List argument, no result.
				const string __id = "setFlexLines.(Ljava/util/List;)V";
				// A local reference to a Java list holding the value's elements; null gives
				// IntPtr.Zero, which is Java null.
				IntPtr native_value = global::Android.Runtime.JavaList<global::Com.Google.Android.Flexbox.FlexLine>.ToLocalJniHandle (value);
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				try {
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Runs even if the Java call throws, so the local reference made above is
					// always released. Local references are limited per native frame, and repeated
					// sets in one call would exhaust them without this.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Delegate cache for getFlexLinesInternal, which has a getter but no setter.
		/// </summary>
		static Delegate cb_getFlexLinesInternal;
#pragma warning disable 0169
		static Delegate GetGetFlexLinesInternalHandler ()
		{
			if (cb_getFlexLinesInternal == null)
				cb_getFlexLinesInternal = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFlexLinesInternal);
			return cb_getFlexLinesInternal;
		}

		/// <summary>
		/// Returns a fresh local reference to the list the virtual property gives.
		/// </summary>
		static IntPtr n_GetFlexLinesInternal (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::Com.Google.Android.Flexbox.FlexLine>.ToLocalJniHandle (__this.FlexLinesInternal);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only list from Java getFlexLinesInternal. It is wrapped the same way as FlexLines,
		/// with TransferLocalRef ownership of the returned reference.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Google.Android.Flexbox.FlexLine> FlexLinesInternal {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='getFlexLinesInternal' and count(parameter)=0]"
			[Register ("getFlexLinesInternal", "()Ljava/util/List;", "GetGetFlexLinesInternalHandler")]
			get {
				const string __id = "getFlexLinesInternal.()Ljava/util/List;";
				
			try {
				return global::Android.Runtime.JavaList<global::Com.Google.Android.Flexbox.FlexLine>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		/// <summary>
		/// Delegate cache for the getFlexWrap callback.
		/// </summary>
		static Delegate cb_getFlexWrap;
#pragma warning disable 0169
		static Delegate GetGetFlexWrapHandler ()
		{
			if (cb_getFlexWrap == null)
				cb_getFlexWrap = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetFlexWrap);
			return cb_getFlexWrap;
		}

		/// <summary>
		/// Returns the virtual FlexWrap to Java, so a subclass override answers.
		/// </summary>
		static int n_GetFlexWrap (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FlexWrap;
		}
#pragma warning restore 0169

		static Delegate cb_setFlexWrap_I;
#pragma warning disable 0169
		static Delegate GetSetFlexWrap_IHandler ()
		{
			if (cb_setFlexWrap_I == null)
				cb_setFlexWrap_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetFlexWrap_I);
			return cb_setFlexWrap_I;
		}

		static void n_SetFlexWrap_I (IntPtr jnienv, IntPtr native__this, int flexWrap)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.FlexWrap = flexWrap;
		}
#pragma warning restore 0169

		/// <summary>
		/// Wrap mode as a raw int. The constructors' IntDef lists Nowrap, Wrap and WrapReverse, but
		/// this setter accepts any int.
		/// </summary>
		public virtual unsafe int FlexWrap {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='getFlexWrap' and count(parameter)=0]"
			[Register ("getFlexWrap", "()I", "GetGetFlexWrapHandler")]
			get {
				const string __id = "getFlexWrap.()I";
				
			try {
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='setFlexWrap' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setFlexWrap", "(I)V", "GetSetFlexWrap_IHandler")]
			set {
				const string __id = "setFlexWrap.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				try {
					// Forwards the new wrap mode to Java.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for isMainAxisDirectionHorizontal; its Java name begins with is, and the
		/// key strings follow it.
		/// </summary>
		static Delegate cb_isMainAxisDirectionHorizontal;
#pragma warning disable 0169
		static Delegate GetIsMainAxisDirectionHorizontalHandler ()
		{
			if (cb_isMainAxisDirectionHorizontal == null)
				cb_isMainAxisDirectionHorizontal = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsMainAxisDirectionHorizontal);
			return cb_isMainAxisDirectionHorizontal;
		}

		/// <summary>
		/// The bool result is converted to a jboolean for Java.
		/// </summary>
		static bool n_IsMainAxisDirectionHorizontal (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsMainAxisDirectionHorizontal;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only flag computed on the Java side each time it is read; no value is cached here.
		/// </summary>
		public virtual unsafe bool IsMainAxisDirectionHorizontal {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='isMainAxisDirectionHorizontal' and count(parameter)=0]"
			[Register ("isMainAxisDirectionHorizontal", "()Z", "GetIsMainAxisDirectionHorizontalHandler")]
			get {
				// Z in the signature is Java boolean, so the Boolean invoker is used.
				const string __id = "isMainAxisDirectionHorizontal.()Z";
				
			try {
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
			}
		}

		/// <summary>
		/// Delegate cache for the getJustifyContent callback.
		/// </summary>
		static Delegate cb_getJustifyContent;
#pragma warning disable 0169
		static Delegate GetGetJustifyContentHandler ()
		{
			if (cb_getJustifyContent == null)
				cb_getJustifyContent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetJustifyContent);
			return cb_getJustifyContent;
		}

		/// <summary>
		/// Returns the virtual JustifyContent to Java.
		/// </summary>
		static int n_GetJustifyContent (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.JustifyContent;
		}
#pragma warning restore 0169

		static Delegate cb_setJustifyContent_I;
#pragma warning disable 0169
		static Delegate GetSetJustifyContent_IHandler ()
		{
			if (cb_setJustifyContent_I == null)
				cb_setJustifyContent_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetJustifyContent_I);
			return cb_setJustifyContent_I;
		}

		static void n_SetJustifyContent_I (IntPtr jnienv, IntPtr native__this, int justifyContent)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.JustifyContent = justifyContent;
		}
#pragma warning restore 0169

		/// <summary>
		/// Int setting forwarded to Java getJustifyContent and setJustifyContent unchanged.
		/// </summary>
		public virtual unsafe int JustifyContent {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='getJustifyContent' and count(parameter)=0]"
			[Register ("getJustifyContent", "()I", "GetGetJustifyContentHandler")]
			get {
				const string __id = "getJustifyContent.()I";
				
			try {
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='setJustifyContent' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setJustifyContent", "(I)V", "GetSetJustifyContent_IHandler")]
			set {
				const string __id = "setJustifyContent.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				try {
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for getLargestMainSize, getter only.
		/// </summary>
		static Delegate cb_getLargestMainSize;
#pragma warning disable 0169
		static Delegate GetGetLargestMainSizeHandler ()
		{
			if (cb_getLargestMainSize == null)
				cb_getLargestMainSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLargestMainSize);
			return cb_getLargestMainSize;
		}

		/// <summary>
		/// Returns the virtual LargestMainSize, so an override can answer Java.
		/// </summary>
		static int n_GetLargestMainSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LargestMainSize;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only int fetched from Java on each access.
		/// </summary>
		public virtual unsafe int LargestMainSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='getLargestMainSize' and count(parameter)=0]"
			[Register ("getLargestMainSize", "()I", "GetGetLargestMainSizeHandler")]
			get {
				const string __id = "getLargestMainSize.()I";
				
			try {
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
			}
		}

		/// <summary>
		/// Delegate cache for the getMaxLine callback.
		/// </summary>
		static Delegate cb_getMaxLine;
#pragma warning disable 0169
		static Delegate GetGetMaxLineHandler ()
		{
			if (cb_getMaxLine == null)
				cb_getMaxLine = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMaxLine);
			return cb_getMaxLine;
		}

		/// <summary>
		/// Returns the virtual MaxLine to Java.
		/// </summary>
		static int n_GetMaxLine (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MaxLine;
		}
#pragma warning restore 0169

		static Delegate cb_setMaxLine_I;
#pragma warning disable 0169
		static Delegate GetSetMaxLine_IHandler ()
		{
			if (cb_setMaxLine_I == null)
				cb_setMaxLine_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMaxLine_I);
			return cb_setMaxLine_I;
		}

		static void n_SetMaxLine_I (IntPtr jnienv, IntPtr native__this, int maxLine)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MaxLine = maxLine;
		}
#pragma warning restore 0169

		/// <summary>
		/// Int line limit. The outer InterfaceConsts declares NotSet = -1, and that is a value this
		/// int can hold; no range check happens here.
		/// </summary>
		public virtual unsafe int MaxLine {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='getMaxLine' and count(parameter)=0]"
			[Register ("getMaxLine", "()I", "GetGetMaxLineHandler")]
			get {
				const string __id = "getMaxLine.()I";
				
			try {
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='setMaxLine' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setMaxLine", "(I)V", "GetSetMaxLine_IHandler")]
			set {
				const string __id = "setMaxLine.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				try {
					// Forwards the limit to Java unchanged, including negative values.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for getRecycleChildrenOnDetach. Its Java getter starts with get even
		/// though it returns a boolean.
		/// </summary>
		static Delegate cb_getRecycleChildrenOnDetach;
#pragma warning disable 0169
		static Delegate GetGetRecycleChildrenOnDetachHandler ()
		{
			if (cb_getRecycleChildrenOnDetach == null)
				cb_getRecycleChildrenOnDetach = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetRecycleChildrenOnDetach);
			return cb_getRecycleChildrenOnDetach;
		}

		/// <summary>
		/// Returns the virtual flag as a jboolean.
		/// </summary>
		static bool n_GetRecycleChildrenOnDetach (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RecycleChildrenOnDetach;
		}
#pragma warning restore 0169

		static Delegate cb_setRecycleChildrenOnDetach_Z;
#pragma warning disable 0169
		static Delegate GetSetRecycleChildrenOnDetach_ZHandler ()
		{
			if (cb_setRecycleChildrenOnDetach_Z == null)
				cb_setRecycleChildrenOnDetach_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetRecycleChildrenOnDetach_Z);
			return cb_setRecycleChildrenOnDetach_Z;
		}

		/// <summary>
		/// Java's new flag value is assigned through the virtual setter.
		/// </summary>
		static void n_SetRecycleChildrenOnDetach_Z (IntPtr jnienv, IntPtr native__this, bool recycleChildrenOnDetach)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RecycleChildrenOnDetach = recycleChildrenOnDetach;
		}
#pragma warning restore 0169

		/// <summary>
		/// Bool setting stored by the Java manager. This wrapper keeps no copy, so each read asks
		/// Java.
		/// </summary>
		public virtual unsafe bool RecycleChildrenOnDetach {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='getRecycleChildrenOnDetach' and count(parameter)=0]"
			[Register ("getRecycleChildrenOnDetach", "()Z", "GetGetRecycleChildrenOnDetachHandler")]
			get {
				const string __id = "getRecycleChildrenOnDetach.()Z";
				
			try {
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='setRecycleChildrenOnDetach' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setRecycleChildrenOnDetach", "(Z)V", "GetSetRecycleChildrenOnDetach_ZHandler")]
			set {
				const string __id = "setRecycleChildrenOnDetach.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				try {
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for getSumOfCrossSize, getter only.
		/// </summary>
		static Delegate cb_getSumOfCrossSize;
#pragma warning disable 0169
		static Delegate GetGetSumOfCrossSizeHandler ()
		{
			if (cb_getSumOfCrossSize == null)
				cb_getSumOfCrossSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSumOfCrossSize);
			return cb_getSumOfCrossSize;
		}

		/// <summary>
		/// Returns the virtual SumOfCrossSize to Java.
		/// </summary>
		static int n_GetSumOfCrossSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SumOfCrossSize;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only int total taken from the Java object on each read.
		/// </summary>
		public virtual unsafe int SumOfCrossSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='getSumOfCrossSize' and count(parameter)=0]"
			[Register ("getSumOfCrossSize", "()I", "GetGetSumOfCrossSizeHandler")]
			get {
				const string __id = "getSumOfCrossSize.()I";
				
			try {
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
			}
		}

		/// <summary>
		/// Delegate cache for computeScrollVectorForPosition; its delegate returns an IntPtr
		/// because the PointF result crosses JNI as a reference.
		/// </summary>
		static Delegate cb_computeScrollVectorForPosition_I;
#pragma warning disable 0169
		static Delegate GetComputeScrollVectorForPosition_IHandler ()
		{
			if (cb_computeScrollVectorForPosition_I == null)
				cb_computeScrollVectorForPosition_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_ComputeScrollVectorForPosition_I);
			return cb_computeScrollVectorForPosition_I;
		}

		/// <summary>
		/// The managed PointF from the virtual method is turned into a new local reference (zero
		/// for null), which Java then owns as the return value.
		/// </summary>
		static IntPtr n_ComputeScrollVectorForPosition_I (IntPtr jnienv, IntPtr native__this, int targetPosition)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ComputeScrollVectorForPosition (targetPosition));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='computeScrollVectorForPosition' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("computeScrollVectorForPosition", "(I)Landroid/graphics/PointF;", "GetComputeScrollVectorForPosition_IHandler")]
		public virtual unsafe global::Android.Graphics.PointF ComputeScrollVectorForPosition (int targetPosition)
		{
			// (I)Landroid/graphics/PointF;: an int position in, a PointF object out.
			const string __id = "computeScrollVectorForPosition.(I)Landroid/graphics/PointF;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The target adapter position is passed as is; a negative or out-of-range value is not
			// rejected here.
			__args [0] = new JniArgumentValue (targetPosition);
			try {
				// TransferLocalRef gives the returned reference to the PointF wrapper; a null
				// result from Java comes back as null.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for findFirstCompletelyVisibleItemPosition.
		/// </summary>
		static Delegate cb_findFirstCompletelyVisibleItemPosition;
#pragma warning disable 0169
		static Delegate GetFindFirstCompletelyVisibleItemPositionHandler ()
		{
			if (cb_findFirstCompletelyVisibleItemPosition == null)
				cb_findFirstCompletelyVisibleItemPosition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_FindFirstCompletelyVisibleItemPosition);
			return cb_findFirstCompletelyVisibleItemPosition;
		}

		/// <summary>
		/// Returns the virtual method's position to Java, so an override can answer.
		/// </summary>
		static int n_FindFirstCompletelyVisibleItemPosition (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FindFirstCompletelyVisibleItemPosition ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='findFirstCompletelyVisibleItemPosition' and count(parameter)=0]"
		[Register ("findFirstCompletelyVisibleItemPosition", "()I", "GetFindFirstCompletelyVisibleItemPositionHandler")]
		public virtual unsafe int FindFirstCompletelyVisibleItemPosition ()
		{
			// Int position from Java, with no arguments. The result is not translated, so any
			// sentinel Java uses for "none" reaches the caller unchanged.
			const string __id = "findFirstCompletelyVisibleItemPosition.()I";
			try {
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for findFirstVisibleItemPosition.
		/// </summary>
		static Delegate cb_findFirstVisibleItemPosition;
#pragma warning disable 0169
		static Delegate GetFindFirstVisibleItemPositionHandler ()
		{
			if (cb_findFirstVisibleItemPosition == null)
				cb_findFirstVisibleItemPosition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_FindFirstVisibleItemPosition);
			return cb_findFirstVisibleItemPosition;
		}

		static int n_FindFirstVisibleItemPosition (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FindFirstVisibleItemPosition ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='findFirstVisibleItemPosition' and count(parameter)=0]"
		[Register ("findFirstVisibleItemPosition", "()I", "GetFindFirstVisibleItemPositionHandler")]
		public virtual unsafe int FindFirstVisibleItemPosition ()
		{
			// Like the completely-visible variant, but with its own Java method key.
			const string __id = "findFirstVisibleItemPosition.()I";
			try {
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for findLastCompletelyVisibleItemPosition.
		/// </summary>
		static Delegate cb_findLastCompletelyVisibleItemPosition;
#pragma warning disable 0169
		static Delegate GetFindLastCompletelyVisibleItemPositionHandler ()
		{
			if (cb_findLastCompletelyVisibleItemPosition == null)
				cb_findLastCompletelyVisibleItemPosition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_FindLastCompletelyVisibleItemPosition);
			return cb_findLastCompletelyVisibleItemPosition;
		}

		static int n_FindLastCompletelyVisibleItemPosition (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FindLastCompletelyVisibleItemPosition ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='findLastCompletelyVisibleItemPosition' and count(parameter)=0]"
		[Register ("findLastCompletelyVisibleItemPosition", "()I", "GetFindLastCompletelyVisibleItemPositionHandler")]
		public virtual unsafe int FindLastCompletelyVisibleItemPosition ()
		{
			// Int result passed through from Java unchanged.
			const string __id = "findLastCompletelyVisibleItemPosition.()I";
			try {
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for findLastVisibleItemPosition.
		/// </summary>
		static Delegate cb_findLastVisibleItemPosition;
#pragma warning disable 0169
		static Delegate GetFindLastVisibleItemPositionHandler ()
		{
			if (cb_findLastVisibleItemPosition == null)
				cb_findLastVisibleItemPosition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_FindLastVisibleItemPosition);
			return cb_findLastVisibleItemPosition;
		}

		static int n_FindLastVisibleItemPosition (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FindLastVisibleItemPosition ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='findLastVisibleItemPosition' and count(parameter)=0]"
		[Register ("findLastVisibleItemPosition", "()I", "GetFindLastVisibleItemPositionHandler")]
		public virtual unsafe int FindLastVisibleItemPosition ()
		{
			// Fourth position query; each one uses its own key string, so a mistyped name would
			// fail only for that method.
			const string __id = "findLastVisibleItemPosition.()I";
			try {
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for generateDefaultLayoutParams, which overrides a
		/// RecyclerView.LayoutManager member.
		/// </summary>
		static Delegate cb_generateDefaultLayoutParams;
#pragma warning disable 0169
		static Delegate GetGenerateDefaultLayoutParamsHandler ()
		{
			if (cb_generateDefaultLayoutParams == null)
				cb_generateDefaultLayoutParams = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GenerateDefaultLayoutParams);
			return cb_generateDefaultLayoutParams;
		}

		/// <summary>
		/// The virtual method's result is returned to Java as a new local reference; null gives
		/// zero.
		/// </summary>
		static IntPtr n_GenerateDefaultLayoutParams (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GenerateDefaultLayoutParams ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='generateDefaultLayoutParams' and count(parameter)=0]"
		[Register ("generateDefaultLayoutParams", "()Landroid/support/v7/widget/RecyclerView$LayoutParams;", "GetGenerateDefaultLayoutParamsHandler")]
		public override unsafe global::Android.Support.V7.Widget.RecyclerView.LayoutParams GenerateDefaultLayoutParams ()
		{
			// The signature's return type is the base RecyclerView$LayoutParams, so Java dispatch
			// matches the LayoutManager declaration.
			const string __id = "generateDefaultLayoutParams.()Landroid/support/v7/widget/RecyclerView$LayoutParams;";
			try {
				// Wraps the returned reference as the base LayoutParams type and takes ownership
				// of it with TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Android.Support.V7.Widget.RecyclerView.LayoutParams> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for getChildHeightMeasureSpec, with three int inputs and an int result.
		/// </summary>
		static Delegate cb_getChildHeightMeasureSpec_III;
#pragma warning disable 0169
		static Delegate GetGetChildHeightMeasureSpec_IIIHandler ()
		{
			if (cb_getChildHeightMeasureSpec_III == null)
				cb_getChildHeightMeasureSpec_III = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, int>) n_GetChildHeightMeasureSpec_III);
			return cb_getChildHeightMeasureSpec_III;
		}

		/// <summary>
		/// Passes the three ints to the virtual method unchanged and returns its int to Java.
		/// </summary>
		static int n_GetChildHeightMeasureSpec_III (IntPtr jnienv, IntPtr native__this, int heightSpec, int padding, int childDimension)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetChildHeightMeasureSpec (heightSpec, padding, childDimension);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='getChildHeightMeasureSpec' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("getChildHeightMeasureSpec", "(III)I", "GetGetChildHeightMeasureSpec_IIIHandler")]
		public virtual unsafe int GetChildHeightMeasureSpec (int heightSpec, int padding, int childDimension)
		{
			// (III)I: three ints in, one int out.
			const string __id = "getChildHeightMeasureSpec.(III)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			// heightSpec is an Android MeasureSpec, with the mode in the top two bits and the size
			// in the low 30, passed as one int without unpacking; for example
			// MeasureSpec.MakeMeasureSpec(500, Exactly) goes across as that single packed value.
			__args [0] = new JniArgumentValue (heightSpec);
			__args [1] = new JniArgumentValue (padding);
			__args [2] = new JniArgumentValue (childDimension);
			try {
				// The int result is returned as Java computes it, with no decoding here.
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for getChildWidthMeasureSpec, the width twin of the height method.
		/// </summary>
		static Delegate cb_getChildWidthMeasureSpec_III;
#pragma warning disable 0169
		static Delegate GetGetChildWidthMeasureSpec_IIIHandler ()
		{
			if (cb_getChildWidthMeasureSpec_III == null)
				cb_getChildWidthMeasureSpec_III = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, int>) n_GetChildWidthMeasureSpec_III);
			return cb_getChildWidthMeasureSpec_III;
		}

		static int n_GetChildWidthMeasureSpec_III (IntPtr jnienv, IntPtr native__this, int widthSpec, int padding, int childDimension)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetChildWidthMeasureSpec (widthSpec, padding, childDimension);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='getChildWidthMeasureSpec' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("getChildWidthMeasureSpec", "(III)I", "GetGetChildWidthMeasureSpec_IIIHandler")]
		public virtual unsafe int GetChildWidthMeasureSpec (int widthSpec, int padding, int childDimension)
		{
			const string __id = "getChildWidthMeasureSpec.(III)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (widthSpec);
			__args [1] = new JniArgumentValue (padding);
			__args [2] = new JniArgumentValue (childDimension);
			try {
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for getDecorationLengthCrossAxis; the View crosses as an IntPtr.
		/// </summary>
		static Delegate cb_getDecorationLengthCrossAxis_Landroid_view_View_;
#pragma warning disable 0169
		static Delegate GetGetDecorationLengthCrossAxis_Landroid_view_View_Handler ()
		{
			if (cb_getDecorationLengthCrossAxis_Landroid_view_View_ == null)
				cb_getDecorationLengthCrossAxis_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_GetDecorationLengthCrossAxis_Landroid_view_View_);
			return cb_getDecorationLengthCrossAxis_Landroid_view_View_;
		}

		/// <summary>
		/// The View reference is borrowed from the JNI caller, so DoNotTransfer is used; the length
		/// comes from the virtual method.
		/// </summary>
		static int n_GetDecorationLengthCrossAxis_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.GetDecorationLengthCrossAxis (view);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='getDecorationLengthCrossAxis' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("getDecorationLengthCrossAxis", "(Landroid/view/View;)I", "GetGetDecorationLengthCrossAxis_Landroid_view_View_Handler")]
		public virtual unsafe int GetDecorationLengthCrossAxis (global::Android.Views.View view)
		{
			const string __id = "getDecorationLengthCrossAxis.(Landroid/view/View;)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null view becomes Java null; the Java method decides how to handle it.
			__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			try {
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for getDecorationLengthMainAxis, which takes a View and two ints.
		/// </summary>
		static Delegate cb_getDecorationLengthMainAxis_Landroid_view_View_II;
#pragma warning disable 0169
		static Delegate GetGetDecorationLengthMainAxis_Landroid_view_View_IIHandler ()
		{
			if (cb_getDecorationLengthMainAxis_Landroid_view_View_II == null)
				cb_getDecorationLengthMainAxis_Landroid_view_View_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int, int>) n_GetDecorationLengthMainAxis_Landroid_view_View_II);
			return cb_getDecorationLengthMainAxis_Landroid_view_View_II;
		}

		/// <summary>
		/// Wraps the borrowed View and forwards both indexes to the virtual method in order.
		/// </summary>
		static int n_GetDecorationLengthMainAxis_Landroid_view_View_II (IntPtr jnienv, IntPtr native__this, IntPtr native_view, int index, int indexInFlexLine)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.GetDecorationLengthMainAxis (view, index, indexInFlexLine);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='getDecorationLengthMainAxis' and count(parameter)=3 and parameter[1][@type='android.view.View'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("getDecorationLengthMainAxis", "(Landroid/view/View;II)I", "GetGetDecorationLengthMainAxis_Landroid_view_View_IIHandler")]
		public virtual unsafe int GetDecorationLengthMainAxis (global::Android.Views.View view, int index, int indexInFlexLine)
		{
			const string __id = "getDecorationLengthMainAxis.(Landroid/view/View;II)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			// Three slots in signature order: the View handle, then index, then indexInFlexLine.
			__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			__args [1] = new JniArgumentValue (index);
			__args [2] = new JniArgumentValue (indexInFlexLine);
			try {
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for getFlexItemAt; the View result crosses JNI as an IntPtr.
		/// </summary>
		static Delegate cb_getFlexItemAt_I;
#pragma warning disable 0169
		static Delegate GetGetFlexItemAt_IHandler ()
		{
			if (cb_getFlexItemAt_I == null)
				cb_getFlexItemAt_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetFlexItemAt_I);
			return cb_getFlexItemAt_I;
		}

		/// <summary>
		/// Returns a new local reference to the View from the virtual method, or zero for null.
		/// </summary>
		static IntPtr n_GetFlexItemAt_I (IntPtr jnienv, IntPtr native__this, int index)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetFlexItemAt (index));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='getFlexItemAt' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getFlexItemAt", "(I)Landroid/view/View;", "GetGetFlexItemAt_IHandler")]
		public virtual unsafe global::Android.Views.View GetFlexItemAt (int index)
		{
			const string __id = "getFlexItemAt.(I)Landroid/view/View;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (index);
			try {
				// TransferLocalRef makes the View wrapper own the reference Java returns. A null
				// from Java, for example for an index with no item, comes back as null and is not
				// an exception from this code.
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for getReorderedFlexItemAt, which has the same shape as getFlexItemAt.
		/// </summary>
		static Delegate cb_getReorderedFlexItemAt_I;
#pragma warning disable 0169
		static Delegate GetGetReorderedFlexItemAt_IHandler ()
		{
			if (cb_getReorderedFlexItemAt_I == null)
				cb_getReorderedFlexItemAt_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetReorderedFlexItemAt_I);
			return cb_getReorderedFlexItemAt_I;
		}

		/// <summary>
		/// Forwards the index and returns a new local reference to the resulting View.
		/// </summary>
		static IntPtr n_GetReorderedFlexItemAt_I (IntPtr jnienv, IntPtr native__this, int index)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetReorderedFlexItemAt (index));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='getReorderedFlexItemAt' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getReorderedFlexItemAt", "(I)Landroid/view/View;", "GetGetReorderedFlexItemAt_IHandler")]
		public virtual unsafe global::Android.Views.View GetReorderedFlexItemAt (int index)
		{
			const string __id = "getReorderedFlexItemAt.(I)Landroid/view/View;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (index);
			try {
				// The Java key differs from GetFlexItemAt's only in the method name; the index is
				// passed unchanged.
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for onNewFlexItemAdded, whose delegate carries two references, two ints
		/// and another reference.
		/// </summary>
		static Delegate cb_onNewFlexItemAdded_Landroid_view_View_IILcom_google_android_flexbox_FlexLine_;
#pragma warning disable 0169
		static Delegate GetOnNewFlexItemAdded_Landroid_view_View_IILcom_google_android_flexbox_FlexLine_Handler ()
		{
			if (cb_onNewFlexItemAdded_Landroid_view_View_IILcom_google_android_flexbox_FlexLine_ == null)
				cb_onNewFlexItemAdded_Landroid_view_View_IILcom_google_android_flexbox_FlexLine_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, IntPtr>) n_OnNewFlexItemAdded_Landroid_view_View_IILcom_google_android_flexbox_FlexLine_);
			return cb_onNewFlexItemAdded_Landroid_view_View_IILcom_google_android_flexbox_FlexLine_;
		}

		/// <summary>
		/// Java calls this as it adds an item to a line. Both references are borrowed
		/// (DoNotTransfer), and the call goes to the virtual method so a subclass can react.
		/// </summary>
		static void n_OnNewFlexItemAdded_Landroid_view_View_IILcom_google_android_flexbox_FlexLine_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view, int index, int indexInFlexLine, IntPtr native_flexLine)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
			// The FlexLine wrapper is found or created for the borrowed line reference; zero gives
			// null.
			global::Com.Google.Android.Flexbox.FlexLine flexLine = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexLine> (native_flexLine, JniHandleOwnership.DoNotTransfer);
			__this.OnNewFlexItemAdded (view, index, indexInFlexLine, flexLine);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='onNewFlexItemAdded' and count(parameter)=4 and parameter[1][@type='android.view.View'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='com.google.android.flexbox.FlexLine']]"
		[Register ("onNewFlexItemAdded", "(Landroid/view/View;IILcom/google/android/flexbox/FlexLine;)V", "GetOnNewFlexItemAdded_Landroid_view_View_IILcom_google_android_flexbox_FlexLine_Handler")]
		public virtual unsafe void OnNewFlexItemAdded (global::Android.Views.View view, int index, int indexInFlexLine, global::Com.Google.Android.Flexbox.FlexLine flexLine)
		{
			const string __id = "onNewFlexItemAdded.(Landroid/view/View;IILcom/google/android/flexbox/FlexLine;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			// Four slots in signature order; null view or flexLine becomes Java null.
			__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			__args [1] = new JniArgumentValue (index);
			__args [2] = new JniArgumentValue (indexInFlexLine);
			__args [3] = new JniArgumentValue ((flexLine == null) ? IntPtr.Zero : ((global::Java.Lang.Object) flexLine).Handle);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for onNewFlexLineAdded, which takes one FlexLine reference.
		/// </summary>
		static Delegate cb_onNewFlexLineAdded_Lcom_google_android_flexbox_FlexLine_;
#pragma warning disable 0169
		static Delegate GetOnNewFlexLineAdded_Lcom_google_android_flexbox_FlexLine_Handler ()
		{
			if (cb_onNewFlexLineAdded_Lcom_google_android_flexbox_FlexLine_ == null)
				cb_onNewFlexLineAdded_Lcom_google_android_flexbox_FlexLine_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnNewFlexLineAdded_Lcom_google_android_flexbox_FlexLine_);
			return cb_onNewFlexLineAdded_Lcom_google_android_flexbox_FlexLine_;
		}

		/// <summary>
		/// Java entry point for a new line. The line reference is borrowed, and the virtual method
		/// lets an override respond.
		/// </summary>
		static void n_OnNewFlexLineAdded_Lcom_google_android_flexbox_FlexLine_ (IntPtr jnienv, IntPtr native__this, IntPtr native_flexLine)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Android.Flexbox.FlexLine flexLine = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexLine> (native_flexLine, JniHandleOwnership.DoNotTransfer);
			__this.OnNewFlexLineAdded (flexLine);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='onNewFlexLineAdded' and count(parameter)=1 and parameter[1][@type='com.google.android.flexbox.FlexLine']]"
		[Register ("onNewFlexLineAdded", "(Lcom/google/android/flexbox/FlexLine;)V", "GetOnNewFlexLineAdded_Lcom_google_android_flexbox_FlexLine_Handler")]
		public virtual unsafe void OnNewFlexLineAdded (global::Com.Google.Android.Flexbox.FlexLine flexLine)
		{
			const string __id = "onNewFlexLineAdded.(Lcom/google/android/flexbox/FlexLine;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null line is passed as Java null without a check.
			__args [0] = new JniArgumentValue ((flexLine == null) ? IntPtr.Zero : ((global::Java.Lang.Object) flexLine).Handle);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for updateViewCache, with an int position and a View reference.
		/// </summary>
		static Delegate cb_updateViewCache_ILandroid_view_View_;
#pragma warning disable 0169
		static Delegate GetUpdateViewCache_ILandroid_view_View_Handler ()
		{
			if (cb_updateViewCache_ILandroid_view_View_ == null)
				cb_updateViewCache_ILandroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_UpdateViewCache_ILandroid_view_View_);
			return cb_updateViewCache_ILandroid_view_View_;
		}

		/// <summary>
		/// Wraps the borrowed View and passes the position with it to the virtual method.
		/// </summary>
		static void n_UpdateViewCache_ILandroid_view_View_ (IntPtr jnienv, IntPtr native__this, int position, IntPtr native_view)
		{
			global::Com.Google.Android.Flexbox.FlexboxLayoutManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayoutManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
			__this.UpdateViewCache (position, view);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayoutManager']/method[@name='updateViewCache' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.view.View']]"
		[Register ("updateViewCache", "(ILandroid/view/View;)V", "GetUpdateViewCache_ILandroid_view_View_Handler")]
		public virtual unsafe void UpdateViewCache (int position, global::Android.Views.View view)
		{
			const string __id = "updateViewCache.(ILandroid/view/View;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// The position goes first and the view handle second, the order fixed by the
			// (ILandroid/view/View;)V signature.
			__args [0] = new JniArgumentValue (position);
			__args [1] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
	}
}
