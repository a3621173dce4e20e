/*
 * Two abstract bases for listing rows. The first turns clickability changes into an opacity that
 * subclasses apply to their own views through SetAlpha. The second sends StatusMap changes from
 * the view model to a status view that the subclass draws, and limits content to Jira issues.
 */
using System.ComponentModel;
using Android.Views;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.ViewHolder.Listings
{
    public abstract class ListingViewHolder<TElementViewModel, TContent> :
        BaseViewHolder<TElementViewModel, TContent>
        where TElementViewModel : BaseElementViewModel<TContent>
        where TContent : class
    {
        public ListingViewHolder(View rootView) : base(rootView)
        {
        }


        /// <summary>
        /// Non-clickable rows are drawn at half opacity, 0.5, and clickable ones fully opaque.
        /// </summary>
        protected override void OnClickableChange(bool value)
        {
            base.OnClickableChange(value);

            SetAlpha(value ? 1f : 0.5f);
        }

        protected abstract void SetAlpha(float alpha);
    }

    /// <summary>
    /// Listing holder for issue-based rows that redraws its status bar whenever StatusMap changes.
    /// </summary>
    public abstract class
        ListingStatusViewHolder<TElementViewModel, TContent> : ListingViewHolder<TElementViewModel, TContent>
        where TElementViewModel : BaseJiraStateElementViewModel<TContent>
        where TContent : XrayCore.Core.Domain.Jira.JiraIssue
    {
        public ListingStatusViewHolder(View rootView) : base(rootView)
        {
        }

        /// <summary>
        /// This override does not call the base handler, so only the StatusMap case is handled
        /// here. Subclasses that call base get just this case.
        /// </summary>
        protected override void OnViewModelProprtyChange(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(BaseJiraStateElementViewModel<TContent>.StatusMap):
                    // Any other property name falls through with no redraw.
                    UpdateStatusView();

                    break;
            }
        }

        /// <summary>
        /// This runs on every StatusMap change, so implementations rebuild the whole status view
        /// from the current map.
        /// </summary>
        protected abstract void UpdateStatusView();
    }
}
