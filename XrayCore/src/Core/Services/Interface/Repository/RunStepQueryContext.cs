/*
 * Identifies a run step by its test run and step id, and AcceptContent accepts every RunStep.
 */
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Services.Implementations.Web.Request.Data;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
	public class RunStepQueryContext : IRepositoryQueryContext<RunStep>
    {
		public string StepId { get; set; }

		/// <summary>
		/// Private, so the nested Builder, which may call its outer class's private members, is the
		/// only way to create an instance.
		/// </summary>
		private RunStepQueryContext(TestRun run, string stepId)
        {
            this.run = run;
            StepId = stepId;
        }

        public TestRun run { get; set; }

        public bool AcceptContent(RunStep content)
        {
            return true;
        }

        public class Builder
        {
            public TestRun Run { get; set; }

            public string StepId { get; set; }

            /// <summary>
            /// Passes Run and StepId unchanged, so either one may be null.
            /// </summary>
            public RunStepQueryContext Build()
            {
                return new RunStepQueryContext(Run, StepId);
            }
        }
    }
}
