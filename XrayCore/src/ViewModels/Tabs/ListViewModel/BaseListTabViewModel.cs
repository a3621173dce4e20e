/*
 * Base view model for a tab that shows a searchable, paged list. Three commands drive it: show an
 * item, set the search text, and sync. A sync gets raw items from SyncListAsync and wraps each
 * with ConvertToViewModel. It appends them to RawContentList, or replaces the list when paging is
 * reset, then runs PostSyncProcess. It then publishes ContentList, filtered through
 * LocalFilterList when the search text is not blank. IsBusy gates the commands, and PagingStatus
 * reports loading to the view.
 */
using System.Collections.Generic;
using XrayCore.Core.Command;
using System.Threading.Tasks;
using System;
using XrayCore.Core.Error;
using XrayCore.Core.Services.Interface.Business.User;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Essentials;
using XrayCore.ViewModels.Element;
using System.Threading;
using Autofac;
using XrayCore.Core.Services.Interface.Business.Authentication;
using XrayCore.Core.Services.Interface.Tracking;

namespace XrayCore.ViewModels.Tabs.ListViewModel
{
	public abstract class BaseListTabViewModel<ContainedType, TContainedViewModel> : BaseTabViewModel where ContainedType : class where TContainedViewModel : BaseElementViewModel<ContainedType>
    {
		const string SHOW_ITEM_COMMAND_TAG = "SHOW_ITEM_COMMAND_TAG";
		const string SET_SEARCH_CONSTRAINT_COMMAND_TAG = "SET_SEARCH_CONSTRAINT_COMMAND_TAG";
		const string SHOW_CURRENT_SELECTION_COMMAND_TAG = "SHOW_CURRENT_SELECTION_COMMAND_TAG";
		const string SYNC_CONTENTS_COMMAND_TAG = "SYNC_CONTENTS_COMMAND_TAG";

		protected List<TContainedViewModel> RawContentList;
		public Command<int> ShowItemCommand;
		public Command<string> SetSearchConstraintCommand;
		public Command<bool> SyncContentsCommand;

		readonly IUserService _userService = App.Container.Resolve<IUserService> ();
		readonly IAuthenticationService AuthenticationService = App.Container.Resolve<IAuthenticationService> ();
		readonly ITrackingService trackingService = App.Container.Resolve<ITrackingService> ();

		string emptyNoContentMessage;
		string searchConstraintHint;
		string searchConstraint = string.Empty;
		string backActionText;
		bool isSearching;
		ReadOnlyCollection<TContainedViewModel> contentList;

		PagingStatus pagingStatus;

		/// <summary>
		/// These setters skip the change notification when the new text equals the old by ordinal
		/// comparison.
		/// </summary>
		public string EmptyNoContentMessage { get => emptyNoContentMessage; internal set { if (string.Equals (emptyNoContentMessage, value, StringComparison.Ordinal)) return; emptyNoContentMessage = value; RaisePropertyChanged (nameof (EmptyNoContentMessage)); } }

		public string SearchConstraintHint { get => searchConstraintHint; internal set { if (string.Equals (searchConstraintHint, value, StringComparison.Ordinal)) return; searchConstraintHint = value; RaisePropertyChanged (nameof (SearchConstraintHint)); } }

		public string SearchConstraint { get => searchConstraint; internal set { if (string.Equals (searchConstraint, value, StringComparison.Ordinal)) return; searchConstraint = value; RaisePropertyChanged (nameof (SearchConstraint)); } }

		public string BackActionText { get => backActionText; internal set { if (string.Equals (backActionText, value, StringComparison.Ordinal)) return; backActionText = value; RaisePropertyChanged (nameof (BackActionText)); } }

        public bool IsSearching
        {
			get => isSearching;
			protected set
			{
				if (isSearching == value)
                    return;

				isSearching = value; 
				RaisePropertyChanged (nameof (IsSearching));
			}
		}

        public ReadOnlyCollection<TContainedViewModel> ContentList { get => contentList; internal set { if (Equals (contentList, value)) return; contentList = value; RaisePropertyChanged (nameof (ContentList)); } }

