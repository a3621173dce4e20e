/*
 * Holds one view model per screen tag so Android fragments can look up their view model by a fixed
 * string. The constructor resolves every view model from App.Container up front and stores each
 * one under its tag; after that, the getters only read this map. A lookup by tag returns null for
 * an unknown tag or when the stored object is not of the requested type. The type-only lookup
 * scans all stored view models for an exact runtime type match.
 */
using System;
using System.Collections.Generic;
using Autofac;
using XrayCore;
using XrayCore.ViewModels;
using XrayCore.ViewModels.Tabs.ListViewModel;
using XrayCore.ViewModels.Tabs.ListViewModel.SelectionList;
using XrayCore.ViewModels.Tabs.TabEntry;
using XrayCore.ViewModels.Tabs.TabEntry.SubHolder;

namespace Xray.Droid.Services.Implementations.ViewModel
{
    public class ViewModelBackup
    {
        /// <summary>
        /// These are the keys into modelRepo; every constant has a different value, which the
        /// constructor's Add calls require.
        /// </summary>
        public const string ProjectFragmentTAG = "ProjectFragmentTAG";
        public const string ProjectVersionFragmentTAG = "ProjectVersionFragmentTAG";
        public const string TestPlanFragmentTAG = "TestPlanFragmentTAG";
        public const string TestExecutionFragmentTAG = "TestExecutionFragmentTAG";
        public const string TestRunFragmentTAG = "TestRunFragmentTAG";
        public const string MyRunsFragmentTag = "MyRunsFragmentTag";
        public const string UserProfileTAG = "UserProfileTAG";
        public const string TestRunDetailedFragmentTAG = "TestRunDetailedFragmentTAG";
        public const string TestStepDetailedFragmentTAG = "TestStepDetailedFragmentTAG";
        public const string CreateDefectFragmentTAG = "CreateDefectFragmentTAG";
        public const string PickParentIssueFragmentTAG = "PickParentIssueFragmentTAG";
        public const string PickIssuesFragmentTAG = "PickIssuesFragmentTAG";
        public const string ReportsTabFragmentTAG = "ReportsTabFragmentTAG";
        public const string CoverageFragmentTAG = "CoverageFragmentTAG";
        public const string ExecutionCoverageFragmentTAG = "ExecutionCoverageFragmentTAG";
        public const string JiraIssueFragmentTAG = "JiraIssueFragmentTAG";
        public const string TestStepsHolderFragmentTAG = "TestStepsHolderFragmentTAG";
        public const string PreconditionFragmentTAG = "PreconditionFragmentTAG";
        public const string DefectFragmentTAG = "DefectFragmentTAG";
        public const string GeneralIssueFragmentTAG = "GeneralIssueFragmentTAG";
        public const string DefectsFragmentTAG = "DefectsFragmentTAG";
        public const string ReportOptionsListFragmentTAG = "ReportOptionsListFragmentTAG";
        public const string GenerateReportFragmentTAG = "GenerateReportFragmentTAG";
        public const string PickTestPlanFragmentTAG = "PickTestPlanFragmentTAG";
        public const string GenerateExecutionReportFragmentTAG = "GenerateExecutionReportFragmentTAG";
        public const string TraceabilityReportFragmentTAG = "TraceabilityReportFragmentTAG";
        public const string FavoriteHostFragmentTAG = "FavoriteHostFragmentTAG";

        /// <summary>
        /// Filled once in the constructor and not changed afterwards, so each tag maps to the
        /// instance that was resolved at construction.
        /// </summary>
        IDictionary<string, BaseViewModel> modelRepo = new Dictionary<string, BaseViewModel>();

