/*
 * Exposes the Java library's build constants as C# constants and lets a Java instance of that
 * class be created from managed code.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Android.Flexbox {
	[global::Android.Runtime.Register ("com/google/android/flexbox/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {

		// The following are fields from: com.google.android.flexbox.BuildConfig

		[global::Android.Runtime.Register ("APPLICATION_ID")]
		public const string ApplicationId = (string) "com.google.android.flexbox";

		/// <summary>
		/// Because these are const, their values are copied into calling assemblies at build time,
		/// so changing one here needs those callers to be rebuilt.
		/// </summary>
		[global::Android.Runtime.Register ("BUILD_TYPE")]
		public const string BuildType = (string) "release";

		[global::Android.Runtime.Register ("DEBUG")]
		public const bool Debug = (bool) false;

		[global::Android.Runtime.Register ("FLAVOR")]
		public const string Flavor = (string) "";

		[global::Android.Runtime.Register ("VERSION_CODE")]
		public const int VersionCode = (int) 1;

		[global::Android.Runtime.Register ("VERSION_NAME")]
		public const string VersionName = (string) "1.0.0";

		/// <summary>
		/// The JNI class name given here is the key used to find the Java class and its
		/// constructor, so it must match the Java class path exactly.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/flexbox/BuildConfig", typeof (BuildConfig));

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

		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java peer is already attached to this object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creates the Java object for the runtime type with the no-argument signature,
				// takes over its local reference, then finishes construction with the same
				// signature.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}
	}
}
