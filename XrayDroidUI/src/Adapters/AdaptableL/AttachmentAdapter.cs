/*
 * Shows issue attachments in a list, one row per IssueAttachmentElementViewModel. The adapter
 * inflates a row layout for each holder. Each holder fills its row from its view model and redraws
 * only the selection part when IsSelected changes.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using static Xray.Droid.UI.Views.AdaptableLayout;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element.TestRunDetails.ListElement;
using System.Collections.Generic;
using System.ComponentModel;

namespace Xray.Droid.UI.Adapters.AdaptableL
{
    public class AttachmentHolder : ViewHolder<IssueAttachment, IssueAttachmentElementViewModel>
    {
        public readonly CheckBox Selected;
        public readonly ImageView Icon;
        public readonly TextView DescriptionText;

        public AttachmentHolder(View rootView, int viewHolderType) : base(rootView, viewHolderType)
        {
            DescriptionText = rootView.FindViewById<TextView>(Resource.Id.attachmentdescription);
            Selected = rootView.FindViewById<CheckBox>(Resource.Id.selectedattachement);
            Icon = rootView.FindViewById<ImageView>(Resource.Id.attachmenticon);
        }

        public override void BindToModel(IssueAttachmentElementViewModel viewModel)
        {
            base.BindToModel(viewModel);
            DescriptionText.Text = ViewModel.Description;
            UpdateCheckBox(ViewModel.IsSelected);
        }

        /// <summary>
        /// The nullable flag picks the row mode. With null, no selection is offered, so the
        /// checkbox is hidden and the attachment icon is shown. With true or false, the icon is
        /// hidden and the checkbox shows that state, for example false gives an unchecked box.
        /// </summary>
        private void UpdateCheckBox(bool? selected)
        {
            if (selected == null)
            {
                Selected.Visibility = ViewStates.Gone;
                Icon.Visibility = ViewStates.Visible;
            }
            else
            {
                Icon.Visibility = ViewStates.Gone;
                Selected.Visibility = ViewStates.Visible;
                Selected.Checked = selected.GetValueOrDefault();
            }

        }

        /// <summary>
        /// Only IsSelected triggers a redraw here; a later change to Description is not reflected
        /// until the row is bound again.
        /// </summary>
        protected override void OnPropertyChange(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChange(sender, e);

            switch (e.PropertyName)
            {
                case "IsSelected":
                    UpdateCheckBox(ViewModel.IsSelected);
                    break;

                default:
                    break;
            }
        }
    }

    public class AttachmentAdapter : BaseAdapter<IssueAttachment, AttachmentHolder, IssueAttachmentElementViewModel>
    {
        public AttachmentAdapter(ref List<IssueAttachmentElementViewModel> contents,
                                 Context context) : base(ref contents, context)
        {
        }

        public override AttachmentHolder OnCreateViewHolder(LayoutInflater inflater, ViewGroup parent, int viewHolderType)
        {
            // Passing false with the parent lets the row use the parent's layout parameters
            // without adding it to the parent, because the list attaches the view itself.
            var view = inflater.Inflate(Resource.Layout.issueattachmentelement, parent, false);
            return new AttachmentHolder(view, viewHolderType);
        }
    }
}
