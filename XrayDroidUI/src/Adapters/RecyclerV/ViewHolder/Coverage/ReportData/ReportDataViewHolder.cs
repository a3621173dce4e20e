/*
 * Shows one report entry in a recycler row. The constructor looks up the views once and fixes the
 * icon tint and the favorite image. Each BindToModel fills the texts and hooks the favorite tap,
 * and UnBindFromModel unhooks it, so binds and unbinds stay paired across recycling. SetupDetails
 * reads ViewModel, so it runs only after base.BindToModel.
 */
using System;
using System.ComponentModel;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Adapters.ViewHolder;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Coverage.ReportData
{
    //  Store all View elements here
    public class ReportDataViewHolder : BaseViewHolder<ReportDataElementViewModel, XrayCore.Core.Services.Interface.Repository.ReportData>
    {
        //--------------------------------------------------
        // MARK: Variables
        //--------------------------------------------------

        private ImageView IconView;
        private TextView TitleView;
        private TextView DescriptionView;
        private TextView DetailsView;
        private ImageView FavoriteIcon;

        //--------------------------------------------------
        // MARK: Constructors
        //--------------------------------------------------
        public ReportDataViewHolder(View rootView) : base(rootView)
        {
            IconView = rootView.FindViewById<ImageView>(Resource.Id.IconImage);
            TitleView = rootView.FindViewById<TextView>(Resource.Id.TitleText);
            DescriptionView = rootView.FindViewById<TextView>(Resource.Id.DescriptionText);
            DetailsView = rootView.FindViewById<TextView>(Resource.Id.DetailsText);
            FavoriteIcon = rootView.FindViewById<ImageView>(Resource.Id.FavoriteIcon);
            IconView.SetTint(Resource.Color.brightgray);
            FavoriteIcon.SetImageDrawable(Android.Support.V4.Content.ContextCompat.GetDrawable(FavoriteIcon.Context, Resource.Drawable.favorite_on_icon));
        }

        /// <summary>
        /// Builds the details line as spannable text: a plain title followed by its bold value, for
        /// the fix version and then the environment. A part is added only when its formatted value
        /// is not empty, and the separator goes in only when something comes before it. With both
        /// parts the line reads "FixTitle 1.0 | EnvTitle prod", with only the environment it is
        /// "EnvTitle prod", and with neither it is empty.
        /// </summary>
        private Java.Lang.ICharSequence SetupDetails()
        {
            var fixVersionTitle = ViewModel.FixVersionTitle.AsHtml("#000000");
            var fixVersion = ViewModel.FixVersion.AsHtml("#000000", bold: true);
            var environmentTitle = ViewModel.EnvironmentTitle.AsHtml("#000000");
            var environment = ViewModel.Environment.AsHtml("#000000", bold: true);
            var builder = new SpannableStringBuilder("");

            if (!fixVersion.IsEmpty()) builder.Append(fixVersionTitle).Append(' ').Append(fixVersion);
            if (!environment.IsEmpty()) builder.AppendIf(" | ", () => !builder.IsEmpty()).Append(environmentTitle).Append(" ").Append(environment);
            return builder;
        }

        //--------------------------------------------------
        // MARK: Overridden Methods
        //--------------------------------------------------

        public override void BindToModel(ReportDataElementViewModel viewModel)
        {
            base.BindToModel(viewModel);
            TitleView.Text = viewModel.Title;
            DescriptionView.Text = viewModel.Description;
            DetailsView.SetText(SetupDetails(), TextView.BufferType.Spannable);
            // Subscribed on every bind. UnBindFromModel removes it; without that, a recycled row
            // would gain one more handler per bind, and one tap would fire the action several
            // times.
            FavoriteIcon.Click += OnFavoriteClick;
        }

        public override void UnBindFromModel()
        {
            FavoriteIcon.Click -= OnFavoriteClick;
            base.UnBindFromModel();
        }

        //--------------------------------------------------
        // MARK: Actions
        //--------------------------------------------------

        private void OnFavoriteClick(object sender, EventArgs e)
        {
            // The view model's action is optional; when it is null, a tap does nothing.
            ViewModel.DidTapFavoriteButton?.Invoke();
        }

        /// <summary>
        /// Property changes after binding are ignored, so the row shows the values from the last
        /// BindToModel until it is bound again.
        /// </summary>
        protected override void OnViewModelProprtyChange(object sender, PropertyChangedEventArgs e)
        {
        }
    }
}
