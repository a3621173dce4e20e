/*
 * Declares the .NET side of the Java FlexContainer interface, through which .NET code can read and
 * change a flexbox container's layout settings over JNI and answer its callbacks while it builds
 * lines and measures items. Each accessor and method carries a Register attribute holding the Java
 * method name, its JNI signature and a handler reference that names IFlexContainerInvoker. The
 * runtime finds the Java method by that exact name and signature, so a mismatch fails only when
 * the member is first used, not at build time. Layout settings such as direction, wrap, alignment
 * and maximum line count cross as plain Java ints, and lines cross as java.util.List.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Android.Flexbox
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']"
    [Register ("com/google/android/flexbox/FlexContainer", "", "Com.Google.Android.Flexbox.IFlexContainerInvoker")]
    public partial interface IFlexContainer : IJavaObject, IJavaPeerable
    {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']/method[@name='getAlignContent' and count(parameter)=0]"
        int AlignContent {
            [Register ("getAlignContent", "()I", "GetGetAlignContentHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")] get;
            // (I)V takes one int and returns void. The handler name gets the _I suffix from that
            // single int parameter, and every int setter below follows the same pattern.
            [Register ("setAlignContent", "(I)V", "GetSetAlignContent_IHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")] set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']/method[@name='getAlignItems' and count(parameter)=0]"
        int AlignItems {
            // Align-items crosses JNI as a raw int. No range or value check exists on this side.
            [Register ("getAlignItems", "()I", "GetGetAlignItemsHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")] get;
            // Assigning from .NET reaches setAlignItems on the Java object through this
            // registration.
            [Register ("setAlignItems", "(I)V", "GetSetAlignItems_IHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")] set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']/method[@name='getFlexDirection' and count(parameter)=0]"
        int FlexDirection {
            // Direction is exposed as a raw int. The boolean IsMainAxisDirectionHorizontal below
            // is read through its own Java method rather than being worked out here.
            [Register ("getFlexDirection", "()I", "GetGetFlexDirectionHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")] get;
            // Renaming setFlexDirection or changing (I)V breaks the JNI lookup at run time.
            [Register ("setFlexDirection", "(I)V", "GetSetFlexDirection_IHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")] set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']/method[@name='getFlexItemCount' and count(parameter)=0]"
        int FlexItemCount {
            // Only a getter is registered, so FlexItemCount is read-only from C#.
            [Register ("getFlexItemCount", "()I", "GetGetFlexItemCountHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")] get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']/method[@name='getFlexLines' and count(parameter)=0]"
        global::System.Collections.Generic.IList<global::Com.Google.Android.Flexbox.FlexLine> FlexLines {
            // ()Ljava/util/List; returns a java.util.List, which the binding exposes as
            // IList<FlexLine>.
            [Register ("getFlexLines", "()Ljava/util/List;", "GetGetFlexLinesHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")] get;
            // The setter hands a java.util.List to setFlexLines. Its handler name encodes that
            // parameter type as _Ljava_util_List_.
            [Register ("setFlexLines", "(Ljava/util/List;)V", "GetSetFlexLines_Ljava_util_List_Handler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")] set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']/method[@name='getFlexLinesInternal' and count(parameter)=0]"
        global::System.Collections.Generic.IList<global::Com.Google.Android.Flexbox.FlexLine> FlexLinesInternal {
            // Read-only, and bound to getFlexLinesInternal, a different Java method from
            // getFlexLines even though both share the ()Ljava/util/List; signature.
            [Register ("getFlexLinesInternal", "()Ljava/util/List;", "GetGetFlexLinesInternalHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")] get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']/method[@name='getFlexWrap' and count(parameter)=0]"
        int FlexWrap {
            // Wrap mode is a raw int with a paired getter and setter, like direction.
            [Register ("getFlexWrap", "()I", "GetGetFlexWrapHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")] get;
            // Bound to setFlexWrap with signature (I)V.
            [Register ("setFlexWrap", "(I)V", "GetSetFlexWrap_IHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")] set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']/method[@name='isMainAxisDirectionHorizontal' and count(parameter)=0]"
        bool IsMainAxisDirectionHorizontal {
            // ()Z returns a Java boolean. The Java name uses the is prefix instead of get, and the
            // handler name follows it as GetIsMainAxisDirectionHorizontalHandler. No setter is
            // registered.
            [Register ("isMainAxisDirectionHorizontal", "()Z", "GetIsMainAxisDirectionHorizontalHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")] get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']/method[@name='getJustifyContent' and count(parameter)=0]"
        int JustifyContent {
            // Justify-content crosses as a raw int through getJustifyContent.
            [Register ("getJustifyContent", "()I", "GetGetJustifyContentHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")] get;
            // Bound to setJustifyContent. Its handler reference has the same IFlexContainerInvoker
            // and assembly suffix as every other member here.
            [Register ("setJustifyContent", "(I)V", "GetSetJustifyContent_IHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")] set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']/method[@name='getLargestMainSize' and count(parameter)=0]"
        int LargestMainSize {
            // Read-only int from getLargestMainSize. No setter exists, so the value can only be
            // read.
            [Register ("getLargestMainSize", "()I", "GetGetLargestMainSizeHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")] get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']/method[@name='getMaxLine' and count(parameter)=0]"
        int MaxLine {
            // Max line count is read as a raw int.
            [Register ("getMaxLine", "()I", "GetGetMaxLineHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")] get;
            // Setting it calls setMaxLine with one int. The value is passed through unchanged.
            [Register ("setMaxLine", "(I)V", "GetSetMaxLine_IHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")] set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']/method[@name='getSumOfCrossSize' and count(parameter)=0]"
        int SumOfCrossSize {
            // Read-only int from getSumOfCrossSize. Like LargestMainSize, this is a result
            // reported by the container, not a setting.
            [Register ("getSumOfCrossSize", "()I", "GetGetSumOfCrossSizeHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")] get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']/method[@name='getChildHeightMeasureSpec' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
        [Register ("getChildHeightMeasureSpec", "(III)I", "GetGetChildHeightMeasureSpec_IIIHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")]
        int GetChildHeightMeasureSpec (int heightSpec, int padding, int childDimension);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']/method[@name='getChildWidthMeasureSpec' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
        [Register ("getChildWidthMeasureSpec", "(III)I", "GetGetChildWidthMeasureSpec_IIIHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")]
        int GetChildWidthMeasureSpec (int widthSpec, int padding, int childDimension);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']/method[@name='getDecorationLengthCrossAxis' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
        [Register ("getDecorationLengthCrossAxis", "(Landroid/view/View;)I", "GetGetDecorationLengthCrossAxis_Landroid_view_View_Handler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")]
        int GetDecorationLengthCrossAxis (global::Android.Views.View view);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']/method[@name='getDecorationLengthMainAxis' and count(parameter)=3 and parameter[1][@type='android.view.View'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
        [Register ("getDecorationLengthMainAxis", "(Landroid/view/View;II)I", "GetGetDecorationLengthMainAxis_Landroid_view_View_IIHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")]
        int GetDecorationLengthMainAxis (global::Android.Views.View view, int index, int indexInFlexLine);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']/method[@name='getFlexItemAt' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("getFlexItemAt", "(I)Landroid/view/View;", "GetGetFlexItemAt_IHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")]
        global::Android.Views.View GetFlexItemAt (int index);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']/method[@name='getReorderedFlexItemAt' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("getReorderedFlexItemAt", "(I)Landroid/view/View;", "GetGetReorderedFlexItemAt_IHandler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")]
        global::Android.Views.View GetReorderedFlexItemAt (int index);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']/method[@name='onNewFlexItemAdded' and count(parameter)=4 and parameter[1][@type='android.view.View'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='com.google.android.flexbox.FlexLine']]"
        [Register ("onNewFlexItemAdded", "(Landroid/view/View;IILcom/google/android/flexbox/FlexLine;)V", "GetOnNewFlexItemAdded_Landroid_view_View_IILcom_google_android_flexbox_FlexLine_Handler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")]
        void OnNewFlexItemAdded (global::Android.Views.View view, int index, int indexInFlexLine, global::Com.Google.Android.Flexbox.FlexLine flexLine);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']/method[@name='onNewFlexLineAdded' and count(parameter)=1 and parameter[1][@type='com.google.android.flexbox.FlexLine']]"
        [Register ("onNewFlexLineAdded", "(Lcom/google/android/flexbox/FlexLine;)V", "GetOnNewFlexLineAdded_Lcom_google_android_flexbox_FlexLine_Handler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")]
        void OnNewFlexLineAdded (global::Com.Google.Android.Flexbox.FlexLine flexLine);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/interface[@name='FlexContainer']/method[@name='updateViewCache' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.view.View']]"
        [Register ("updateViewCache", "(ILandroid/view/View;)V", "GetUpdateViewCache_ILandroid_view_View_Handler:Com.Google.Android.Flexbox.IFlexContainerInvoker, ComGoogleAndroidFlexbox")]
        void UpdateViewCache (int position, global::Android.Views.View view);
    }
}