        public Type ListType { get; }

		protected BaseListTabViewModel ()
		{
			ListType = typeof (ContainedType);

			ShowItemCommand = new Command<int> (
					SHOW_ITEM_COMMAND_TAG,
					CanShowItem,
					ExecuteShowItem);

			SetSearchConstraintCommand = new Command<string> (
					SET_SEARCH_CONSTRAINT_COMMAND_TAG,
					CanExecuteSetConstraint,
					ExecuteSetConstraint);

			SyncContentsCommand = new Command<bool> (
					SYNC_CONTENTS_COMMAND_TAG,
					CanExecuteSyncContents, ExecuteSyncContents);

			// Each command is registered with its completion handler; showing an item has none.
			RegisterCommand (SetSearchConstraintCommand, OnSetRestraint);
			RegisterCommand (ShowItemCommand, null);
			RegisterCommand (SyncContentsCommand, OnSyncCompleted);

			RawContentList = new List<TContainedViewModel> ();
			PagingStatus = new PagingStatus ();
			BackActionText = string.Empty;
		}

		bool CanShowItem (int position) => !IsBusy && position >= 0 && position < RawContentList.Count;

		bool CanExecuteSetConstraint (string constraint)
		{
			// Submitting the current search text again is refused, so a repeat does not trigger a
			// reload.
			if (constraint?.Equals (SearchConstraint) == true)
				return false;

			// can change searching constraint if I am busy undoing another search
			// OR if I am not doing anything else
			// therefore, stop doing that undo, then start the new one
			if (IsSearching || ( !IsSearching && !IsBusy ))
			{
				// Cancels any set-constraint run still in flight so the new one replaces it.
				SetSearchConstraintCommand.Cancel ();
				return true;
			}

			return false;
		}

		protected bool CanExecuteSyncContents (bool resetPaging) => !IsBusy;

		/// <summary>
		/// ShowItem is queued on the main thread, and IsBusy is cleared as soon as it is queued,
		/// not when ShowItem finishes.
		/// </summary>
		Task<BaseCommand.CompletionStatus> ExecuteShowItem (int position, CancellationToken ct)
		{
			IsBusy = true;
			var item = ContentList[position];

			if (!ShouldShowItem (item))
			{
				IsBusy = false;
				return Task.FromResult (BaseCommand.CompletionStatus.Failed);
			}

			MainThread.BeginInvokeOnMainThread (() => ShowItem (item));
			IsBusy = false;

			return Task.FromResult (BaseCommand.CompletionStatus.Completed);
		}

		async Task<BaseCommand.CompletionStatus> ExecuteSetConstraint (string constraint, CancellationToken ct)
		{
			IsBusy = true;

			// Computed before SearchConstraint is overwritten; e.g. going from "ab" to "abc"
			// resets paging, so results restart from the first page.
			var resetPaging = !constraint.Equals (SearchConstraint);
			SearchConstraint = constraint;

			var result = await ExecuteSyncContents (resetPaging, ct);

			// Only a completed sync is tracked, with the count of items left after local
			// filtering.
			if (result == BaseCommand.CompletionStatus.Completed)
				await trackingService.TrackSearchEvent (constraint, ListType, ContentList.Count);

			return result;
		}