        /// <summary>
        /// App.Container must already be built with all these types registered. Autofac throws on a
        /// type it cannot resolve, and Dictionary.Add throws ArgumentException if a tag is added
        /// twice, so either failure stops construction.
        /// </summary>
        public ViewModelBackup()
        {
            modelRepo.Add(ProjectFragmentTAG, App.Container.Resolve<ProjectTabViewModel>());
            modelRepo.Add(ProjectVersionFragmentTAG, App.Container.Resolve<ProjectVersionTabViewModel>());
            modelRepo.Add(TestPlanFragmentTAG, App.Container.Resolve<TestPlanTabViewModel>());
            // The fully qualified name selects the ExecutionTabViewModel from the ListViewModel
            // namespace.
            modelRepo.Add(TestExecutionFragmentTAG, App.Container.Resolve<XrayCore.ViewModels.Tabs.ListViewModel.ExecutionTabViewModel>());
            modelRepo.Add(TestRunFragmentTAG, App.Container.Resolve<TestRunTabViewModel>());
            modelRepo.Add(MyRunsFragmentTag, App.Container.Resolve<RunsTabViewModel>());
            modelRepo.Add(UserProfileTAG, App.Container.Resolve<UserProfileViewModel>());
            modelRepo.Add(TestRunDetailedFragmentTAG, App.Container.Resolve<TestRunDetailViewModel>());
            modelRepo.Add(TestStepDetailedFragmentTAG, App.Container.Resolve<TestStepDetailViewModel>());
            modelRepo.Add(CreateDefectFragmentTAG, App.Container.Resolve<CreateDefectViewModel>());
            modelRepo.Add(PickParentIssueFragmentTAG, App.Container.Resolve<PickParentIssueViewModel>());
            modelRepo.Add(PickIssuesFragmentTAG, App.Container.Resolve<AddSubTaskViewModel>());
            modelRepo.Add(ReportsTabFragmentTAG, App.Container.Resolve<AllProjectsViewModel>());
            modelRepo.Add(CoverageFragmentTAG, App.Container.Resolve<CoverageReportViewModel>());
            modelRepo.Add(JiraIssueFragmentTAG, App.Container.Resolve<ReportJiraIssuesTabViewModel>());
            modelRepo.Add(ExecutionCoverageFragmentTAG, App.Container.Resolve<ExecutionReportViewModel>());
            modelRepo.Add(TestStepsHolderFragmentTAG, App.Container.Resolve<XrayCore.ViewModels.Tabs.Holder.StepsHolderViewModel>());
            modelRepo.Add(PreconditionFragmentTAG, App.Container.Resolve<PreConditionViewModel>());
            modelRepo.Add(GeneralIssueFragmentTAG, App.Container.Resolve<GeneralIssueTabViewModel>());

            modelRepo.Add(DefectFragmentTAG, App.Container.Resolve<DefectViewModel>());
            modelRepo.Add(DefectsFragmentTAG, App.Container.Resolve<DefectTabViewModel>());
            modelRepo.Add(ReportOptionsListFragmentTAG, App.Container.Resolve<ReportListTabViewModel>());
            modelRepo.Add(GenerateReportFragmentTAG, App.Container.Resolve<GenerateReportViewModel>());
            modelRepo.Add(PickTestPlanFragmentTAG, App.Container.Resolve<PickTestPlanViewModel>());
            modelRepo.Add(GenerateExecutionReportFragmentTAG, App.Container.Resolve<GenerateExecutionsReportViewModel>());
            modelRepo.Add(TraceabilityReportFragmentTAG, App.Container.Resolve<TraceabilityReportViewModel>());
            modelRepo.Add(FavoriteHostFragmentTAG, App.Container.Resolve<FavoritesTabViewModel>());
        }

        /// <summary>
        /// Looks up by tag and casts with as, so it returns null both when the tag is missing and
        /// when the stored view model is not a TViewModel; callers cannot tell these two cases
        /// apart.
        /// </summary>
        public TViewModel GetViewModel<TViewModel>(string tag) where TViewModel : BaseViewModel
        {
            BaseViewModel viewModel;
            // The return value is ignored: on a miss, TryGetValue sets viewModel to null, and that
            // null becomes the result.
            modelRepo.TryGetValue(tag, out viewModel);
            return viewModel as TViewModel;
        }

        /// <summary>
        /// Untyped form of the tag lookup; it returns the stored BaseViewModel, or null for an
        /// unknown tag, so GetViewModel("Unknown") gives null.
        /// </summary>
        public BaseViewModel GetViewModel(string tag)
        {
            BaseViewModel viewModel;
            modelRepo.TryGetValue(tag, out viewModel);
            return viewModel;
        }

        /// <summary>
        /// Be aware that multiple ViewModel of the same type, will return the last added
        /// </summary>
        /// <typeparam name="TViewModel"></typeparam>
        /// <returns></returns>
        public TViewModel GetViewModel<TViewModel>() where TViewModel : BaseViewModel
        {
            // Only an exact runtime type matches, so asking for a base class of a stored view
            // model finds nothing and returns null.
            Type ViewModelType = typeof(TViewModel);
            BaseViewModel viewModel = null;
            // The loop never breaks, so the whole map is scanned on every call and a later match
            // replaces an earlier one.
            foreach (var viewModelTag in modelRepo.Values)
            {
                if (ViewModelType == viewModelTag.GetType())
                {
                    viewModel = viewModelTag;
                }
            }
            // The result is null when no stored view model has exactly TViewModel as its runtime
            // type.
            return viewModel as TViewModel;
        }
    }
}
