/*
 * Shows one defect's summary, description and attachments, with a swipe-to-refresh spinner and a
 * toolbar. OnCreateView fills the views from the view model and starts SyncDataCommand, and
 * property changes then update the individual views. Refreshing and attachment clicks go back into
 * the view model's commands. The view model answers with ShowAttachmentScreen, which opens the
 * file in an external viewer through a FileProvider content URI.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Autofac;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Activities;
using Xray.Droid.UI.Adapters.AdaptableL;
using Xray.Droid.UI.Fragments.Base;
using Xray.Droid.UI.Views;
using XrayCore;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels.Element.TestRunDetails;
using XrayCore.ViewModels.Element.TestRunDetails.ListElement;
using XrayCore.ViewModels.Tabs.TabEntry;
using static Xray.Droid.UI.Views.AdaptableLayout;

namespace Xray.Droid.UI.Fragments
{
    public class DefectFragment : BaseFragment<DefectViewModel>
    {
        private CountToolbar Toolbar;
        private Android.Support.V7.App.ActionBar ActionBar;
        private XraySwipeRefresh SwipeRefresh;
        private NestedScrollView ScrollView;
        private LinearLayout ContentHolder;

        private AttachmentAdapter attachmentAdapter;

        private TitleEntryView Summary;
        private TitleEntryView Description;
        private TitleEntryView Attachments;

        private TextView DescriptionTextView;
        private TextView SummaryTextView;

        private AdaptableLayout AttachmentAdaptableLayout;
        /// <summary>
        /// The adapter receives this list by reference, so it is only cleared and refilled and
        /// never reassigned; a new list would leave the adapter showing the old one.
        /// </summary>
        List<IssueAttachmentElementViewModel> attachmentList = new List<IssueAttachmentElementViewModel>();

        /// <summary>
        /// When no view model is passed, one is resolved from the application's Autofac container
        /// before it reaches the base constructor.
        /// </summary>
        public DefectFragment(DefectViewModel viewModel) : base(viewModel ?? App.Container.Resolve<DefectViewModel>())
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            global::Android.Widget.RelativeLayout view = inflater.Inflate(Resource.Layout.fragment_defect_detail, container, false) as global::Android.Widget.RelativeLayout;
            Toolbar = view.FindViewById<CountToolbar>(Resource.Id.toolbarCountViewContainer);
            (Activity as AppMainTabActivity).SetSupportActionBar(Toolbar);
            ActionBar = (Activity as AppCompatActivity).SupportActionBar;
            
            SwipeRefresh = view.FindViewById<XraySwipeRefresh>(Resource.Id.FragDefectView_Swipe);
            ScrollView = view.FindViewById<NestedScrollView>(Resource.Id.FragDefectView_ScrollView);
            ContentHolder = view.FindViewById<LinearLayout>(Resource.Id.FragDefectView_LayoutHolder);
            Summary = view.FindViewById<TitleEntryView>(Resource.Id.FragDefectView_Summary);
            Description = view.FindViewById<TitleEntryView>(Resource.Id.FragDefectView_Description);
            Attachments = view.FindViewById<TitleEntryView>(Resource.Id.FragDefectView_Attachments);

            Toolbar.Title = ActionBar.Title = ViewModel.Title;
            UpdateToolbar();

            // The spinner is shown before SyncDataCommand starts, and the IsBusy branch of
            // OnPropertyChanged turns it off when the view model is no longer busy.
            SwipeRefresh.Refreshing = true;
            // SetContent inflates the given layout into each section and returns the inflated
            // view; the text layouts are used as TextView.
            DescriptionTextView = Description.SetContent(Resource.Layout.item_field_matview_text) as TextView;
            SummaryTextView = Summary.SetContent(Resource.Layout.item_field_matview_text) as TextView;
            Attachments.SetContent(Resource.Layout.item_field_matview_attachment);
            attachmentAdapter = new AttachmentAdapter(ref attachmentList, Context);
            Description.Title = ViewModel.DescriptionTitle;
            Summary.Title = ViewModel.SummaryTitle;
            Attachments.Title = ViewModel.AttachmentsTitle;
            // These values are taken from the view model once, here. Later changes reach the views
            // only through OnPropertyChanged, which the base class subscribes in OnResume, after
            // this method has run.
            DescriptionTextView.Text = ViewModel.Description;
            SummaryTextView.Text = ViewModel.Summary;

            // The AdaptableLayout is found inside the attachment layout that was just inflated
            // into the Attachments section, so SetContent has to run first.
            AttachmentAdaptableLayout = ((Attachments as View).FindViewById<AdaptableLayout>(Resource.Id.AttachmentRecyclerView));
            AttachmentAdaptableLayout.Adapter = attachmentAdapter;

            ViewModel.SyncDataCommand.Execute(false);
            return view;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.IsBusy):
                    // While busy, the content is hidden and the spinner shown; when IsBusy becomes
                    // false, both flip back.
                    ViewStates viewStates = ViewModel.IsBusy ? ViewStates.Gone : ViewStates.Visible;
                    ContentHolder.Visibility = viewStates;
                    SwipeRefresh.Refreshing = ViewModel.IsBusy;
                    break;
                case nameof(ViewModel.Title):
                    Toolbar.Title = ActionBar.Title = ViewModel.Title;
                    break;
                case nameof(ViewModel.Summary):
                    SummaryTextView.Text = ViewModel.Summary;
                    break;
                case nameof(ViewModel.Description):
                    DescriptionTextView.Text = ViewModel.Description;
                    break;
                case nameof(ViewModel.Attachments):
                    // Clearing and refilling the shared list keeps the adapter's reference valid.
                    // The section is hidden when the view model has no attachments, e.g. zero
                    // items makes Attachments Gone.
                    attachmentList.Clear();
                    attachmentList.AddRange(ViewModel.Attachments);
                    attachmentAdapter.NotifyDataSetChange();
                    Attachments.Visibility = attachmentList.IsEmpty() ? ViewStates.Gone : ViewStates.Visible;
                    break;
            }
        }

        protected override void CleanupBindings()
        {
            // The null checks let CleanupBindings run safely even when OnCreateView never assigned
            // the views. The Attachments check also guards the adapter, which is created in the
            // same method.
            if (SwipeRefresh !=  null)
            {
                SwipeRefresh.RefrehsingChange -= OnRefreshChange;
                SwipeRefresh.Refresh -= OnRefresh;
            }

            if (Attachments != null)
            {
                attachmentAdapter.OnItemClicked -= OnAttachmentElementClick;
            }

            // The view model's event is detached before base.CleanupBindings, which is the reverse
            // of the order SetBindings uses.
            ViewModel.ShowAttachmentScreen -= OnShowAttachment;
            base.CleanupBindings();
        }

        protected override void SetBindings()
        {
            base.SetBindings();
            ViewModel.ShowAttachmentScreen += OnShowAttachment;
            if (SwipeRefresh != null)
            {
                SwipeRefresh.RefrehsingChange += OnRefreshChange;
                SwipeRefresh.Refresh += OnRefresh;
            }
            if (Attachments != null)
            {
                attachmentAdapter.OnItemClicked += OnAttachmentElementClick;
            }
        }

        /// <summary>
        /// Turns on navigation mode and the home-as-up button, so the toolbar shows a back arrow
        /// next to the title.
        /// </summary>
        private void UpdateToolbar()
        {
            Toolbar.Title = ViewModel.Title;
            Toolbar.NavigationMode = true;
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(true);
        }

        private void OnShowPreviousScreen(TestStepDetailViewModel from, NavigationBundle navBundle)
        {
            // Pops the top entry of this fragment's back stack, returning to the previous
            // fragment.
            FragmentManager.PopBackStack();
        }

        private void OnShowAttachment(object sender, OpenFileDescriptor fileDescriptor)
        {
            string mimeType = fileDescriptor.MimeType;
            Java.IO.File file = new Java.IO.File(fileDescriptor.AbsolutePath);
            // The file path is wrapped in a content URI for the app's FileProvider authority.
            // FileProvider throws if the path lies outside the directories configured for that
            // provider.
            Android.Net.Uri uri = FileProvider.GetUriForFile(Context, "vallera-it.xray.evidenceprovider", file);
            Intent intent = new Intent();
            intent.SetAction(Intent.ActionView);
            intent.SetDataAndType(uri, mimeType);
            // Read permission on the URI is granted to the app that handles the intent. NoHistory
            // keeps the viewer out of the history stack, and the chooser lets the user pick which
            // app opens the file.
            intent.AddFlags(ActivityFlags.GrantReadUriPermission);
            intent.AddFlags(ActivityFlags.NoHistory);
            intent.AddFlags(ActivityFlags.SingleTop);
            StartActivity(Intent.CreateChooser(intent, "Inspect Attachment"));
        }

        private void OnAttachmentElementClick(object sender, ClickEventBundle<IssueAttachmentElementViewModel> clickEvent)
        {
            // The tapped element's view model is passed to ShowAttachmentCommand, which can answer
            // through ShowAttachmentScreen.
            ViewModel.ShowAttachmentCommand.Execute(clickEvent.Content);
        }
        private void OnAttachmentElementLongClick(object sender, ClickEventBundle<IssueAttachmentElementViewModel> clickeEvent)
        {
           
        }

        private void OnRefresh(object sender, EventArgs refreshArgs)
        {
            ViewModel.SyncDataCommand.Execute(false);
        }

        private void OnRefreshChange(object sender, bool isRefreshing)
        {
            // When the refresh ends, the content scrolls back to the top; nothing happens when a
            // refresh starts.
            if(!isRefreshing)
                ScrollView.ScrollTo(0, 0);
        }
    }
}
