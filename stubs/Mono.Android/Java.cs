// Stand-in for the Android host (Mono.Android and the Android support libraries): Java.Lang, Java.IO, Org.Json.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
    /// <summary>
    /// Every peer gets a handle on the stand-in Java side; bound classes keep their Java fields
    /// in JavaFields (see Android.Runtime.JavaVm).
    /// </summary>
    public class Object : IJavaObject, Java.Interop.IJavaPeerable
    {
        internal readonly Dictionary<string, object> JavaFields = new Dictionary<string, object>();

        public Object()
        {
            SetHandle(JavaVm.NewHandle(), JniHandleOwnership.DoNotTransfer);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle != IntPtr.Zero)
                SetHandle(handle, transfer);
        }

        public IntPtr Handle { get; private set; }

        public virtual Java.Interop.JniPeerMembers JniPeerMembers => null;

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => GetType();

        public Class Class => Class.ForType(GetType());

        /// <summary>Gives a peer created around no Java object (IntPtr.Zero) one of its own.</summary>
        internal void EnsureHandle()
        {
            if (Handle == IntPtr.Zero)
                SetHandle(JavaVm.NewHandle(), JniHandleOwnership.DoNotTransfer);
        }

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = value;
            JavaVm.Register(value, this);
        }

        /// <summary>
        /// Equality here is reference identity only, unlike Mono.Android, where this calls the Java
        /// object's equals method, so any override on the Java side counts.
        /// </summary>
        public virtual bool Equals(Object obj)
        {
            return ReferenceEquals(this, obj);
        }

        public static explicit operator int(Object value)
        {
            return ((Integer)value).Value;
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class
        {
            var value = JavaVm.Resolve(handle);
            if (transfer == JniHandleOwnership.TransferLocalRef && !(value is Object))
                JavaVm.ReleaseLocal(handle);
            if (value is string text && typeof(T).IsAssignableFrom(typeof(String)))
                return new String(text) as T;
            return value as T;
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class
        {
            return GetObject<T>(handle, transfer);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Disposing does nothing in this stub, unlike Mono.Android, which releases the peer's JNI
        /// reference.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public interface ICharSequence : IJavaObject, IEnumerable<char>
    {
    }

    public sealed class String : Object, ICharSequence
    {
        readonly string value;

        public String(string value)
        {
            this.value = value ?? string.Empty;
        }

        public IEnumerator<char> GetEnumerator() => value.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString()
        {
            return value;
        }
    }

    public sealed class Integer : Object
    {
        internal readonly int Value;

        public Integer(int value)
        {
            Value = value;
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }

    public sealed class Class : Object
    {
        static readonly Dictionary<string, Class> classes = new Dictionary<string, Class>();

        Class(string name, Type managedType)
        {
            Name = name;
            ManagedType = managedType;
        }

        public string Name { get; }

        internal Type ManagedType { get; }

        internal static Class ForName(string jniName, Type managedType)
        {
            lock (classes)
            {
                if (!classes.TryGetValue(jniName, out var cls))
                    classes[jniName] = cls = new Class(jniName.Replace('/', '.'), managedType);
                return cls;
            }
        }

        internal static Class ForType(Type type)
        {
            var register = type.GetCustomAttribute<RegisterAttribute>(false);
            return ForName(register?.Name ?? type.FullName, type);
        }

        /// <summary>Looks the field up on the managed type and its bases (the peer's state lives there).</summary>
        public Java.Lang.Reflect.Field GetDeclaredField(string name)
        {
            // Java's getDeclaredField looks only at the class itself and throws for inherited
            // fields, but this loop also walks every base type.
            for (var type = ManagedType; type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null)
                    return new Java.Lang.Reflect.Field(field);
            }
            throw new NoSuchFieldException(name);
        }
    }

    public class Throwable : System.Exception
    {
        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
        }

        public Throwable(string message, System.Exception inner) : base(message, inner)
        {
        }
    }

    public class Exception : Throwable
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }

        public Exception(string message, System.Exception inner) : base(message, inner)
        {
        }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException()
        {
        }

        public RuntimeException(string message) : base(message)
        {
        }

        public RuntimeException(string message, System.Exception inner) : base(message, inner)
        {
        }
    }

    public class NoSuchFieldException : Exception
    {
        public NoSuchFieldException(string message) : base(message)
        {
        }
    }
}

namespace Java.Lang.Reflect
{
    public sealed class Field : Java.Lang.Object
    {
        readonly FieldInfo field;

        internal Field(FieldInfo field)
        {
            this.field = field;
        }

        public bool Accessible { get; set; }

        public void SetBoolean(Java.Lang.Object obj, bool value)
        {
            // Without access this stub throws a plain Java.Lang.Exception whose message starts
            // with the exception name, whereas Java throws IllegalAccessException.
            if (!Accessible && !field.IsPublic)
                throw new Java.Lang.Exception("IllegalAccessException: " + field.Name);
            field.SetValue(field.IsStatic ? null : obj, value);
        }
    }
}

namespace Java.Lang.Annotation
{
    public interface IAnnotation : IJavaObject
    {
        Java.Lang.Class AnnotationType();
        bool Equals(Java.Lang.Object obj);
        int GetHashCode();
        string ToString();
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string pathname)
        {
            Path = pathname;
        }

        public string Path { get; }

        public string AbsolutePath => System.IO.Path.GetFullPath(Path);

        public override string ToString()
        {
            return Path;
        }
    }
}

namespace Org.Json
{
    public class JSONException : Java.Lang.Exception
    {
        public JSONException(string message) : base(message)
        {
        }
    }

    /// <summary>A JSON object checked from its text, as the Mixpanel calls pass it.</summary>
    public class JSONObject : Java.Lang.Object
    {
        readonly string text;

        public JSONObject(string json)
        {
            try
            {
                using (var document = System.Text.Json.JsonDocument.Parse(json))
                {
                    if (document.RootElement.ValueKind != System.Text.Json.JsonValueKind.Object)
                        throw new JSONException("Not a JSON object: " + json);
                }
            }
            catch (System.Text.Json.JsonException e)
            {
                throw new JSONException(e.Message);
            }
            text = json;
        }

        /// <summary>
        /// The text given to the constructor comes back unchanged, unlike Android's JSONObject,
        /// which writes its parsed contents back out in its own compact form.
        /// </summary>
        public override string ToString()
        {
            return text;
        }
    }
}
