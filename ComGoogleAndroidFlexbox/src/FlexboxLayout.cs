/*
 * Exposes the Java FlexboxLayout ViewGroup to C# as a managed peer. Its constructors build the
 * Java view, and each property or method converts its arguments to JNI values and calls the
 * same-named Java method through the shared _members table. A Java getter and setter pair appears
 * as one C# property, which is read-only where Java has only a getter. Every virtual member also
 * has a cached static delegate and an n_ callback, named in its Register attribute, so a C#
 * subclass can override the member and have Java's own calls, such as onLayout during a layout
 * pass, run that override. Object results are wrapped as managed peers, and lists cross as Java
 * lists.
 */
using System;
using Android.Runtime;
using Java.Interop;
using System.Collections.Generic;

namespace Com.Google.Android.Flexbox
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout']"
    [global::Android.Runtime.Register("com/google/android/flexbox/FlexboxLayout", DoNotGenerateAcw = true)]
    public partial class FlexboxLayout : global::Android.Views.ViewGroup, global::Com.Google.Android.Flexbox.IFlexContainer
    {
        /// <summary>
        /// Holds NotSet, which is -1 and mirrors the Java class's static field. As a C# const, its
        /// value is compiled into callers.
        /// </summary>
        public static class InterfaceConsts {

            // Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout']/field[@name='NOT_SET']"
            [global::Android.Runtime.Register("NOT_SET")]
            public const int NotSet = (int)-1;
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout']/field[@name='SHOW_DIVIDER_BEGINNING']"
        [global::Android.Runtime.Register("SHOW_DIVIDER_BEGINNING")]
        public const int ShowDividerBeginning = (int)1;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout']/field[@name='SHOW_DIVIDER_END']"
        [global::Android.Runtime.Register("SHOW_DIVIDER_END")]
        public const int ShowDividerEnd = (int)4;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout']/field[@name='SHOW_DIVIDER_MIDDLE']"
        [global::Android.Runtime.Register("SHOW_DIVIDER_MIDDLE")]
        public const int ShowDividerMiddle = (int)2;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout']/field[@name='SHOW_DIVIDER_NONE']"
        [global::Android.Runtime.Register("SHOW_DIVIDER_NONE")]
        public const int ShowDividerNone = (int)0;

        /// <summary>
        /// This is the peer table for the Java FlexboxLayout class. Every member below gives it a
        /// "name.signature" key such as "getFlexWrap.()I", and the matching Java method ID is
        /// looked up once per key and then cached. A key that does not match the Java class exactly
        /// compiles but fails when that member is first used.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/flexbox/FlexboxLayout", typeof (FlexboxLayout));

        /// <summary>
        /// Declared with new so this level reports the FlexboxLayout class handle, not ViewGroup's,
        /// to ThresholdClass.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Makes the Java.Interop calls below resolve their members on FlexboxLayout rather than on
        /// ViewGroup.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Paired with ThresholdType, this identifies which Java class and managed type this
        /// wrapper stands for.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Checked against the instance's runtime type on each call. For a plain FlexboxLayout, the
        /// Invoke*Virtual* calls dispatch virtually. For a C# subclass, they call Java's
        /// FlexboxLayout implementation non-virtually, so an override that calls base reaches Java
        /// rather than re-entering itself.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (FlexboxLayout); }
        }

        /// <summary>
        /// Wraps a Java FlexboxLayout that already exists, for example one returned by a JNI call.
        /// transfer tells the base whether it takes over javaReference. No Java constructor runs.
        /// </summary>
        protected FlexboxLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout']/constructor[@name='FlexboxLayout' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe FlexboxLayout (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// This is the JNI constructor signature: one Context argument and a void result.
			const string __id = "(Landroid/content/Context;)V";

			// A nonzero Handle means Java already created this object and is attaching the managed
			// peer. Creating a second Java view here would orphan one of them, so the constructor
			// returns.
			if (Handle != IntPtr.Zero)
				return;

			var __args = stackalloc JniArgumentValue [1];
			// A null context is sent as IntPtr.Zero, a Java null. Whether Java accepts it is up to
			// the Java constructor.
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// Passing the runtime type matters: for a C# subclass, StartCreateInstance allocates
			// an instance of the subclass's Java counterpart, and otherwise a plain FlexboxLayout.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			// SetHandle takes ownership of the new local reference and registers this object as
			// the peer. It must run before FinishCreateInstance, because Java view constructors
			// can call overridable methods that land back in this instance.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// For a C# subclass this runs the Java constructor on the already allocated object.
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout']/constructor[@name='FlexboxLayout' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe FlexboxLayout (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Two-argument variant. The context and attribute set are passed, in that order, as
			// handles or nulls.
			const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";

			// Same activation check as the one-argument constructor.
			if (Handle != IntPtr.Zero)
				return;

			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
			// Creates the Java view, or the subclass's Java counterpart, with both arguments.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout']/constructor[@name='FlexboxLayout' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe FlexboxLayout (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs, int defStyleAttr) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Three-argument variant. defStyleAttr is passed as a plain int after the context and
			// attribute set, with no check here.
			const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;I)V";

			// Returns early when the Java side is only activating this peer.
			if (Handle != IntPtr.Zero)
				return;

			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
			// The third slot carries the style attribute ID unchanged.
			__args [2] = new JniArgumentValue (defStyleAttr);
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

        /// <summary>
        /// Holds the delegate for the getAlignContent callback. It is null until the runtime asks
        /// GetGetAlignContentHandler for it, then kept for the process.
        /// </summary>
        static Delegate cb_getAlignContent;
#pragma warning disable 0169
        /// <summary>
        /// Located by name from the getter's Register attribute, so this method must keep exactly
        /// that name.
        /// </summary>
        static Delegate GetGetAlignContentHandler ()
        {
            // CreateDelegate wraps n_GetAlignContent so that a .NET exception inside it is routed
            // to the runtime's exception handling instead of crossing Java frames unhandled.
            if (cb_getAlignContent == null)
                cb_getAlignContent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetAlignContent);
            return cb_getAlignContent;
        }

        /// <summary>
        /// Called from Java when getAlignContent runs on a C# subclass instance. It returns the
        /// peer's AlignContent, which may come from an override.
        /// </summary>
        static int n_GetAlignContent (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because native__this still belongs to the JNI caller, so the
            // peer lookup must not free it.
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.AlignContent;
        }
