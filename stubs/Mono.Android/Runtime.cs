// Stand-in for the Android host (Mono.Android and the Android support libraries): Android.Runtime, Java.Interop and the Java side that the 001 binding's JNI calls reach.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public RegisterAttribute(string name, string signature, string connector)
        {
            Name = name;
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
        public int ApiSince { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class IntDefAttribute : Attribute
    {
        public bool Flag { get; set; }
        public string Type { get; set; }
        public string[] Fields { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AnnotationAttribute : Attribute
    {
        public AnnotationAttribute(string javaName)
        {
            JavaName = javaName;
        }

        public string JavaName { get; }
    }

    public static class ResourceIdManager
    {
        /// <summary>
        /// Does nothing in this stub, unlike Xamarin.Android, where this call refreshes the
        /// resource ids that library Resource classes hold from the application's values.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Returns the delegate unchanged, unlike Xamarin.Android, which wraps it so that a managed
        /// exception thrown in a callback is passed on to Java instead of escaping the native
        /// frame.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg)
        {
            return dlg;
        }
    }

    /// <summary>
    /// Holds only bool, int, float and reference values in this stub, while the Xamarin.Android
    /// JValue also has long, double, byte, short and char forms.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)] bool z;
        [FieldOffset(0)] int i;
        [FieldOffset(0)] float f;
        [FieldOffset(0)] IntPtr l;

        public JValue(bool value) : this()
        {
            z = value;
        }

        public JValue(int value) : this()
        {
            i = value;
        }

        public JValue(float value) : this()
        {
            f = value;
        }

        public JValue(IJavaObject value) : this()
        {
            l = value == null ? IntPtr.Zero : value.Handle;
        }

        internal Java.Interop.JniArgumentValue ToArgument()
        {
            return new Java.Interop.JniArgumentValue(l);
        }
    }

    public class XAPeerMembers : Java.Interop.JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType)
        {
        }
    }

    /// <summary>
    /// The JNI entry points that the binding calls directly; they reach the same Java side as
    /// JniPeerMembers does.
    /// </summary>
    public static unsafe class JNIEnv
    {
        /// <summary>
        /// Ignores jclass and gives an id for any name and signature in this stub, while JNI
        /// GetMethodID looks the method up in that class and fails with NoSuchMethodError when it
        /// is not there.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr jclass, string name, string signature)
        {
            return JavaVm.MethodId(name + "." + signature);
        }

        public static IntPtr GetObjectClass(IntPtr jobject)
        {
            var target = JavaVm.Resolve(jobject);
            return target == null ? IntPtr.Zero : Java.Lang.Class.ForType(target.GetType()).Handle;
        }

        /// <summary>
        /// Gives false for a null object, and true whenever the class has no managed type, in this
        /// stub; JNI IsInstanceOf gives true for a null object, since null can be cast to any
        /// class.
        /// </summary>
        public static bool IsInstanceOf(IntPtr jobject, IntPtr jclass)
        {
            var target = JavaVm.Resolve(jobject);
            var cls = JavaVm.Resolve(jclass) as Java.Lang.Class;
            if (target == null || cls == null)
                return false;
            var type = cls.ManagedType;
            return type == null || type.IsInstanceOfType(target) || type.GetInterfaces().Any(i => i.IsInstanceOfType(target));
        }

        public static string GetClassNameFromInstance(IntPtr jobject)
        {
            var target = JavaVm.Resolve(jobject);
            return target == null ? null : Java.Lang.Class.ForType(target.GetType()).Name;
        }

        /// <summary>
        /// Returns the same handle rather than making a new global reference as JNI NewGlobalRef
        /// does, so global and local references are not told apart here.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr jobject)
        {
            return jobject;
        }

        /// <summary>
        /// Frees nothing in this stub, unlike JNI DeleteGlobalRef, which releases the global
        /// reference.
        /// </summary>
        public static void DeleteGlobalRef(IntPtr jobject)
        {
        }

        public static void DeleteLocalRef(IntPtr jobject)
        {
            JavaVm.ReleaseLocal(jobject);
        }

        public static IntPtr NewString(string text)
        {
            return JavaVm.NewLocal(text);
        }

        public static string GetString(IntPtr jstring, JniHandleOwnership transfer)
        {
            var text = JavaVm.Resolve(jstring);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JavaVm.ReleaseLocal(jstring);
            return text?.ToString();
        }

        public static IntPtr ToLocalJniHandle(IJavaObject value)
        {
            return value == null ? IntPtr.Zero : value.Handle;
        }

        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod)
        {
            return JavaVm.ToHandle(Call(jobject, jmethod, null, 0));
        }

        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod)
        {
            return Convert.ToInt32(Call(jobject, jmethod, null, 0) ?? 0);
        }

        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            var count = JavaVm.ArgumentTypes(JavaVm.MethodName(jmethod)).Count;
            var args = stackalloc Java.Interop.JniArgumentValue[Math.Max(count, 1)];
            for (int i = 0; i < count; i++)
                args[i] = parms[i].ToArgument();
            return Convert.ToBoolean(Call(jobject, jmethod, args, count) ?? false);
        }

        static unsafe object Call(IntPtr jobject, IntPtr jmethod, Java.Interop.JniArgumentValue* args, int count)
        {
            var target = JavaVm.Resolve(jobject) as Java.Lang.Object;
            return JavaVm.Invoke(target, JavaVm.MethodName(jmethod), args);
        }
    }

    public class JavaList : List<object>
    {
    }

    public class JavaList<T> : List<T>
    {
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            var value = JavaVm.Resolve(handle);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JavaVm.ReleaseLocal(handle);
            if (value == null)
                return null;
            return value as IList<T> ?? ((IEnumerable)value).Cast<T>().ToList();
        }

        public static IntPtr ToLocalJniHandle(IList<T> items)
        {
            return items == null ? IntPtr.Zero : JavaVm.NewLocal(items);
        }
    }

    /// <summary>
    /// A small stand-in of the Java side: handles for peers and local references, and the
    /// values that bound classes keep through their set…/get… methods.
    /// </summary>
    internal static unsafe class JavaVm
    {
        static readonly object gate = new object();
        static long nextHandle = 0x1000;
        static readonly Dictionary<IntPtr, WeakReference<object>> peers = new Dictionary<IntPtr, WeakReference<object>>();
        static readonly Dictionary<IntPtr, object> locals = new Dictionary<IntPtr, object>();
        static readonly Dictionary<string, IntPtr> methodIds = new Dictionary<string, IntPtr>();
        static readonly Dictionary<IntPtr, string> methodNames = new Dictionary<IntPtr, string>();
        static int registrations;

        public static IntPtr NewHandle()
        {
            lock (gate)
                return new IntPtr(nextHandle += 8);
        }

        public static void Register(IntPtr handle, object peer)
        {
            if (handle == IntPtr.Zero)
                return;
            lock (gate)
            {
                peers[handle] = new WeakReference<object>(peer);
                if (++registrations % 20000 == 0)
                {
                    foreach (var dead in peers.Where(p => !p.Value.TryGetTarget(out _)).Select(p => p.Key).ToList())
                        peers.Remove(dead);
                }
            }
        }

        public static void Unregister(IntPtr handle)
        {
            lock (gate)
                peers.Remove(handle);
        }

        public static IntPtr NewLocal(object value)
        {
            if (value == null)
                return IntPtr.Zero;
            if (value is Java.Lang.Object peer)
                return peer.Handle;
            var handle = NewHandle();
            lock (gate)
                locals[handle] = value;
            return handle;
        }

        public static void ReleaseLocal(IntPtr handle)
        {
            lock (gate)
                locals.Remove(handle);
        }

        public static object Resolve(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return null;
            lock (gate)
            {
                if (locals.TryGetValue(handle, out var local))
                    return local;
                if (peers.TryGetValue(handle, out var weak) && weak.TryGetTarget(out var peer))
                    return peer;
            }
            return null;
        }

        public static IntPtr ToHandle(object value)
        {
            return NewLocal(value);
        }

        public static IntPtr MethodId(string nameAndSignature)
        {
            lock (gate)
            {
                if (!methodIds.TryGetValue(nameAndSignature, out var id))
                {
                    id = new IntPtr(methodIds.Count + 1);
                    methodIds[nameAndSignature] = id;
                    methodNames[id] = nameAndSignature;
                }
                return id;
            }
        }

        public static string MethodName(IntPtr id)
        {
            lock (gate)
                return methodNames.TryGetValue(id, out var name) ? name : string.Empty;
        }

        /// <summary>Type codes of the arguments of "name.(…)R", one char each ('L' for objects and arrays).</summary>
        public static List<char> ArgumentTypes(string id)
        {
            var result = new List<char>();
            int start = id.IndexOf('(');
            if (start < 0)
                return result;
            for (int i = start + 1; i < id.Length && id[i] != ')'; i++)
            {
                char c = id[i];
                while (c == '[')
                    c = id[++i];
                if (c == 'L')
                    i = id.IndexOf(';', i);
                result.Add(id[i] == ';' || id[i - 1] == '[' ? 'L' : c);
            }
            return result;
        }

        static object[] ReadArguments(string id, Java.Interop.JniArgumentValue* args)
        {
            var types = ArgumentTypes(id);
            var values = new object[types.Count];
            for (int i = 0; i < types.Count && args != null; i++)
            {
                switch (types[i])
                {
                    case 'Z':
                        values[i] = args[i].Z;
                        break;
                    case 'F':
                        values[i] = args[i].F;
                        break;
                    case 'L':
                        values[i] = Resolve(args[i].L);
                        break;
                    default:
                        values[i] = args[i].I;
                        break;
                }
            }
            return values;
        }

        static object DefaultFor(string id)
        {
            switch (id[id.Length - 1])
            {
                case 'Z':
                    return false;
                case 'F':
                    return 0f;
                case 'V':
                case ';':
                    return null;
                default:
                    return 0;
            }
        }

        static string PropertyOf(string name)
        {
            foreach (var prefix in new[] { "get", "set", "is", "has" })
            {
                if (name.Length > prefix.Length && name.StartsWith(prefix) && char.IsUpper(name[prefix.Length]))
                    return name.Substring(prefix.Length);
            }
            return null;
        }

        /// <summary>
        /// Creating a peer: a View learns its Context, LayoutParams(int, int) keep the sizes, and
        /// a copy constructor copies the values kept for its source.
        /// </summary>
        public static void Construct(Java.Lang.Object peer, string signature, Java.Interop.JniArgumentValue* args)
        {
            var values = ReadArguments(signature, args);
            if (peer is Android.Views.View view && values.Length > 0 && values[0] is Android.Content.Context context)
                view.AttachContext(context);
            if (values.Length == 1 && values[0] is Java.Lang.Object from && (from is Android.Views.ViewGroup.LayoutParams || from.GetType().IsInstanceOfType(peer)))
            {
                lock (from.JavaFields)
                {
                    foreach (var pair in from.JavaFields)
                        peer.JavaFields[pair.Key] = pair.Value;
                }
                if (from is Android.Views.ViewGroup.LayoutParams lp && !peer.JavaFields.ContainsKey("Width"))
                {
                    peer.JavaFields["Width"] = lp.Width;
                    peer.JavaFields["Height"] = lp.Height;
                }
            }
            if (peer is Android.Views.ViewGroup.LayoutParams && signature == "(II)V")
            {
                peer.JavaFields["Width"] = values[0];
                peer.JavaFields["Height"] = values[1];
            }
        }

        /// <summary>
        /// A call of "name.(…)R" on a peer: set… keeps its argument, get…/is… returns what was
        /// kept; a flex container's item look-ups read its children.
        /// </summary>
        public static object Invoke(Java.Lang.Object peer, string id, Java.Interop.JniArgumentValue* args)
        {
            if (peer == null)
                return DefaultFor(id);
            var name = id.Substring(0, id.IndexOf('.'));
            var values = ReadArguments(id, args);
            var property = PropertyOf(name);
            var fields = peer.JavaFields;
            lock (fields)
            {
                if (property != null && name.StartsWith("set") && values.Length == 1)
                {
                    fields[property] = values[0];
                    return null;
                }
                if (property != null && values.Length == 0 && fields.TryGetValue(property, out var kept))
                    return kept;
            }
            if (peer is Android.Views.ViewGroup group)
            {
                if (name == "getFlexItemCount")
                    return group.ChildCount;
                if (values.Length == 1 && (name == "getFlexItemAt" || name == "getReorderedChildAt" || name == "getReorderedFlexItemAt"))
                    return group.GetChildAt((int)values[0]);
            }
            return DefaultFor(id);
        }
    }
}