		protected async Task<BaseCommand.CompletionStatus> ExecuteSyncContents (bool resetPaging, CancellationToken ct)
		{
			IsBusy = true;

			if (resetPaging)
				PagingStatus.Reset ();

			var result = BaseCommand.CompletionStatus.Failed;

			// With no further page to fetch and a list already shown, no remote call is made. A
			// non-blank search text is reapplied locally to the loaded items, and a blank one
			// keeps the current ContentList.
			if (!PagingStatus.HasMoreData && ContentList != null)
			{
				IsBusy = false;

				if (!string.IsNullOrWhiteSpace (SearchConstraint))
					ContentList = LocalFilterList (SearchConstraint, RawContentList).AsReadOnly ();

				return BaseCommand.CompletionStatus.Completed;
			}

			try
			{
				IsSearching = !string.IsNullOrWhiteSpace (SearchConstraint);
				PagingStatus.IsLoadingData = true;
				// PagingStatus stays the same object, so its setter never fires here and the
				// change is raised by hand.
				RaisePropertyChanged (nameof (PagingStatus));

				// Cancellation is checked around each costly step; an early return still passes
				// through finally, which clears the busy flags.
				if (ct.IsCancellationRequested)
					return BaseCommand.CompletionStatus.Cancelled;

				var list = await SyncListAsync (true, ct);

				if (ct.IsCancellationRequested)
					return BaseCommand.CompletionStatus.Cancelled;

				var elementList = list.Select (arg => ConvertToViewModel (arg)).ToArray ();

				if (ct.IsCancellationRequested)
					return BaseCommand.CompletionStatus.Cancelled;

				// A reset discards loaded items before the new page is added; otherwise the page
				// is appended to what is already there.
				if (resetPaging)
				{
					ContentList = null;
					RawContentList.Clear ();
				}

				RawContentList.AddRange (elementList);
                // PostSyncProcess may return a different list, which then becomes RawContentList
                // for later pages.
                RawContentList = PostSyncProcess (RawContentList);

				List<TContainedViewModel> contentList = null;

				if (!string.IsNullOrWhiteSpace (SearchConstraint))
				{
					contentList = LocalFilterList (SearchConstraint, RawContentList);
				}
				else
				{
					contentList = RawContentList;
				}
				ContentList = CreateContentList(contentList);

				result = BaseCommand.CompletionStatus.Completed;
			}
			catch (Exception ex)
			{
				// A TaskCanceledException counts as a cancel, not an error. Other exceptions
				// become an Error, which is raised through ErrorEvent on the UI thread when it is
				// non-null.
				if (ex is System.Threading.Tasks.TaskCanceledException)
				{
					result = BaseCommand.CompletionStatus.Cancelled;
				}
				else
				{
					result = BaseCommand.CompletionStatus.Failed;
					var error = Error.FromException (ex);

					if (error != null)
						RunUI (ErrorEvent, error);
				}
			}
			finally
			{
				// Runs on every exit path, including cancellation and the early returns inside
				// try.
				IsSearching = IsBusy = false;
				PagingStatus.IsLoadingData = false;
				RaisePropertyChanged (nameof (PagingStatus));
			}

			return result;
		}

		void OnSetRestraint (object sender, BaseCommand.BaseCommandResult commandResult)
		{
			// Raised even when the same list instance is kept, so the view refreshes after a
			// search.
			if (commandResult.Success)
				RaisePropertyChanged (nameof (ContentList));
		}

		protected abstract bool ShouldShowItem (TContainedViewModel item);
		protected abstract void ShowItem (TContainedViewModel item);
		protected abstract List<TContainedViewModel> LocalFilterList (string constraint, List<TContainedViewModel> original);

		protected virtual void OnSyncCompleted (object sender, BaseCommand.BaseCommandResult commandResult)
		{
		}

		protected abstract Task<List<ContainedType>> SyncListAsync(bool forceRemote = true, CancellationToken ct = default);

		protected abstract TContainedViewModel ConvertToViewModel (ContainedType arg);

		/// <summary>
		/// Clearing to null makes any later constraint, even an empty one, differ from the stored
		/// one, so it passes CanExecuteSetConstraint when the tab returns.
		/// </summary>
		public override void Disappearing()
		{
			base.Disappearing();
			SearchConstraint = null;
		}

        /// <summary>
        /// The default wraps the given list in a read-only view without copying it.
        /// </summary>
        protected virtual ReadOnlyCollection<TContainedViewModel> CreateContentList(List<TContainedViewModel> contentList)
        {
			return contentList.AsReadOnly();
        }

		protected virtual List<TContainedViewModel> PostSyncProcess(List<TContainedViewModel> rawContentList)
		{
			return rawContentList;
		}

		public PagingStatus PagingStatus { get => pagingStatus; internal set { if (Equals (pagingStatus, value)) return; pagingStatus = value; RaisePropertyChanged (nameof (PagingStatus)); } }
	}
}
