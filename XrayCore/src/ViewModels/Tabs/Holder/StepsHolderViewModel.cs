/*
 * Drives a tabbed walkthrough of a test run's steps. GenerateTabs yields one entry per step. A
 * StepsHolderViewModelNavigation bundle carries the project, version, plan, execution, run, test
 * and starting step. Attaching a different bundle rebuilds the tabs and selects the starting step,
 * and each selected step tab then receives a TestStepDetailNavigation built from that context and
 * the step at its index. The next-step command advances through the sub-tabs; past the last one it
 * asks the host for the previous screen on the main thread. IndicatorLable switches between the
 * localized Next and Done texts.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Xamarin.Essentials;
using XrayCore.Core.Command;
using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Extensions;
using XrayCore.ViewModels.Tabs.TabEntry;
using XrayCore.ViewModels.Tabs.TabEntry.SubHolder;

namespace XrayCore.ViewModels.Tabs.Holder
{
    public class StepsHolderViewModelNavigation : NavigationBundle
    {
        internal readonly Project Project;
        internal readonly ProjectVersion Version;
        internal readonly TestExecution TestExecution;
        internal readonly TestPlan TestPlan;
        internal readonly TestRun TestRun;
        internal readonly Core.Domain.Test.Test Test;

        internal readonly int TotalSteps;
        internal readonly int InitialStepIndex;

        internal StepsHolderViewModelNavigation(Project project, ProjectVersion version, TestPlan testPlan, TestExecution execution, TestRun testRun, Core.Domain.Test.Test test, int initialStepIndex)
        {
            Project = project;
            Version = version;
            TestPlan = testPlan;
            TestExecution = execution;
            TestRun = testRun;
            Test = test;
            // A run with 5 steps gives TotalSteps 5; a null run or null Steps gives 0.
            int? totalStepsNullable = testRun?.Steps?.Length;
            TotalSteps = totalStepsNullable != null ? totalStepsNullable.Value : 0;
            InitialStepIndex = initialStepIndex;
        }

        public override bool Equals(object obj)
        {
            // Equality is checked member by member with each member's == operator, and
            // AttachBundle relies on it to decide whether the tabs must be rebuilt.
            return obj is StepsHolderViewModelNavigation holder
                && holder.Project == Project
                && holder.Version == Version
                && holder.TestPlan == TestPlan
                && holder.TestExecution == TestExecution
                && holder.TestRun == TestRun
                && holder.Test == Test
                && holder.InitialStepIndex == InitialStepIndex
                && holder.TotalSteps == TotalSteps;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(StepsHolderViewModelNavigation left, StepsHolderViewModelNavigation right)
        {
            // Two nulls compare equal and one null does not; otherwise Equals decides.
            // AttachBundle's Context != viewmodel goes through the != operator below.
            if (left is null)
            {
                return right is null;
            }
            return left.Equals(right);
        }

        public static bool operator !=(StepsHolderViewModelNavigation left, StepsHolderViewModelNavigation right)
        {
            if (left is null)
            {
                return !(right is null);
            }
            return !left.Equals(right);
        }
    }

    public class StepsHolderViewModel : BaseTabEntryHolderViewModel
    {
        private const string GO_TO_STEP_COMMAND_TAG = nameof(GO_TO_STEP_COMMAND_TAG);
        private const string GO_TO_NEXT_STEP_COMMAND_TAG = nameof(GO_TO_NEXT_STEP_COMMAND_TAG);
        private const string SHOW_PREVIOUS_SCREEN_COMMAD_TAG = nameof(SHOW_PREVIOUS_SCREEN_COMMAD_TAG);

        #region Attributes
        /// <summary>
        /// Holds the last attached context. It is null until a bundle of this type arrives and is
        /// reset to null when a null bundle is attached.
        /// </summary>
        private StepsHolderViewModelNavigation Context;

        public string IndicatorLable
        {
            get
            {
                var localiationKey = SelectedHasNext ? LC.Next : LC.Done;
                return _localizationService.GetTextFor(localiationKey, 1);
            }
        }

        /// <summary>
        /// True while the selected sub-tab is not the last. For example, with 4 tabs, indices 0 to
        /// 2 give true and 3 gives false; with Tabs null or empty the bound is -1, so index 0 gives
        /// false.
        /// </summary>
        public bool SelectedHasNext => SelectedSubTabIndex < (Tabs?.Length ?? 0) - 1;

        public Command GoToNextStepCommand
        {
            get => goToNextStepCommand;
            internal set
            {
                if (Equals(goToNextStepCommand, value))
                {
                    return;
                }
                goToNextStepCommand = value;
                RaisePropertyChanged();
            }
        }
        private Command goToNextStepCommand;

        /// <summary>
        /// Name and arguement for <see cref="ShowPreviousScreen"/>
        /// </summary>
        public NavigationHandler<StepsHolderViewModel, NavigationBundle> ShowPreviousScreen;
        
        public Command ShowPreviousScreenCommand;
        #endregion

        #region Construction
        public StepsHolderViewModel()
        {
            GoToNextStepCommand = new Command(GO_TO_NEXT_STEP_COMMAND_TAG, CanGoToNextStep, GoToNextStep);
            ShowPreviousScreenCommand = new Command(SHOW_PREVIOUS_SCREEN_COMMAD_TAG, CanShowPreviousScreen, ShowPrevious);

            RegisterCommand(GoToNextStepCommand, OnGoToStepCompleted, false);
        }

        protected override Tuple<string, string, BaseTabViewModel>[] GenerateTabs()
        {
            // Each tuple uses the step Id as tag and the localized prefix plus the step's Index as
            // title, so step Index 2 becomes the prefix followed by " 2". Each tab's view model is
            // resolved from the container.
            List<Tuple<string, string, BaseTabViewModel>> specList = new List<Tuple<string, string, BaseTabViewModel>>(Context?.TestRun?.Steps?.Length ?? 0);
            Context?.TestRun?.Steps?.ForEach(step =>
            {
                string title = $"{_localizationService.GetTextFor(LC.TestStep_Title_PreFix, 1)} {step.Index}";
                specList.Add(new Tuple<string, string, BaseTabViewModel>(step.Id.ToString(), title, App.Container.Resolve<TestStepDetailViewModel>()));
            });
            return specList.ToArray();
        }

        public override void AttachBundle<TNavigtionBundle>(TNavigtionBundle bundle)
        {
            base.AttachBundle(bundle);
            // initialize becomes true only when the context actually changes: a null bundle clears
            // an existing context, and a navigation bundle that differs by Equals replaces it.
            // Bundles of any other type leave Context untouched.
            var initialize = false;
            if (bundle is null)
            {
                initialize = Context != null;
                Context = null;
            }
            else
            {
                if (bundle is StepsHolderViewModelNavigation viewmodel)
                {
                    initialize = Context != viewmodel;
                    Context = viewmodel;
                }                
            }

            if (initialize)
            {
                // The tabs are rebuilt first, which selects tab 0, and then the bundle's
                // InitialStepIndex is selected; a cleared context selects 0.
                ReGenerateTabViewModels();
                int initialStepIndex = Context?.InitialStepIndex ?? 0;
                SelectSubTab(initialStepIndex);
            }
        }

        protected override NavigationBundle GenerateTabSelectionBundle(TabHolder selectedTabHolder, int selectionIndex)
        {
            Core.Domain.TestRunModels.RunStep step = null;            
            // When Context, its run or its steps are null, TryAt is not called and step stays
            // null. The detail tab then still gets a bundle whose fields are null.
            Context?.TestRun?.Steps?.TryAt(selectionIndex, out step);
            var generatedBundle = new TestStepDetailNavigation(Context?.Project, Context?.Version, Context?.TestPlan, Context?.TestExecution, Context?.TestRun, Context?.Test, step);
            return generatedBundle;
        }
        #endregion

        #region Commands
        #region GoToStep
        private bool CanGoToNextStep()
        {
            return !IsBusy;
        }
        #endregion

        #region ShowPreviousScreen
        private bool CanShowPreviousScreen()
        {
            return true;
        }

        private Task<BaseCommand.CompletionStatus> ShowPrevious(CancellationToken ct = default)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                ShowPreviousScreen?.Invoke(this, null);
            });
            return Task.FromResult(BaseCommand.CompletionStatus.Completed);
        }
        #endregion

        #region GoToNextStep
        private async Task<BaseCommand.CompletionStatus> GoToNextStep(CancellationToken ct = default)
        {
            if (SelectedHasNext)
            {
                int nextSelectionIndex = SelectedSubTabIndex + 1;
                // The guard is rechecked inside the action, so a holder that has become busy
                // reports Failed instead of moving.
                if (!CanGoToNextStep())
                {
                    return BaseCommand.CompletionStatus.Failed;
                }
                return await ExecuteSelectSubTab(nextSelectionIndex, ct);
            }
            // On the last step, the command posts ShowPreviousScreen to the main thread and
            // returns Completed without waiting for the handler to run.
            MainThread.BeginInvokeOnMainThread(()=>
            {
                ShowPreviousScreen?.Invoke(this, null);
            });
            return BaseCommand.CompletionStatus.Completed;
        }
        #endregion

        #region OnGoToStepCompleted
        private void OnGoToStepCompleted(object sender, BaseCommand.BaseCommandResult commandResult)
        {
            // IndicatorLable is computed and has no setter, so every selection change must raise
            // it explicitly for the Next/Done text to refresh.
            RaisePropertyChanged(nameof(IndicatorLable));
        }
        #endregion
        #endregion

        protected override void OnSelectedComplete(object sender, BaseCommand.BaseCommandResult commandResult)
        {
            base.OnSelectedComplete(sender, commandResult);
            // Sub-tab selections made outside the next-step command also refresh the Next/Done
            // label here.
            RaisePropertyChanged(nameof(IndicatorLable));
            
        }
    }
}
