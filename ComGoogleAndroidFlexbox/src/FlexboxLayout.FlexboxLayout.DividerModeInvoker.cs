/*
 * Wraps a Java object that implements the DividerMode annotation interface so that C# code can
 * hold it as IDividerMode and call its java.lang.annotation.Annotation methods. The constructor
 * first checks the object's Java type. It then keeps a global reference to the object's concrete
 * class, and each method ID is looked up against that class once and cached in a per-instance
 * field. Dispose releases that global reference. Static n_ callbacks let Java call these methods
 * on a managed IDividerMode through the same interface.
 */
using Android.Runtime;
using System;
using Com.Google.Android.Flexbox;
using Java.Interop;

namespace Com.Google.Android.Flexbox
{
    public partial class FlexboxLayout
    {
        [global::Android.Runtime.Register("com/google/android/flexbox/FlexboxLayout$DividerMode", DoNotGenerateAcw = true)]
        internal partial class IDividerModeInvoker : global::Java.Lang.Object, global::Com.Google.Android.Flexbox.FlexboxLayout.IDividerMode, global::Java.Lang.Annotation.IAnnotation
        {
            /// <summary>
            /// This static table is used here only for the class handle that Validate tests
            /// against. The method IDs below are resolved against each instance's own class
            /// instead.
            /// </summary>
            internal static readonly JniPeerMembers _members = new JniPeerMembers("com/google/android/flexbox/FlexboxLayout$DividerMode", typeof(IDividerModeInvoker));

            static IntPtr java_class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            protected override Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            IntPtr class_ref;

            public static new global::Com.Google.Android.Flexbox.FlexboxLayout.IDividerMode GetObject(IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.IDividerMode>(handle, transfer);
            }

            /// <summary>
            /// This runs inside the base(...) argument, so before the base constructor. A handle of
            /// the wrong Java type therefore throws InvalidCastException, naming both classes,
            /// before any wrapper exists.
            /// </summary>
            static IntPtr Validate(IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                    throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance(handle), "com.google.android.flexbox.FlexboxLayout.DividerMode"));
                return handle;
            }

            /// <summary>
            /// Deletes the global class reference and zeroes the field, so that a second Dispose
            /// skips the delete. Only then does it let the base release the object handle.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef(this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose(disposing);
            }

            public IDividerModeInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
            {
                // GetObjectClass returns a local reference. Promoting it to a global one lets
                // class_ref outlive the current JNI frame, and the local copy is deleted straight
                // away.
                IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
                this.class_ref = JNIEnv.NewGlobalRef(local_ref);
                JNIEnv.DeleteLocalRef(local_ref);
            }

            static Delegate cb_annotationType;
#pragma warning disable 0169
            static Delegate GetAnnotationTypeHandler()
            {
                if (cb_annotationType == null)
                    cb_annotationType = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_AnnotationType);
                return cb_annotationType;
            }

            static IntPtr n_AnnotationType(IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.IDividerMode __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.IDividerMode>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(((global::Java.Lang.Annotation.IAnnotation)__this).AnnotationType());
            }
#pragma warning restore 0169

            IntPtr id_annotationType;
            public global::Java.Lang.Class AnnotationType()
            {
                // The ID is resolved against the object's runtime class on first use and then
                // reused. It stays valid while class_ref keeps that class referenced.
                if (id_annotationType == IntPtr.Zero)
                    id_annotationType = JNIEnv.GetMethodID(class_ref, "annotationType", "()Ljava/lang/Class;");
                // CallObjectMethod returns a local reference, and TransferLocalRef gives the
                // resulting Class wrapper ownership of it.
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Class>(JNIEnv.CallObjectMethod(Handle, id_annotationType), JniHandleOwnership.TransferLocalRef);
            }

            static Delegate cb_equals_Ljava_lang_Object_;
#pragma warning disable 0169
            static Delegate GetEquals_Ljava_lang_Object_Handler()
            {
                if (cb_equals_Ljava_lang_Object_ == null)
                    cb_equals_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, bool>)n_Equals_Ljava_lang_Object_);
                return cb_equals_Ljava_lang_Object_;
            }

            static bool n_Equals_Ljava_lang_Object_(IntPtr jnienv, IntPtr native__this, IntPtr native_obj)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.IDividerMode __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.IDividerMode>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::Java.Lang.Object obj = global::Java.Lang.Object.GetObject<global::Java.Lang.Object>(native_obj, JniHandleOwnership.DoNotTransfer);
                bool __ret = ((global::Java.Lang.Annotation.IAnnotation)__this).Equals(obj);
                return __ret;
            }
#pragma warning restore 0169

            IntPtr id_equals_Ljava_lang_Object_;
            public unsafe bool Equals(global::Java.Lang.Object obj)
            {
                if (id_equals_Ljava_lang_Object_ == IntPtr.Zero)
                    id_equals_Ljava_lang_Object_ = JNIEnv.GetMethodID(class_ref, "equals", "(Ljava/lang/Object;)Z");
                // Java's equals takes a single Object argument, which is passed in one
                // stack-allocated JValue built from obj.
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(obj);
                var __ret = JNIEnv.CallBooleanMethod(Handle, id_equals_Ljava_lang_Object_, __args);
                return __ret;
            }

            static Delegate cb_hashCode;
#pragma warning disable 0169
            static Delegate GetGetHashCodeHandler()
            {
                if (cb_hashCode == null)
                    cb_hashCode = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetHashCode);
                return cb_hashCode;
            }

            static int n_GetHashCode(IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.IDividerMode __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.IDividerMode>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return ((global::Java.Lang.Annotation.IAnnotation)__this).GetHashCode();
            }
#pragma warning restore 0169

            IntPtr id_hashCode;
            public int GetHashCode()
            {
                if (id_hashCode == IntPtr.Zero)
                    id_hashCode = JNIEnv.GetMethodID(class_ref, "hashCode", "()I");
                return JNIEnv.CallIntMethod(Handle, id_hashCode);
            }

            static Delegate cb_toString;
#pragma warning disable 0169
            static Delegate GetToStringHandler()
            {
                if (cb_toString == null)
                    cb_toString = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_ToString);
                return cb_toString;
            }

            static IntPtr n_ToString(IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Android.Flexbox.FlexboxLayout.IDividerMode __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexboxLayout.IDividerMode>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // NewString turns the managed string into a new Java string whose reference
                // becomes the callback's return value.
                return JNIEnv.NewString(((global::Java.Lang.Annotation.IAnnotation)__this).ToString());
            }
#pragma warning restore 0169

            IntPtr id_toString;
            public string ToString()
            {
                if (id_toString == IntPtr.Zero)
                    id_toString = JNIEnv.GetMethodID(class_ref, "toString", "()Ljava/lang/String;");
                // GetString converts the returned Java string to a .NET string, and with
                // TransferLocalRef it releases the local reference afterwards.
                return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_toString), JniHandleOwnership.TransferLocalRef);
            }

        }
    }
}