namespace Java.Interop
{
    public interface IJavaPeerable : IDisposable
    {
        JniPeerMembers JniPeerMembers { get; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ExportFieldAttribute : Attribute
    {
        public ExportFieldAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct JniArgumentValue
    {
        [FieldOffset(0)] internal bool Z;
        [FieldOffset(0)] internal int I;
        [FieldOffset(0)] internal float F;
        [FieldOffset(0)] internal IntPtr L;

        public JniArgumentValue(bool value) : this()
        {
            Z = value;
        }

        public JniArgumentValue(int value) : this()
        {
            I = value;
        }

        public JniArgumentValue(float value) : this()
        {
            F = value;
        }

        public JniArgumentValue(IntPtr value) : this()
        {
            L = value;
        }
    }

    public sealed class JniType
    {
        internal JniType(Java.Lang.Class cls)
        {
            PeerReference = new JniObjectReference(cls.Handle);
        }

        public JniObjectReference PeerReference { get; }
    }

    public class JniPeerMembers
    {
        JniType peerType;

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            InstanceMethods = new JniInstanceMethods();
            StaticFields = new JniStaticFields();
        }

        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticFields StaticFields { get; }

        public JniType JniPeerType => peerType ?? (peerType = new JniType(Java.Lang.Class.ForName(JniPeerTypeName, ManagedPeerType)));

        public sealed unsafe class JniInstanceMethods
        {
            /// <summary>
            /// Only hands out a fresh handle and creates no Java object, unlike Java.Interop, which
            /// allocates or constructs the Java instance at this step.
            /// </summary>
            public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
            {
                return new JniObjectReference(Android.Runtime.JavaVm.NewHandle());
            }

            public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
            {
                // Runs no Java constructor here; JavaVm.Construct only records the arguments as
                // values kept for the new peer.
                Android.Runtime.JavaVm.Construct((Java.Lang.Object)self, constructorSignature, parameters);
            }

            /// <summary>
            /// No Java method is called here: JavaVm.Invoke stores a set… argument, returns it from
            /// get…, is… or has…, and gives 0, false or null for any other call.
            /// </summary>
            public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                Android.Runtime.JavaVm.Invoke((Java.Lang.Object)self, encodedMember, parameters);
            }

            public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                return Convert.ToInt32(Android.Runtime.JavaVm.Invoke((Java.Lang.Object)self, encodedMember, parameters) ?? 0);
            }

            public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                return Convert.ToBoolean(Android.Runtime.JavaVm.Invoke((Java.Lang.Object)self, encodedMember, parameters) ?? false);
            }