#pragma warning restore 0169

        /// <summary>
        /// Holds the delegate for the setAlignContent callback, signature (I)V.
        /// </summary>
        static Delegate cb_setAlignContent_I;
#pragma warning disable 0169
        static Delegate GetSetAlignContent_IHandler ()
        {
            if (cb_setAlignContent_I == null)
                cb_setAlignContent_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetAlignContent_I);
            return cb_setAlignContent_I;
        }

        /// <summary>
        /// Receives the new value from Java and assigns it through the virtual property, so a C#
        /// override of the setter runs first.
        /// </summary>
        static void n_SetAlignContent_I (IntPtr jnienv, IntPtr native__this, int alignContent)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AlignContent = alignContent;
        }
#pragma warning restore 0169

		/// <summary>
		/// Maps Java's getAlignContent and setAlignContent onto one int property. Valid values are
		/// not checked here.
		/// </summary>
		public virtual unsafe int AlignContent {
			[Register ("getAlignContent", "()I", "GetGetAlignContentHandler")]
			get {
				const string __id = "getAlignContent.()I";
				// null stands for an empty argument list.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			[Register ("setAlignContent", "(I)V", "GetSetAlignContent_IHandler")]
			set {
				const string __id = "setAlignContent.(I)V";
				var __args = stackalloc JniArgumentValue [1];
				// Sends the value as a JNI int.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

        /// <summary>
        /// Holds the delegate for the getAlignItems callback.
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
        /// Answers Java's getAlignItems on a C# subclass with the peer's AlignItems.
        /// </summary>
        static int n_GetAlignItems (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.AlignItems;
        }
#pragma warning restore 0169

        /// <summary>
        /// Holds the delegate for the setAlignItems callback.
        /// </summary>
        static Delegate cb_setAlignItems_I;
#pragma warning disable 0169
        static Delegate GetSetAlignItems_IHandler ()
        {
            if (cb_setAlignItems_I == null)
                cb_setAlignItems_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetAlignItems_I);
            return cb_setAlignItems_I;
        }

        /// <summary>
        /// Forwards Java's argument to the managed AlignItems setter.
        /// </summary>
        static void n_SetAlignItems_I (IntPtr jnienv, IntPtr native__this, int alignItems)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AlignItems = alignItems;
        }
#pragma warning restore 0169

		/// <summary>
		/// Maps Java's getAlignItems and setAlignItems onto one int property.
		/// </summary>
		public virtual unsafe int AlignItems {
			[Register ("getAlignItems", "()I", "GetGetAlignItemsHandler")]
			get {
				const string __id = "getAlignItems.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			[Register ("setAlignItems", "(I)V", "GetSetAlignItems_IHandler")]
			set {
				const string __id = "setAlignItems.(I)V";
				var __args = stackalloc JniArgumentValue [1];
				// The new value is sent as a JNI int without validation.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

        /// <summary>
        /// Holds the delegate for getDividerDrawableHorizontal. Its Func returns IntPtr because
        /// objects cross JNI as references.
        /// </summary>
        static Delegate cb_getDividerDrawableHorizontal;
#pragma warning disable 0169
        static Delegate GetGetDividerDrawableHorizontalHandler ()
        {
            if (cb_getDividerDrawableHorizontal == null)
                cb_getDividerDrawableHorizontal = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDividerDrawableHorizontal);
            return cb_getDividerDrawableHorizontal;
        }

        /// <summary>
        /// Returns a reference rather than an object: ToLocalJniHandle makes a new local reference
        /// to the peer's drawable, which Java receives as the method result.
        /// </summary>
        static IntPtr n_GetDividerDrawableHorizontal (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.DividerDrawableHorizontal);
        }
#pragma warning restore 0169

        /// <summary>
        /// Holds the delegate for the horizontal divider setter. Its long name encodes the Drawable
        /// parameter type.
        /// </summary>
        static Delegate cb_setDividerDrawableHorizontal_Landroid_graphics_drawable_Drawable_;
#pragma warning disable 0169
        static Delegate GetSetDividerDrawableHorizontal_Landroid_graphics_drawable_Drawable_Handler ()
        {
            if (cb_setDividerDrawableHorizontal_Landroid_graphics_drawable_Drawable_ == null)
                cb_setDividerDrawableHorizontal_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDividerDrawableHorizontal_Landroid_graphics_drawable_Drawable_);
            return cb_setDividerDrawableHorizontal_Landroid_graphics_drawable_Drawable_;
        }

        /// <summary>
        /// native_divider is wrapped with DoNotTransfer because the reference belongs to the
        /// caller. If that drawable already has a managed peer, that peer is reused.
        /// </summary>
        static void n_SetDividerDrawableHorizontal_Landroid_graphics_drawable_Drawable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_divider)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Graphics.Drawables.Drawable divider = global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (native_divider, JniHandleOwnership.DoNotTransfer);
            __this.DividerDrawableHorizontal = divider;
        }
