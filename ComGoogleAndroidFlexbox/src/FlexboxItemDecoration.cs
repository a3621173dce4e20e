/*
 * Binds a RecyclerView item decoration whose drawable and orientation are set by calling into its
 * Java peer. The constructor creates the Java object from a Context; SetDrawable and
 * SetOrientation put their argument into one stack-allocated JNI slot and invoke the Java method.
 * Matching n_ callbacks, reached through cached handler delegates, let Java calls land on managed
 * overrides of those two methods.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Android.Flexbox {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxItemDecoration']"
	[global::Android.Runtime.Register ("com/google/android/flexbox/FlexboxItemDecoration", DoNotGenerateAcw=true)]
	public class FlexboxItemDecoration : global::Android.Support.V7.Widget.RecyclerView.ItemDecoration {

		// The following are fields from: com.google.android.flexbox.FlexboxItemDecoration

		[global::Android.Runtime.Register ("BOTH")]
		public const int Both = (int) 3;

		[global::Android.Runtime.Register ("HORIZONTAL")]
		public const int Horizontal = (int) 1;

		/// <summary>
		/// Vertical is 2 and Horizontal is 1, so Both (3) equals Horizontal | Vertical.
		/// </summary>
		[global::Android.Runtime.Register ("VERTICAL")]
		public const int Vertical = (int) 2;

		/// <summary>
		/// Holds the JNI lookups for this class; the constructor and both setters resolve their
		/// Java methods through it by id.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/flexbox/FlexboxItemDecoration", typeof (FlexboxItemDecoration));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java decoration without creating a new one.
		/// </summary>
		protected FlexboxItemDecoration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxItemDecoration']/constructor[@name='FlexboxItemDecoration' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe FlexboxItemDecoration (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An attached peer means the object is already bound, so no second Java instance is
			// made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One JNI argument slot on the stack is enough for the single Context parameter; a
				// null context is passed to Java as a null reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// The signature string must match in both calls, and the local reference returned
				// here is handed to SetHandle, which takes ownership of it.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
			}
		}

		static Delegate cb_setDrawable_Landroid_graphics_drawable_Drawable_;
#pragma warning disable 0169
		static Delegate GetSetDrawable_Landroid_graphics_drawable_Drawable_Handler ()
		{
			if (cb_setDrawable_Landroid_graphics_drawable_Drawable_ == null)
				cb_setDrawable_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDrawable_Landroid_graphics_drawable_Drawable_);
			return cb_setDrawable_Landroid_graphics_drawable_Drawable_;
		}

		/// <summary>
		/// Both handles come from the Java caller and stay owned by it; a zero drawable handle
		/// resolves to null, which is passed on as is.
		/// </summary>
		static void n_SetDrawable_Landroid_graphics_drawable_Drawable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_drawable)
		{
			global::Com.Google.Android.Flexbox.FlexboxItemDecoration __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxItemDecoration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Drawables.Drawable drawable = global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (native_drawable, JniHandleOwnership.DoNotTransfer);
			__this.SetDrawable (drawable);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxItemDecoration']/method[@name='setDrawable' and count(parameter)=1 and parameter[1][@type='android.graphics.drawable.Drawable']]"
		[global::Android.Runtime.Register ("setDrawable", "(Landroid/graphics/drawable/Drawable;)V", "GetSetDrawable_Landroid_graphics_drawable_Drawable_Handler")]
		public virtual unsafe void SetDrawable (global::Android.Graphics.Drawables.Drawable drawable)
		{
			const string __id = "setDrawable.(Landroid/graphics/drawable/Drawable;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the drawable's JNI handle, or zero for null, so a null drawable reaches
				// Java as null.
				__args [0] = new JniArgumentValue (drawable == null ? IntPtr.Zero : ((global::Java.Lang.Object) drawable).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Like the drawable handler, this delegate is created once and then reused for every Java
		/// call to setOrientation.
		/// </summary>
		static Delegate cb_setOrientation_I;
#pragma warning disable 0169
		static Delegate GetSetOrientation_IHandler ()
		{
			if (cb_setOrientation_I == null)
				cb_setOrientation_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetOrientation_I);
			return cb_setOrientation_I;
		}

		/// <summary>
		/// The orientation int arrives from Java and is forwarded unchanged to the virtual
		/// SetOrientation.
		/// </summary>
		static void n_SetOrientation_I (IntPtr jnienv, IntPtr native__this, int orientation)
		{
			global::Com.Google.Android.Flexbox.FlexboxItemDecoration __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxItemDecoration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetOrientation (orientation);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxItemDecoration']/method[@name='setOrientation' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setOrientation", "(I)V", "GetSetOrientation_IHandler")]
		public virtual unsafe void SetOrientation (int orientation)
		{
			const string __id = "setOrientation.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// No range check is made here; any int, not only 1, 2 or 3, is passed straight to
				// the Java setter.
				__args [0] = new JniArgumentValue (orientation);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
	}
}
