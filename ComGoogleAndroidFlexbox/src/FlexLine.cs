/*
 * Wraps a Java flex line object so managed code can read its sizes, item counts and total grow and
 * shrink factors. Each property getter calls the matching Java getter through the shared _members
 * table, keyed by a name-and-signature id. For the opposite direction, each Get...Handler builds
 * and caches a delegate to an n_ method, which maps the raw JNI handle back to the managed wrapper
 * and reads the same virtual property, so a managed override supplies what Java gets. All
 * properties are read-only, and no line data is stored on the managed side.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Android.Flexbox {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexLine']"
	[global::Android.Runtime.Register ("com/google/android/flexbox/FlexLine", DoNotGenerateAcw=true)]
	public class FlexLine : global::Java.Lang.Object {

		/// <summary>
		/// Shared by every FlexLine wrapper; its JNI class name is the key used to find each Java
		/// method invoked below.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/flexbox/FlexLine", typeof (FlexLine));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the runtime the Java class and managed type this
		/// binding stands for, so it can tell a plain wrapper from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer states whether this
		/// wrapper takes ownership of the JNI reference.
		/// </summary>
		protected FlexLine (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Filled on first request and then reused, so one delegate serves every native callback
		/// for getCrossSize.
		/// </summary>
		static Delegate cb_getCrossSize;
#pragma warning disable 0169
		static Delegate GetGetCrossSizeHandler ()
		{
			if (cb_getCrossSize == null)
				cb_getCrossSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCrossSize);
			return cb_getCrossSize;
		}

		/// <summary>
		/// Called from Java with the raw JNI environment and object handles; those handles belong
		/// to the caller, hence DoNotTransfer when resolving the wrapper.
		/// </summary>
		static int n_GetCrossSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexLine __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexLine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CrossSize;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexLine']/method[@name='getCrossSize' and count(parameter)=0]"
		public virtual unsafe int CrossSize {
			// The third string names the handler method above; it is matched by name, which is why
			// nothing in C# calls that handler directly.
			[global::Android.Runtime.Register ("getCrossSize", "()I", "GetGetCrossSizeHandler")]
			get {
				const string __id = "getCrossSize.()I";
				// Runs the Java getter on this object's Java peer and returns its int unchanged.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate cb_getFirstIndex;
#pragma warning disable 0169
		static Delegate GetGetFirstIndexHandler ()
		{
			if (cb_getFirstIndex == null)
				cb_getFirstIndex = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetFirstIndex);
			return cb_getFirstIndex;
		}

		static int n_GetFirstIndex (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexLine __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexLine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads through the virtual property, so a managed override of FirstIndex supplies the
			// value Java receives.
			return __this.FirstIndex;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexLine']/method[@name='getFirstIndex' and count(parameter)=0]"
		public virtual unsafe int FirstIndex {
			[global::Android.Runtime.Register ("getFirstIndex", "()I", "GetGetFirstIndexHandler")]
			get {
				const string __id = "getFirstIndex.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate cb_getItemCount;
#pragma warning disable 0169
		static Delegate GetGetItemCountHandler ()
		{
			if (cb_getItemCount == null)
				cb_getItemCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetItemCount);
			return cb_getItemCount;
		}

		static int n_GetItemCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexLine __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexLine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ItemCount;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexLine']/method[@name='getItemCount' and count(parameter)=0]"
		public virtual unsafe int ItemCount {
			[global::Android.Runtime.Register ("getItemCount", "()I", "GetGetItemCountHandler")]
			get {
				const string __id = "getItemCount.()I";
				// Each read makes a fresh JNI call; the count is not cached, so repeated reads
				// return whatever the Java object reports at that moment.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate cb_getItemCountNotGone;
#pragma warning disable 0169
		static Delegate GetGetItemCountNotGoneHandler ()
		{
			if (cb_getItemCountNotGone == null)
				cb_getItemCountNotGone = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetItemCountNotGone);
			return cb_getItemCountNotGone;
		}

		static int n_GetItemCountNotGone (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexLine __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexLine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ItemCountNotGone;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexLine']/method[@name='getItemCountNotGone' and count(parameter)=0]"
		public virtual unsafe int ItemCountNotGone {
			[global::Android.Runtime.Register ("getItemCountNotGone", "()I", "GetGetItemCountNotGoneHandler")]
			get {
				const string __id = "getItemCountNotGone.()I";
				// ItemCountNotGone comes straight from the Java getter; no counting happens on the
				// managed side.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate cb_getMainSize;
#pragma warning disable 0169
		static Delegate GetGetMainSizeHandler ()
		{
			if (cb_getMainSize == null)
				cb_getMainSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMainSize);
			return cb_getMainSize;
		}

		static int n_GetMainSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexLine __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexLine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MainSize;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexLine']/method[@name='getMainSize' and count(parameter)=0]"
		public virtual unsafe int MainSize {
			[global::Android.Runtime.Register ("getMainSize", "()I", "GetGetMainSizeHandler")]
			get {
				const string __id = "getMainSize.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate cb_getTotalFlexGrow;
#pragma warning disable 0169
		static Delegate GetGetTotalFlexGrowHandler ()
		{
			if (cb_getTotalFlexGrow == null)
				cb_getTotalFlexGrow = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetTotalFlexGrow);
			return cb_getTotalFlexGrow;
		}

		static float n_GetTotalFlexGrow (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexLine __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexLine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TotalFlexGrow;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexLine']/method[@name='getTotalFlexGrow' and count(parameter)=0]"
		public virtual unsafe float TotalFlexGrow {
			// ()F marks a float result, so the call below uses the Single invoke method rather
			// than the Int32 one; signature and invoke method must agree.
			[global::Android.Runtime.Register ("getTotalFlexGrow", "()F", "GetGetTotalFlexGrowHandler")]
			get {
				const string __id = "getTotalFlexGrow.()F";
				return _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
			}
		}

		static Delegate cb_getTotalFlexShrink;
#pragma warning disable 0169
		static Delegate GetGetTotalFlexShrinkHandler ()
		{
			if (cb_getTotalFlexShrink == null)
				cb_getTotalFlexShrink = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetTotalFlexShrink);
			return cb_getTotalFlexShrink;
		}

		static float n_GetTotalFlexShrink (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexLine __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexLine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the float exactly as the managed property gives it, with no conversion on
			// the way back to Java.
			return __this.TotalFlexShrink;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexLine']/method[@name='getTotalFlexShrink' and count(parameter)=0]"
		public virtual unsafe float TotalFlexShrink {
			[global::Android.Runtime.Register ("getTotalFlexShrink", "()F", "GetGetTotalFlexShrinkHandler")]
			get {
				const string __id = "getTotalFlexShrink.()F";
				return _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
			}
		}
	}
}
