/*
 * Declares the .NET side of the Java FlexItem interface: the per-child values a flexbox container
 * reads, such as grow and shrink factors, flex-basis percent, size bounds, margins, order and
 * wrap-before. It extends IParcelable, so any implementing object must also meet Android's
 * Parcelable contract. Each accessor binds to a Java getter or setter through a Register attribute
 * carrying the Java name, the JNI signature and a handler reference naming IFlexItemInvoker.
 * Align-self, flex-basis percent and the four margins register getters only, so they cannot be set
 * through this interface.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Android.Flexbox
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexItem']"
    [Register ("com/google/android/flexbox/FlexItem", "", "Com.Google.Android.Flexbox.IFlexItemInvoker")]
    public partial interface IFlexItem : global::Android.OS.IParcelable
    {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexItem']/method[@name='getAlignSelf' and count(parameter)=0]"
        int AlignSelf {
            [Register ("getAlignSelf", "()I", "GetGetAlignSelfHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexItem']/method[@name='getFlexBasisPercent' and count(parameter)=0]"
        float FlexBasisPercent {
            // ()F returns a Java float. No setter is registered.
            [Register ("getFlexBasisPercent", "()F", "GetGetFlexBasisPercentHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexItem']/method[@name='getFlexGrow' and count(parameter)=0]"
        float FlexGrow {
            // Grow factor as a Java float, read through getFlexGrow.
            [Register ("getFlexGrow", "()F", "GetGetFlexGrowHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] get;
            // (F)V takes one float. The handler suffix _F comes from that parameter type.
            [Register ("setFlexGrow", "(F)V", "GetSetFlexGrow_FHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexItem']/method[@name='getFlexShrink' and count(parameter)=0]"
        float FlexShrink {
            // Shrink factor is a float, paired the same way as grow.
            [Register ("getFlexShrink", "()F", "GetGetFlexShrinkHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] get;
            // Bound to setFlexShrink. Changing the name or signature breaks the JNI lookup at run
            // time.
            [Register ("setFlexShrink", "(F)V", "GetSetFlexShrink_FHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexItem']/method[@name='getHeight' and count(parameter)=0]"
        int Height {
            // Height is an int, read through getHeight.
            [Register ("getHeight", "()I", "GetGetHeightHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] get;
            // (I)V setter. The value is passed to Java unchanged.
            [Register ("setHeight", "(I)V", "GetSetHeight_IHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexItem']/method[@name='getMarginBottom' and count(parameter)=0]"
        int MarginBottom {
            // Margins are read-only here. Only getMarginBottom is registered.
            [Register ("getMarginBottom", "()I", "GetGetMarginBottomHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexItem']/method[@name='getMarginLeft' and count(parameter)=0]"
        int MarginLeft {
            // Read-only int from getMarginLeft.
            [Register ("getMarginLeft", "()I", "GetGetMarginLeftHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexItem']/method[@name='getMarginRight' and count(parameter)=0]"
        int MarginRight {
            // Read-only int from getMarginRight.
            [Register ("getMarginRight", "()I", "GetGetMarginRightHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexItem']/method[@name='getMarginTop' and count(parameter)=0]"
        int MarginTop {
            // Read-only int from getMarginTop.
            [Register ("getMarginTop", "()I", "GetGetMarginTopHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexItem']/method[@name='getMaxHeight' and count(parameter)=0]"
        int MaxHeight {
            // Upper height bound as an int.
            [Register ("getMaxHeight", "()I", "GetGetMaxHeightHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] get;
            // Bound to setMaxHeight. Nothing on this side checks it against MinHeight.
            [Register ("setMaxHeight", "(I)V", "GetSetMaxHeight_IHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexItem']/method[@name='getMaxWidth' and count(parameter)=0]"
        int MaxWidth {
            // Upper width bound as an int.
            [Register ("getMaxWidth", "()I", "GetGetMaxWidthHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] get;
            // Bound to setMaxWidth. Nothing on this side checks it against MinWidth.
            [Register ("setMaxWidth", "(I)V", "GetSetMaxWidth_IHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexItem']/method[@name='getMinHeight' and count(parameter)=0]"
        int MinHeight {
            // Lower height bound as an int.
            [Register ("getMinHeight", "()I", "GetGetMinHeightHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] get;
            // Bound to setMinHeight with signature (I)V.
            [Register ("setMinHeight", "(I)V", "GetSetMinHeight_IHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexItem']/method[@name='getMinWidth' and count(parameter)=0]"
        int MinWidth {
            // Lower width bound as an int.
            [Register ("getMinWidth", "()I", "GetGetMinWidthHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] get;
            // Bound to setMinWidth with signature (I)V.
            [Register ("setMinWidth", "(I)V", "GetSetMinWidth_IHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexItem']/method[@name='getOrder' and count(parameter)=0]"
        int Order {
            // Order is a raw int read through getOrder.
            [Register ("getOrder", "()I", "GetGetOrderHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] get;
            // Bound to setOrder. Any int passes through unchanged.
            [Register ("setOrder", "(I)V", "GetSetOrder_IHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexItem']/method[@name='getWidth' and count(parameter)=0]"
        int Width {
            // Width is an int read through getWidth.
            [Register ("getWidth", "()I", "GetGetWidthHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] get;
            // Bound to setWidth with signature (I)V.
            [Register ("setWidth", "(I)V", "GetSetWidth_IHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexItem']/method[@name='isWrapBefore' and count(parameter)=0]"
        bool WrapBefore {
            // ()Z returns a Java boolean. The Java getter uses the is prefix, so the property is
            // named WrapBefore rather than IsWrapBefore.
            [Register ("isWrapBefore", "()Z", "GetIsWrapBeforeHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] get;
            // (Z)V takes one boolean. The handler suffix _Z comes from that parameter type.
            [Register ("setWrapBefore", "(Z)V", "GetSetWrapBefore_ZHandler:Com.Google.Android.Flexbox.IFlexItemInvoker, ComGoogleAndroidFlexbox")] set;
        }
    }
}