#pragma warning restore 0169

		/// <summary>
		/// Maps Java's horizontal divider getter and setter onto one Drawable property.
		/// </summary>
		public virtual unsafe global::Android.Graphics.Drawables.Drawable DividerDrawableHorizontal {
			[Register ("getDividerDrawableHorizontal", "()Landroid/graphics/drawable/Drawable;", "GetGetDividerDrawableHorizontalHandler")]
			get {
				const string __id = "getDividerDrawableHorizontal.()Landroid/graphics/drawable/Drawable;";
				// InvokeVirtualObjectMethod returns a local reference. GetObject with
				// TransferLocalRef takes it over, reuses an existing peer if there is one, and
				// yields null when Java returned null.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setDividerDrawableHorizontal", "(Landroid/graphics/drawable/Drawable;)V", "GetSetDividerDrawableHorizontal_Landroid_graphics_drawable_Drawable_Handler")]
			set {
				const string __id = "setDividerDrawableHorizontal.(Landroid/graphics/drawable/Drawable;)V";
				var __args = stackalloc JniArgumentValue [1];
				// A null value is sent as IntPtr.Zero, a Java null.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

        /// <summary>
        /// Holds the delegate for getDividerDrawableVertical, the counterpart of the horizontal
        /// getter.
        /// </summary>
        static Delegate cb_getDividerDrawableVertical;
#pragma warning disable 0169
        static Delegate GetGetDividerDrawableVerticalHandler ()
        {
            if (cb_getDividerDrawableVertical == null)
                cb_getDividerDrawableVertical = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDividerDrawableVertical);
            return cb_getDividerDrawableVertical;
        }

        /// <summary>
        /// Returns a new local reference to the peer's vertical divider for the Java caller.
        /// </summary>
        static IntPtr n_GetDividerDrawableVertical (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.DividerDrawableVertical);
        }
#pragma warning restore 0169

        /// <summary>
        /// Holds the delegate for the vertical divider setter.
        /// </summary>
        static Delegate cb_setDividerDrawableVertical_Landroid_graphics_drawable_Drawable_;
#pragma warning disable 0169
        static Delegate GetSetDividerDrawableVertical_Landroid_graphics_drawable_Drawable_Handler ()
        {
            if (cb_setDividerDrawableVertical_Landroid_graphics_drawable_Drawable_ == null)
                cb_setDividerDrawableVertical_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDividerDrawableVertical_Landroid_graphics_drawable_Drawable_);
            return cb_setDividerDrawableVertical_Landroid_graphics_drawable_Drawable_;
        }

        /// <summary>
        /// Wraps the incoming drawable without taking its reference and assigns it through the
        /// virtual property.
        /// </summary>
        static void n_SetDividerDrawableVertical_Landroid_graphics_drawable_Drawable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_divider)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Graphics.Drawables.Drawable divider = global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (native_divider, JniHandleOwnership.DoNotTransfer);
            __this.DividerDrawableVertical = divider;
        }
