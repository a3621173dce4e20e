/*
 * Shows a precondition screen: the view is inflated, its toolbar becomes the activity's support
 * action bar, and the summary, description and attachments sections are filled from the view model
 * before a data sync starts. When the view model reports a property change, OnPropertyChanged
 * pushes the new value into the matching view. IsBusy switches between the content and the refresh
 * spinner, and attachments are copied into the list that backs the adapter. SetBindings and
 * CleanupBindings attach and detach the swipe-refresh, adapter-click and ShowAttachmentScreen
 * handlers as a matched pair. Clicking an attachment runs ShowAttachmentCommand, and the
 * ShowAttachmentScreen event it leads to opens the file in an external viewer chooser.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V4.Widget;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Java.IO;
using Xray.Droid.UI.Activities;
using Xray.Droid.UI.Fragments.Base;
using Xray.Droid.UI.Views;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels.Tabs.TabEntry;
using Autofac;
using System.ComponentModel;
using Xray.Droid.UI.Adapters.AdaptableL;
using System.Collections.Generic;
using XrayCore.ViewModels.Element.TestRunDetails.ListElement;
using Android.Runtime;
using Xray.Droid.Extensions;
using static Xray.Droid.UI.Views.AdaptableLayout;

namespace Xray.Droid.UI.Fragments
{
    public class PreConditionFragment : BaseFragment<PreConditionViewModel>
    {
        private Android.Widget.TextView DescriptionTextView;
        private Android.Widget.TextView SummaryTextView;
        private AttachmentAdapter attachmentAdapter;
        private AdaptableLayout AttachmentAdaptableLayout;
        /// <summary>
        /// Backing list for the attachments adapter; OnPropertyChanged clears and refills this same
        /// instance in place and never reassigns it, so the instance handed to AttachmentAdapter
        /// stays the one holding the current attachments.
        /// </summary>
        private List<IssueAttachmentElementViewModel> attachmentList = new List<IssueAttachmentElementViewModel>();

        private TitleEntryView Summary;
        private TitleEntryView Description;
        private TitleEntryView Attachments;
        private LinearLayout ContentHolder;
        private NestedScrollView ScrollView;
        private CountToolbar Toolbar;
        private Android.Support.V7.App.ActionBar ActionBar;
        private XraySwipeRefresh SwipeRefresh;

        /// <summary>
        /// A null view model is replaced by one resolved from the Autofac container, so callers may
        /// pass null.
        /// </summary>
        public PreConditionFragment(PreConditionViewModel viewModel) 
            : base(viewModel ?? XrayCore.App.Container.Resolve<PreConditionViewModel>())
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.precondition_fragment, container, false) as RelativeLayout;

            // The toolbar must be found and installed with SetSupportActionBar before
            // SupportActionBar is read, or ActionBar would not refer to this toolbar.
            Toolbar = view.FindViewById<CountToolbar>(Resource.Id.TestStepsToolbar);

            ((AppMainTabActivity)Activity).SetSupportActionBar(Toolbar);

            ActionBar = ((AppCompatActivity) Activity).SupportActionBar;

            SwipeRefresh = view.FindViewById<XraySwipeRefresh>(Resource.Id.TestSummarySwipeRefresh);

            ScrollView = view.FindViewById<NestedScrollView>(Resource.Id.scroll_view);

            ContentHolder = view.FindViewById<LinearLayout>(Resource.Id.ContentHolder); 
            
            Summary = view.FindViewById<TitleEntryView>(Resource.Id.Summary);

            Description = view.FindViewById<TitleEntryView>(Resource.Id.Description);

            Attachments = view.FindViewById<TitleEntryView>(Resource.Id.LinkedDefects);

            Toolbar.Title = ActionBar.Title = ViewModel.Title;

            UpdateToolbar();

            // The spinner starts on and is only turned off when the view model raises an IsBusy
            // change.
            SwipeRefresh.Refreshing = true;

            // SetContent inflates the given layout into the section and returns the inflated view,
            // which is cast here so its text can be set directly.
            DescriptionTextView = Description.SetContent(Resource.Layout.complex_text) as TextView;

            SummaryTextView =  Summary.SetContent(Resource.Layout.complex_text) as TextView;

            Attachments.SetContent(Resource.Layout.link_adaptable);

            // The adapter has to exist before it is assigned to the layout and before SetBindings
            // subscribes to its OnItemClicked.
            attachmentAdapter = new AttachmentAdapter(ref attachmentList, Context);

            Description.Title = ViewModel.DescriptionTitle;
            Summary.Title = ViewModel.SummaryTitle;
            Attachments.Title = ViewModel.AttachmentsTitle;

            DescriptionTextView.Text = ViewModel.Description;
            SummaryTextView.Text = ViewModel.Summary;

            AttachmentAdaptableLayout = Attachments.FindViewById<AdaptableLayout>(Resource.Id.LinkAdaptableLayout);
            AttachmentAdaptableLayout.Adapter = attachmentAdapter;

            // The sync runs last, once every field that OnPropertyChanged dereferences has been
            // assigned.
            ViewModel.SyncDataCommand.Execute();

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
                    // Busy hides the whole content holder and shows the spinner; when not busy,
                    // the content comes back and the spinner stops.
                    ContentHolder.Visibility = (ViewModel.IsBusy) ? ViewStates.Gone : ViewStates.Visible;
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
                    // Replaced in place and then announced to the adapter; for example, 3
                    // view-model attachments leave the list with 3 entries and the section
                    // visible, while 0 leaves it empty and hides the section.
                    attachmentList.Clear();
                    attachmentList.AddRange(ViewModel.Attachments);
                    attachmentAdapter.NotifyDataSetChange();
                    Attachments.Visibility = attachmentList.IsEmpty() ? ViewStates.Gone : ViewStates.Visible;
                    break;
            }
        }

        /// <summary>
        /// Removes exactly the handlers SetBindings adds, so a bind/cleanup cycle never leaves
        /// duplicate subscriptions behind.
        /// </summary>
        protected override void CleanupBindings()
        {
            if (SwipeRefresh != null)
            {
                SwipeRefresh.RefrehsingChange -= OnRefreshChange;
                SwipeRefresh.Refresh -= OnRefresh;
            }
            if(Attachments != null)
            {
                attachmentAdapter.OnItemClicked -= OnAttachmentElementClick;
            }
            ViewModel.ShowAttachmentScreen -= OnShowAttachment;
            base.CleanupBindings();
        }

        /// <summary>
        /// The base bindings go first; the null checks guard against binding before OnCreateView
        /// has found the views.
        /// </summary>
        protected override void SetBindings()
        {
            base.SetBindings();
            ViewModel.ShowAttachmentScreen += OnShowAttachment;
            if (SwipeRefresh != null)
            {
                SwipeRefresh.RefrehsingChange += OnRefreshChange;
                SwipeRefresh.Refresh += OnRefresh;
            }
            if(Attachments != null)
            {
                attachmentAdapter.OnItemClicked += OnAttachmentElementClick;
            }
        }

        private void UpdateToolbar()
        {
            Toolbar.Title = ViewModel.Title;
            Toolbar.NavigationMode = true;
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(true);
        }

        private void OnShowPreviousScreen(TestStepDetailViewModel from, NavigationBundle navBundle)
        {
            FragmentManager.PopBackStack();
        }

        /// <summary>
        /// Turns the descriptor's absolute path into a content URI through FileProvider with the
        /// given authority, then sends a view intent with the file's MIME type. Read permission is
        /// granted on that URI, and the intent is wrapped in a chooser so the user can pick the
        /// viewer.
        /// </summary>
        private void OnShowAttachment(object sender, OpenFileDescriptor fileDescriptor)
        {
            string mimeType = fileDescriptor.MimeType;
            Java.IO.File file = new Java.IO.File(fileDescriptor.AbsolutePath);
            Android.Net.Uri uri = FileProvider.GetUriForFile(Context, "vallera-it.xray.evidenceprovider", file);

            Intent intent = new Intent();
            intent.SetAction(Intent.ActionView);
            intent.SetDataAndType(uri, mimeType);
            intent.AddFlags(ActivityFlags.GrantReadUriPermission);
            intent.AddFlags(ActivityFlags.NoHistory);
            intent.AddFlags(ActivityFlags.SingleTop);

            StartActivity(Intent.CreateChooser(intent, "Inspect Attachment"));
        }

        private void OnAttachmentElementClick(object sender, ClickEventBundle<IssueAttachmentElementViewModel> clickEvent)
        {
            ViewModel.ShowAttachmentCommand.Execute(clickEvent.Content);
        }

        private void OnRefresh(object sender, System.EventArgs refreshArgs)
        {
            ViewModel.SyncDataCommand.Execute();
        }

        /// <summary>
        /// Once a refresh finishes, the scroll view returns to the top so the reloaded content is
        /// shown from its start.
        /// </summary>
        private void OnRefreshChange(object sender, bool isRefreshing)
        {
            if (!isRefreshing)
            {
                ScrollView.ScrollTo(0, 0);
            }
        }

    }
}
