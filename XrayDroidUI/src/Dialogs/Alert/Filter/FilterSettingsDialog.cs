/*
 * Adds the common shape of a filter dialog on top of the lifecycle base. It applies the filter
 * dialog theme and tints the status bar on older Android versions. It also exposes the view model
 * and the current filter settings through IFilterDialog. CurrentSettings holds the settings that
 * subclasses copy into their widgets in BindFilterSettings, and that they change before calling
 * ApplyFilterSettings.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Xray.Droid.UI.Dialogs.Interfaces;
using Xray.Droid.UI.Views;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel;
using static XrayCore.ViewModels.Tabs.ListViewModel.BaseFilterSettings;

namespace Xray.Droid.UI.Dialogs.Alert.Filter
{
    public abstract class FilterSettingsDialog<TViewModel, TContainedType, TContainedViewModel, TFilterSettings> : BaseAlertDialog<TViewModel>, IFilterDialog<TViewModel, TContainedType, TContainedViewModel, TFilterSettings>
                                                                                                                    where TViewModel : BaseListTabFilteredViewModel<TContainedType, TContainedViewModel, TFilterSettings>
                                                                                                                    where TContainedType : class
                                                                                                                    where TContainedViewModel : BaseElementViewModel<TContainedType>
                                                                                                                    where TFilterSettings : BaseFilterSettings
    {
        protected CreateToolbar Toolbar;
        protected Button AcceptFiltersButton;

        /// <summary>
        /// Not assigned in this class; subclass code reads its members directly, so it must hold
        /// settings before BindFilterSettings or any widget handler runs.
        /// </summary>
        protected TFilterSettings CurrentSettings;

        public abstract void BindFilterSettings();
        public abstract void ApplyFilterSettings();

        public TViewModel DialogViewModel { get { return ViewModel; } }
        public TFilterSettings CurrentFilterSettings { get { return CurrentSettings; } }

        protected FilterSettingsDialog(TViewModel viewModel) : base(viewModel)
        {
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Dialog dialog = base.OnCreateDialog(savedInstanceState);
            // This flag lets the window draw its own status bar background, which
            // SetStatusBarColor needs in order to take effect.
            dialog.Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);

            // Below API level 23 the status bar is tinted with the backgroundPrimary color; from
            // level 23 on, no color is set here.
            if ((int)Build.VERSION.SdkInt < 23)
            {
                Android.Graphics.Color color = new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.backgroundPrimary));
                dialog.Window.SetStatusBarColor(color);
            }
            return dialog;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Set in OnCreate because DialogFragment reads its style when it builds the dialog in
            // OnCreateDialog, which runs later.
            SetStyle((int)DialogFragmentStyle.Normal, Resource.Style.FilterDialogTheme);
        }
    }
}