            public float InvokeVirtualSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                return Convert.ToSingle(Android.Runtime.JavaVm.Invoke((Java.Lang.Object)self, encodedMember, parameters) ?? 0f);
            }

            public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                var value = Android.Runtime.JavaVm.Invoke((Java.Lang.Object)self, encodedMember, parameters);
                return new JniObjectReference(Android.Runtime.JavaVm.ToHandle(value));
            }
        }

        public sealed class JniStaticFields
        {
            readonly Dictionary<string, object> values = new Dictionary<string, object>();

            /// <summary>
            /// No value is stored into this table anywhere in this stub, so every read gives a zero
            /// reference, unlike Java.Interop, which reads the Java static field.
            /// </summary>
            public JniObjectReference GetObjectValue(string encodedMember)
            {
                lock (values)
                {
                    values.TryGetValue(encodedMember, out var value);
                    return new JniObjectReference(Android.Runtime.JavaVm.ToHandle(value));
                }
            }
        }
    }

    public static class TypeManager
    {
        static readonly List<string> packages = new List<string>();
        static readonly List<Converter<string, Type>> lookups = new List<Converter<string, Type>>();

        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            TypeManager.packages.AddRange(packages);
            TypeManager.lookups.AddRange(lookups);
        }

        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            foreach (var mapping in mappings)
            {
                int colon = mapping.IndexOf(':');
                if (colon > 0 && mapping.Substring(0, colon) == javaType)
                    return mapping.Substring(colon + 1);
            }
            return null;
        }
    }
}