#pragma warning restore 0169

		/// <summary>
		/// Maps Java's vertical divider getter and setter onto one Drawable property.
		/// </summary>
		public virtual unsafe global::Android.Graphics.Drawables.Drawable DividerDrawableVertical {
			[Register ("getDividerDrawableVertical", "()Landroid/graphics/drawable/Drawable;", "GetGetDividerDrawableVerticalHandler")]
			get {
				const string __id = "getDividerDrawableVertical.()Landroid/graphics/drawable/Drawable;";
				// Takes over the returned local reference in the same way as the horizontal
				// getter.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setDividerDrawableVertical", "(Landroid/graphics/drawable/Drawable;)V", "GetSetDividerDrawableVertical_Landroid_graphics_drawable_Drawable_Handler")]
			set {
				const string __id = "setDividerDrawableVertical.(Landroid/graphics/drawable/Drawable;)V";
				var __args = stackalloc JniArgumentValue [1];
				// A null drawable is sent as a Java null.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

        /// <summary>
        /// Holds the delegate for the getFlexDirection callback.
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
        /// Returns the peer's FlexDirection to the Java caller.
        /// </summary>
        static int n_GetFlexDirection (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.FlexDirection;
        }
#pragma warning restore 0169

        /// <summary>
        /// Holds the delegate for the setFlexDirection callback.
        /// </summary>
        static Delegate cb_setFlexDirection_I;
#pragma warning disable 0169
        static Delegate GetSetFlexDirection_IHandler ()
        {
            if (cb_setFlexDirection_I == null)
                cb_setFlexDirection_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetFlexDirection_I);
            return cb_setFlexDirection_I;
        }

        /// <summary>
        /// Passes Java's flexDirection argument on to the managed setter.
        /// </summary>
        static void n_SetFlexDirection_I (IntPtr jnienv, IntPtr native__this, int flexDirection)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.FlexDirection = flexDirection;
        }
#pragma warning restore 0169

		/// <summary>
		/// Maps Java's getFlexDirection and setFlexDirection onto one int property.
		/// </summary>
		public virtual unsafe int FlexDirection {
			[Register ("getFlexDirection", "()I", "GetGetFlexDirectionHandler")]
			get {
				const string __id = "getFlexDirection.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			[Register ("setFlexDirection", "(I)V", "GetSetFlexDirection_IHandler")]
			set {
				const string __id = "setFlexDirection.(I)V";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// The direction is sent as a plain int.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

        /// <summary>
        /// Holds the delegate for getFlexItemCount. This is the only bridge for it, since the count
        /// has no setter.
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
        /// Returns the peer's FlexItemCount, which may come from an override.
        /// </summary>
        static int n_GetFlexItemCount (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.FlexItemCount;
        }
#pragma warning restore 0169

		/// <summary>
		/// Read-only, because Java exposes only getFlexItemCount.
		/// </summary>
		public virtual unsafe int FlexItemCount {
			[Register ("getFlexItemCount", "()I", "GetGetFlexItemCountHandler")]
			get {
				const string __id = "getFlexItemCount.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

        /// <summary>
        /// Holds the delegate for getFlexLines, which returns a Java list reference.
        /// </summary>
        static Delegate cb_getFlexLines;
#pragma warning disable 0169
        static Delegate GetGetFlexLinesHandler ()
        {
            if (cb_getFlexLines == null)
                cb_getFlexLines = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFlexLines);
            return cb_getFlexLines;
        }

        static IntPtr n_GetFlexLines (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // JavaList<FlexLine>.ToLocalJniHandle turns the peer's IList into a local JNI
            // reference to a Java list for the caller.
            return global::Android.Runtime.JavaList<global::Com.Google.Android.Flexbox.FlexLine>.ToLocalJniHandle (__this.FlexLines);
        }
#pragma warning restore 0169

        /// <summary>
        /// Holds the delegate for setFlexLines, whose JNI parameter is a java.util.List.
        /// </summary>
        static Delegate cb_setFlexLines_Ljava_util_List_;
#pragma warning disable 0169
        static Delegate GetSetFlexLines_Ljava_util_List_Handler ()
        {
            if (cb_setFlexLines_Ljava_util_List_ == null)
                cb_setFlexLines_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetFlexLines_Ljava_util_List_);
            return cb_setFlexLines_Ljava_util_List_;
        }

        static void n_SetFlexLines_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_flexLines)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // FromJniHandle with DoNotTransfer wraps Java's list argument as an IList<FlexLine>
            // without taking over its reference.
            global::System.Collections.Generic.IList<global::Com.Google.Android.Flexbox.FlexLine> flexLines = global::Android.Runtime.JavaList<global::Com.Google.Android.Flexbox.FlexLine>.FromJniHandle (native_flexLines, JniHandleOwnership.DoNotTransfer);
            __this.FlexLines = flexLines;
        }
#pragma warning restore 0169

		/// <summary>
		/// Exposes Java's list of flex lines as an IList&lt;FlexLine&gt;, together with a setter
		/// that hands a list back to Java.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Google.Android.Flexbox.FlexLine> FlexLines {
			[Register ("getFlexLines", "()Ljava/util/List;", "GetGetFlexLinesHandler")]
			get {
				const string __id = "getFlexLines.()Ljava/util/List;";
				// FromJniHandle wraps the returned java.util.List, and TransferLocalRef gives that
				// wrapper ownership of the call's local reference.
				return global::Android.Runtime.JavaList<global::Com.Google.Android.Flexbox.FlexLine>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setFlexLines", "(Ljava/util/List;)V", "GetSetFlexLines_Ljava_util_List_Handler")]
			set {
				const string __id = "setFlexLines.(Ljava/util/List;)V";
				// Converts value into a local JNI reference to a Java list before the call,
				// because Java cannot take a managed IList directly.
				IntPtr native_value = global::Android.Runtime.JavaList<global::Com.Google.Android.Flexbox.FlexLine>.ToLocalJniHandle (value);
				// The try block ensures the converted reference is released even when the Java
				// call throws.
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Local references are per thread and limited in number, so this release keeps
					// repeated assignments from filling the table.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

        /// <summary>
        /// Holds the delegate for getFlexLinesInternal, a read-only list getter.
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
        /// Converts the peer's list into a local Java list reference for the caller.
        /// </summary>
        static IntPtr n_GetFlexLinesInternal (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JavaList<global::Com.Google.Android.Flexbox.FlexLine>.ToLocalJniHandle (__this.FlexLinesInternal);
        }
#pragma warning restore 0169

		/// <summary>
		/// Read-only wrapper over Java's getFlexLinesInternal, returned as an
		/// IList&lt;FlexLine&gt;.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Google.Android.Flexbox.FlexLine> FlexLinesInternal {
			[Register ("getFlexLinesInternal", "()Ljava/util/List;", "GetGetFlexLinesInternalHandler")]
			get {
				const string __id = "getFlexLinesInternal.()Ljava/util/List;";
				// Wraps the returned Java list and takes over its local reference.
				return global::Android.Runtime.JavaList<global::Com.Google.Android.Flexbox.FlexLine>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

        /// <summary>
        /// Holds the delegate for the getFlexWrap callback.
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
        /// Returns the peer's FlexWrap value to Java.
        /// </summary>
        static int n_GetFlexWrap (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.FlexWrap;
        }
#pragma warning restore 0169

        /// <summary>
        /// Holds the delegate for the setFlexWrap callback.
        /// </summary>
        static Delegate cb_setFlexWrap_I;
#pragma warning disable 0169
        static Delegate GetSetFlexWrap_IHandler ()
        {
            if (cb_setFlexWrap_I == null)
                cb_setFlexWrap_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetFlexWrap_I);
            return cb_setFlexWrap_I;
        }

        /// <summary>
        /// Passes Java's flexWrap argument on to the managed setter.
        /// </summary>
        static void n_SetFlexWrap_I (IntPtr jnienv, IntPtr native__this, int flexWrap)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.FlexWrap = flexWrap;
        }
#pragma warning restore 0169

		/// <summary>
		/// Maps Java's getFlexWrap and setFlexWrap onto one int property.
		/// </summary>
		public virtual unsafe int FlexWrap {
			[Register ("getFlexWrap", "()I", "GetGetFlexWrapHandler")]
			get {
				const string __id = "getFlexWrap.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			[Register ("setFlexWrap", "(I)V", "GetSetFlexWrap_IHandler")]
			set {
				const string __id = "setFlexWrap.(I)V";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Calls setFlexWrap with the new value.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

        /// <summary>
        /// Holds the delegate for isMainAxisDirectionHorizontal, a boolean getter with no setter.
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
        /// The C# bool result is marshalled back to Java as a JNI boolean.
        /// </summary>
        static bool n_IsMainAxisDirectionHorizontal (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsMainAxisDirectionHorizontal;
        }
#pragma warning restore 0169

		/// <summary>
		/// Read-only and computed in Java. No value is stored on the managed side.
		/// </summary>
		public virtual unsafe bool IsMainAxisDirectionHorizontal {
			[Register ("isMainAxisDirectionHorizontal", "()Z", "GetIsMainAxisDirectionHorizontalHandler")]
			get {
				const string __id = "isMainAxisDirectionHorizontal.()Z";
				// The boolean variant of the invoke call matches the ()Z signature.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

        /// <summary>
        /// Holds the delegate for the getJustifyContent callback.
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
        /// Returns the peer's JustifyContent to Java.
        /// </summary>
        static int n_GetJustifyContent (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.JustifyContent;
        }
#pragma warning restore 0169

        /// <summary>
        /// Holds the delegate for the setJustifyContent callback.
        /// </summary>
        static Delegate cb_setJustifyContent_I;
#pragma warning disable 0169
        static Delegate GetSetJustifyContent_IHandler ()
        {
            if (cb_setJustifyContent_I == null)
                cb_setJustifyContent_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetJustifyContent_I);
            return cb_setJustifyContent_I;
        }

        /// <summary>
        /// Passes Java's justifyContent argument on to the managed setter.
        /// </summary>
        static void n_SetJustifyContent_I (IntPtr jnienv, IntPtr native__this, int justifyContent)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.JustifyContent = justifyContent;
        }
#pragma warning restore 0169

		/// <summary>
		/// Maps Java's getJustifyContent and setJustifyContent onto one int property.
		/// </summary>
		public virtual unsafe int JustifyContent {
			[Register ("getJustifyContent", "()I", "GetGetJustifyContentHandler")]
			get {
				const string __id = "getJustifyContent.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			[Register ("setJustifyContent", "(I)V", "GetSetJustifyContent_IHandler")]
			set {
				const string __id = "setJustifyContent.(I)V";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Calls setJustifyContent with the new value.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

        /// <summary>
        /// Holds the delegate for getLargestMainSize.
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
        /// Returns the peer's LargestMainSize as a JNI int.
        /// </summary>
        static int n_GetLargestMainSize (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.LargestMainSize;
        }
#pragma warning restore 0169

		/// <summary>
		/// Read-only, because Java offers only getLargestMainSize.
		/// </summary>
		public virtual unsafe int LargestMainSize {
			[Register ("getLargestMainSize", "()I", "GetGetLargestMainSizeHandler")]
			get {
				const string __id = "getLargestMainSize.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

        /// <summary>
        /// Holds the delegate for the getMaxLine callback.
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
        /// Returns the peer's MaxLine to Java.
        /// </summary>
        static int n_GetMaxLine (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.MaxLine;
        }
#pragma warning restore 0169

        /// <summary>
        /// Holds the delegate for the setMaxLine callback.
        /// </summary>
        static Delegate cb_setMaxLine_I;
#pragma warning disable 0169
        static Delegate GetSetMaxLine_IHandler ()
        {
            if (cb_setMaxLine_I == null)
                cb_setMaxLine_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMaxLine_I);
            return cb_setMaxLine_I;
        }

        /// <summary>
        /// Passes maxLine on as received. InterfaceConsts.NotSet is -1, and nothing here treats it
        /// specially.
        /// </summary>
        static void n_SetMaxLine_I (IntPtr jnienv, IntPtr native__this, int maxLine)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.MaxLine = maxLine;
        }
#pragma warning restore 0169

		/// <summary>
		/// Maps Java's getMaxLine and setMaxLine onto one int property.
		/// </summary>
		public virtual unsafe int MaxLine {
			[Register ("getMaxLine", "()I", "GetGetMaxLineHandler")]
			get {
				const string __id = "getMaxLine.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			[Register ("setMaxLine", "(I)V", "GetSetMaxLine_IHandler")]
			set {
				const string __id = "setMaxLine.(I)V";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Calls setMaxLine with the new value.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

        /// <summary>
        /// Holds the delegate for getShowDividerHorizontal.
        /// </summary>
        static Delegate cb_getShowDividerHorizontal;
#pragma warning disable 0169
        static Delegate GetGetShowDividerHorizontalHandler ()
        {
            if (cb_getShowDividerHorizontal == null)
                cb_getShowDividerHorizontal = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetShowDividerHorizontal);
            return cb_getShowDividerHorizontal;
        }

        /// <summary>
        /// Returns the peer's ShowDividerHorizontal value.
        /// </summary>
        static int n_GetShowDividerHorizontal (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ShowDividerHorizontal;
        }
#pragma warning restore 0169

        /// <summary>
        /// Holds the delegate for setShowDividerHorizontal.
        /// </summary>
        static Delegate cb_setShowDividerHorizontal_I;
#pragma warning disable 0169
        static Delegate GetSetShowDividerHorizontal_IHandler ()
        {
            if (cb_setShowDividerHorizontal_I == null)
                cb_setShowDividerHorizontal_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetShowDividerHorizontal_I);
            return cb_setShowDividerHorizontal_I;
        }

        /// <summary>
        /// The Java argument is named dividerMode and assigned to ShowDividerHorizontal unchanged.
        /// </summary>
        static void n_SetShowDividerHorizontal_I (IntPtr jnienv, IntPtr native__this, int dividerMode)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ShowDividerHorizontal = dividerMode;
        }
#pragma warning restore 0169

		/// <summary>
		/// Maps Java's horizontal show-divider getter and setter onto one int property. Unlike
		/// SetShowDivider, this setter carries no flag annotation, so any int is accepted.
		/// </summary>
		public virtual unsafe int ShowDividerHorizontal {
			[Register ("getShowDividerHorizontal", "()I", "GetGetShowDividerHorizontalHandler")]
			get {
				const string __id = "getShowDividerHorizontal.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			[Register ("setShowDividerHorizontal", "(I)V", "GetSetShowDividerHorizontal_IHandler")]
			set {
				const string __id = "setShowDividerHorizontal.(I)V";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Sends the mode as a plain int.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

        /// <summary>
        /// Holds the delegate for getShowDividerVertical.
        /// </summary>
        static Delegate cb_getShowDividerVertical;
#pragma warning disable 0169
        static Delegate GetGetShowDividerVerticalHandler ()
        {
            if (cb_getShowDividerVertical == null)
                cb_getShowDividerVertical = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetShowDividerVertical);
            return cb_getShowDividerVertical;
        }

        /// <summary>
        /// Returns the peer's ShowDividerVertical value.
        /// </summary>
        static int n_GetShowDividerVertical (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ShowDividerVertical;
        }
#pragma warning restore 0169

        /// <summary>
        /// Holds the delegate for setShowDividerVertical.
        /// </summary>
        static Delegate cb_setShowDividerVertical_I;
#pragma warning disable 0169
        static Delegate GetSetShowDividerVertical_IHandler ()
        {
            if (cb_setShowDividerVertical_I == null)
                cb_setShowDividerVertical_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetShowDividerVertical_I);
            return cb_setShowDividerVertical_I;
        }

        /// <summary>
        /// Assigns Java's dividerMode to ShowDividerVertical unchanged.
        /// </summary>
        static void n_SetShowDividerVertical_I (IntPtr jnienv, IntPtr native__this, int dividerMode)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ShowDividerVertical = dividerMode;
        }
#pragma warning restore 0169

		/// <summary>
		/// Maps Java's vertical show-divider getter and setter onto one int property. There is no
		/// flag annotation here either.
		/// </summary>
		public virtual unsafe int ShowDividerVertical {
			[Register ("getShowDividerVertical", "()I", "GetGetShowDividerVerticalHandler")]
			get {
				const string __id = "getShowDividerVertical.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			[Register ("setShowDividerVertical", "(I)V", "GetSetShowDividerVertical_IHandler")]
			set {
				const string __id = "setShowDividerVertical.(I)V";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Sends the mode as a plain int.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

        /// <summary>
        /// Holds the delegate for getSumOfCrossSize.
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
        /// Returns the peer's SumOfCrossSize to Java.
        /// </summary>
        static int n_GetSumOfCrossSize (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.SumOfCrossSize;
        }
#pragma warning restore 0169

		/// <summary>
		/// Read-only wrapper over Java's getSumOfCrossSize.
		/// </summary>
		public virtual unsafe int SumOfCrossSize {
			[Register ("getSumOfCrossSize", "()I", "GetGetSumOfCrossSizeHandler")]
			get {
				const string __id = "getSumOfCrossSize.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

        /// <summary>
        /// Holds the delegate for getChildHeightMeasureSpec. Its Func takes three ints after the
        /// two JNI pointers and returns an int.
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
        /// Receives heightSpec, padding and childDimension in Java's order and hands them to the
        /// virtual method, so an override computes the result.
        /// </summary>
        static int n_GetChildHeightMeasureSpec_III (IntPtr jnienv, IntPtr native__this, int heightSpec, int padding, int childDimension)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.GetChildHeightMeasureSpec (heightSpec, padding, childDimension);
        }
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout']/method[@name='getChildHeightMeasureSpec' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("getChildHeightMeasureSpec", "(III)I", "GetGetChildHeightMeasureSpec_IIIHandler")]
		public virtual unsafe int GetChildHeightMeasureSpec (int heightSpec, int padding, int childDimension)
		{
			const string __id = "getChildHeightMeasureSpec.(III)I";
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (heightSpec);
			__args [1] = new JniArgumentValue (padding);
			__args [2] = new JniArgumentValue (childDimension);
			// The int that Java computes is returned unchanged.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

        /// <summary>
        /// Holds the delegate for getChildWidthMeasureSpec, the width counterpart of the height
        /// method.
        /// </summary>
        static Delegate cb_getChildWidthMeasureSpec_III;
#pragma warning disable 0169
        static Delegate GetGetChildWidthMeasureSpec_IIIHandler ()
        {
            if (cb_getChildWidthMeasureSpec_III == null)
                cb_getChildWidthMeasureSpec_III = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, int>) n_GetChildWidthMeasureSpec_III);
            return cb_getChildWidthMeasureSpec_III;
        }

        /// <summary>
        /// Passes widthSpec, padding and childDimension to the virtual method in Java's order.
        /// </summary>
        static int n_GetChildWidthMeasureSpec_III (IntPtr jnienv, IntPtr native__this, int widthSpec, int padding, int childDimension)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.GetChildWidthMeasureSpec (widthSpec, padding, childDimension);
        }
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout']/method[@name='getChildWidthMeasureSpec' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("getChildWidthMeasureSpec", "(III)I", "GetGetChildWidthMeasureSpec_IIIHandler")]
		public virtual unsafe int GetChildWidthMeasureSpec (int widthSpec, int padding, int childDimension)
		{
			const string __id = "getChildWidthMeasureSpec.(III)I";
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (widthSpec);
			__args [1] = new JniArgumentValue (padding);
			__args [2] = new JniArgumentValue (childDimension);
			// Returns Java's computed value.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

        /// <summary>
        /// Holds the delegate for getDecorationLengthCrossAxis, which takes a View reference and
        /// returns an int.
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
        /// Wraps the view without taking over its reference, then asks the virtual method for the
        /// length.
        /// </summary>
        static int n_GetDecorationLengthCrossAxis_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Views.View view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.GetDecorationLengthCrossAxis (view);
            return __ret;
        }
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout']/method[@name='getDecorationLengthCrossAxis' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("getDecorationLengthCrossAxis", "(Landroid/view/View;)I", "GetGetDecorationLengthCrossAxis_Landroid_view_View_Handler")]
		public virtual unsafe int GetDecorationLengthCrossAxis (global::Android.Views.View view)
		{
			// Key for the one-View, int-returning Java method.
			const string __id = "getDecorationLengthCrossAxis.(Landroid/view/View;)I";
			var __args = stackalloc JniArgumentValue [1];
			// A null view is sent as a Java null. What that yields is decided in Java.
			__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

        /// <summary>
        /// Holds the delegate for getDecorationLengthMainAxis, which takes a View and two ints.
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
        /// Receives the view, its index and its position inside the flex line, and forwards all
        /// three to the virtual method.
        /// </summary>
        static int n_GetDecorationLengthMainAxis_Landroid_view_View_II (IntPtr jnienv, IntPtr native__this, IntPtr native_view, int index, int indexInFlexLine)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Views.View view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.GetDecorationLengthMainAxis (view, index, indexInFlexLine);
            return __ret;
        }
#pragma warning restore 0169

		[Register ("getDecorationLengthMainAxis", "(Landroid/view/View;II)I", "GetGetDecorationLengthMainAxis_Landroid_view_View_IIHandler")]
		public virtual unsafe int GetDecorationLengthMainAxis (global::Android.Views.View view, int index, int indexInFlexLine)
		{
			// The signature orders the arguments as view, index, indexInFlexLine.
			const string __id = "getDecorationLengthMainAxis.(Landroid/view/View;II)I";
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			__args [1] = new JniArgumentValue (index);
			__args [2] = new JniArgumentValue (indexInFlexLine);
			// The int result comes back from Java unchanged.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

        /// <summary>
        /// Holds the delegate for getFlexItemAt, which returns a View reference.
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
        /// Returns a new local reference to the view that the peer's GetFlexItemAt produced.
        /// </summary>
        static IntPtr n_GetFlexItemAt_I (IntPtr jnienv, IntPtr native__this, int index)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.GetFlexItemAt (index));
        }
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout']/method[@name='getFlexItemAt' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getFlexItemAt", "(I)Landroid/view/View;", "GetGetFlexItemAt_IHandler")]
		public virtual unsafe global::Android.Views.View GetFlexItemAt (int index)
		{
			// Key for getFlexItemAt(int) returning a View.
			const string __id = "getFlexItemAt.(I)Landroid/view/View;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (index);
			// Wraps the returned view with TransferLocalRef. A null from Java becomes null, and an
			// already known view comes back as its existing peer. Out-of-range indexes are left to
			// Java.
			return global::Java.Lang.Object.GetObject<global::Android.Views.View> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

        /// <summary>
        /// Holds the delegate for getReorderedChildAt.
        /// </summary>
        static Delegate cb_getReorderedChildAt_I;
#pragma warning disable 0169
        static Delegate GetGetReorderedChildAt_IHandler ()
        {
            if (cb_getReorderedChildAt_I == null)
                cb_getReorderedChildAt_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetReorderedChildAt_I);
            return cb_getReorderedChildAt_I;
        }

        /// <summary>
        /// Returns a local reference to the peer's reordered child at index.
        /// </summary>
        static IntPtr n_GetReorderedChildAt_I (IntPtr jnienv, IntPtr native__this, int index)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.GetReorderedChildAt (index));
        }
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout']/method[@name='getReorderedChildAt' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getReorderedChildAt", "(I)Landroid/view/View;", "GetGetReorderedChildAt_IHandler")]
		public virtual unsafe global::Android.Views.View GetReorderedChildAt (int index)
		{
			// Key for getReorderedChildAt(int) returning a View.
			const string __id = "getReorderedChildAt.(I)Landroid/view/View;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (index);
			// Wraps Java's result, taking over its local reference.
			return global::Java.Lang.Object.GetObject<global::Android.Views.View> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

        /// <summary>
        /// Holds the delegate for getReorderedFlexItemAt.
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
        /// Returns a local reference to the peer's reordered flex item at index.
        /// </summary>
        static IntPtr n_GetReorderedFlexItemAt_I (IntPtr jnienv, IntPtr native__this, int index)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.GetReorderedFlexItemAt (index));
        }
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout']/method[@name='getReorderedFlexItemAt' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getReorderedFlexItemAt", "(I)Landroid/view/View;", "GetGetReorderedFlexItemAt_IHandler")]
		public virtual unsafe global::Android.Views.View GetReorderedFlexItemAt (int index)
		{
			// Key for getReorderedFlexItemAt(int) returning a View.
			const string __id = "getReorderedFlexItemAt.(I)Landroid/view/View;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (index);
			// Wraps Java's result and takes over its local reference.
			return global::Java.Lang.Object.GetObject<global::Android.Views.View> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

        /// <summary>
        /// Holds the delegate for onLayout. The Action takes a bool and four ints after the JNI
        /// pointers.
        /// </summary>
        static Delegate cb_onLayout_ZIIII;
#pragma warning disable 0169
        static Delegate GetOnLayout_ZIIIIHandler ()
        {
            if (cb_onLayout_ZIIII == null)
                cb_onLayout_ZIIII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, int, int, int, int>) n_OnLayout_ZIIII);
            return cb_onLayout_ZIIII;
        }

        /// <summary>
        /// Reached when Android lays out a C# subclass of this view, so that a managed OnLayout
        /// override runs during the layout pass.
        /// </summary>
        static void n_OnLayout_ZIIII (IntPtr jnienv, IntPtr native__this, bool changed, int left, int top, int right, int bottom)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnLayout (changed, left, top, right, bottom);
        }
#pragma warning restore 0169

		/// <summary>
		/// This overrides ViewGroup's OnLayout, which Java declares abstract, so every concrete
		/// layout supplies it. Here the call forwards to FlexboxLayout's Java implementation.
		/// </summary>
		[Register ("onLayout", "(ZIIII)V", "GetOnLayout_ZIIIIHandler")]
		protected override unsafe void OnLayout (bool changed, int left, int top, int right, int bottom)
		{
			const string __id = "onLayout.(ZIIII)V";
			// Five slots in signature order: changed, left, top, right, bottom.
			var __args = stackalloc JniArgumentValue [5];
			__args [0] = new JniArgumentValue (changed);
			__args [1] = new JniArgumentValue (left);
			__args [2] = new JniArgumentValue (top);
			__args [3] = new JniArgumentValue (right);
			__args [4] = new JniArgumentValue (bottom);
			// For a C# subclass calling base.OnLayout, this call is non-virtual, which stops it
			// recursing into the override.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

        /// <summary>
        /// Holds the delegate for onNewFlexItemAdded. Its Action takes a view reference, two ints
        /// and a FlexLine reference.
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
        /// Wraps both object arguments without taking their references, then calls the virtual
        /// method so an override can react.
        /// </summary>
        static void n_OnNewFlexItemAdded_Landroid_view_View_IILcom_google_android_flexbox_FlexLine_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view, int index, int indexInFlexLine, IntPtr native_flexLine)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Views.View view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
            global::Com.Google.Android.Flexbox.FlexLine flexLine = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexLine> (native_flexLine, JniHandleOwnership.DoNotTransfer);
            __this.OnNewFlexItemAdded (view, index, indexInFlexLine, flexLine);
        }
#pragma warning restore 0169

		[Register ("onNewFlexItemAdded", "(Landroid/view/View;IILcom/google/android/flexbox/FlexLine;)V", "GetOnNewFlexItemAdded_Landroid_view_View_IILcom_google_android_flexbox_FlexLine_Handler")]
		public virtual unsafe void OnNewFlexItemAdded (global::Android.Views.View view, int index, int indexInFlexLine, global::Com.Google.Android.Flexbox.FlexLine flexLine)
		{
			// The signature fixes the order as view, index, indexInFlexLine, flexLine.
			const string __id = "onNewFlexItemAdded.(Landroid/view/View;IILcom/google/android/flexbox/FlexLine;)V";
			var __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			__args [1] = new JniArgumentValue (index);
			__args [2] = new JniArgumentValue (indexInFlexLine);
			// A null flex line is sent as a Java null.
			__args [3] = new JniArgumentValue ((flexLine == null) ? IntPtr.Zero : ((global::Java.Lang.Object) flexLine).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

        /// <summary>
        /// Holds the delegate for onNewFlexLineAdded.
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
        /// Wraps the incoming FlexLine without taking its reference and passes it to the virtual
        /// method.
        /// </summary>
        static void n_OnNewFlexLineAdded_Lcom_google_android_flexbox_FlexLine_ (IntPtr jnienv, IntPtr native__this, IntPtr native_flexLine)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Google.Android.Flexbox.FlexLine flexLine = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexLine> (native_flexLine, JniHandleOwnership.DoNotTransfer);
            __this.OnNewFlexLineAdded (flexLine);
        }
#pragma warning restore 0169

		[Register ("onNewFlexLineAdded", "(Lcom/google/android/flexbox/FlexLine;)V", "GetOnNewFlexLineAdded_Lcom_google_android_flexbox_FlexLine_Handler")]
		public virtual unsafe void OnNewFlexLineAdded (global::Com.Google.Android.Flexbox.FlexLine flexLine)
		{
			// Key for the single-FlexLine, void method.
			const string __id = "onNewFlexLineAdded.(Lcom/google/android/flexbox/FlexLine;)V";
			var __args = stackalloc JniArgumentValue [1];
			// A null line is sent to Java as null.
			__args [0] = new JniArgumentValue ((flexLine == null) ? IntPtr.Zero : ((global::Java.Lang.Object) flexLine).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

        /// <summary>
        /// Holds the delegate for setDividerDrawable, a setter-only method.
        /// </summary>
        static Delegate cb_setDividerDrawable_Landroid_graphics_drawable_Drawable_;
#pragma warning disable 0169
        static Delegate GetSetDividerDrawable_Landroid_graphics_drawable_Drawable_Handler ()
        {
            if (cb_setDividerDrawable_Landroid_graphics_drawable_Drawable_ == null)
                cb_setDividerDrawable_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDividerDrawable_Landroid_graphics_drawable_Drawable_);
            return cb_setDividerDrawable_Landroid_graphics_drawable_Drawable_;
        }

        /// <summary>
        /// Wraps the drawable without taking its reference and hands it to the virtual
        /// SetDividerDrawable.
        /// </summary>
        static void n_SetDividerDrawable_Landroid_graphics_drawable_Drawable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_divider)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Graphics.Drawables.Drawable divider = global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (native_divider, JniHandleOwnership.DoNotTransfer);
            __this.SetDividerDrawable (divider);
        }
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout']/method[@name='setDividerDrawable' and count(parameter)=1 and parameter[1][@type='android.graphics.drawable.Drawable']]"
		[Register ("setDividerDrawable", "(Landroid/graphics/drawable/Drawable;)V", "GetSetDividerDrawable_Landroid_graphics_drawable_Drawable_Handler")]
		public virtual unsafe void SetDividerDrawable (global::Android.Graphics.Drawables.Drawable divider)
		{
			// Key for setDividerDrawable(Drawable). It is kept as a method because Java has no
			// matching getter.
			const string __id = "setDividerDrawable.(Landroid/graphics/drawable/Drawable;)V";
			var __args = stackalloc JniArgumentValue [1];
			// A null divider is sent as a Java null.
			__args [0] = new JniArgumentValue ((divider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) divider).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

        /// <summary>
        /// Holds the delegate for setShowDivider.
        /// </summary>
        static Delegate cb_setShowDivider_I;
#pragma warning disable 0169
        static Delegate GetSetShowDivider_IHandler ()
        {
            if (cb_setShowDivider_I == null)
                cb_setShowDivider_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetShowDivider_I);
            return cb_setShowDivider_I;
        }

        /// <summary>
        /// Passes dividerMode from Java to the virtual SetShowDivider unchanged.
        /// </summary>
        static void n_SetShowDivider_I (IntPtr jnienv, IntPtr native__this, int dividerMode)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetShowDivider (dividerMode);
        }
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout']/method[@name='setShowDivider' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setShowDivider", "(I)V", "GetSetShowDivider_IHandler")]
		public virtual unsafe void SetShowDivider ([global::Android.Runtime.IntDefAttribute (Flag=true, Type="Com.Google.Android.Flexbox.FlexboxLayout", Fields=new string [] {"ShowDividerNone", "ShowDividerBeginning", "ShowDividerMiddle", "ShowDividerEnd"})] int dividerMode)
		{
			// The IntDef attribute marks dividerMode as a flag set of ShowDividerNone (0),
			// ShowDividerBeginning (1), ShowDividerMiddle (2) and ShowDividerEnd (4). For example,
			// ShowDividerBeginning | ShowDividerEnd is 5, which has bits 1 and 4 set and the
			// middle bit 2 clear. The attribute does not stop other ints from being passed.
			const string __id = "setShowDivider.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			// Sends the combined flags as one JNI int.
			__args [0] = new JniArgumentValue (dividerMode);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

        /// <summary>
        /// Holds the delegate for updateViewCache, which takes an int and a View reference.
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
        /// Wraps the view without taking over its reference and forwards position and view to the
        /// virtual method.
        /// </summary>
        static void n_UpdateViewCache_ILandroid_view_View_ (IntPtr jnienv, IntPtr native__this, int position, IntPtr native_view)
        {
            global::Com.Google.Android.Flexbox.FlexboxLayout __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Views.View view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
            __this.UpdateViewCache (position, view);
        }
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexboxLayout']/method[@name='updateViewCache' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.view.View']]"
		[Register ("updateViewCache", "(ILandroid/view/View;)V", "GetUpdateViewCache_ILandroid_view_View_Handler")]
		public virtual unsafe void UpdateViewCache (int position, global::Android.Views.View view)
		{
			// The signature orders the arguments as position first, then the view.
			const string __id = "updateViewCache.(ILandroid/view/View;)V";
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (position);
			// A null view is sent to Java as null.
			__args [1] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}
}
