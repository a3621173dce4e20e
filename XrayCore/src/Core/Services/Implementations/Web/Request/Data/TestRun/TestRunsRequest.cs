/*
 * TestRunsRequest builds a GET request for the test runs assigned to one user. Its optional
 * filters are project, version, environment, page and final state. Three constructors store the
 * same six values, taken from domain objects or from plain strings. The Parameters getter builds a
 * new query dictionary on each access. The assignee key is always included, and each other filter
 * is added only when it has a value.
 */
using System.Collections.Generic;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun
{
    public class TestRunsRequest : BaseRequest
    {
        public readonly string AssignedUserKey;
        public readonly string ProjectKey;
        public readonly string ProjectVersionName;
        public readonly string Environment;
        public readonly int? Page;
        public readonly bool? IsFinal;
        /// <summary>
        /// Page and IsFinal are nullable, so the value null means "do not send" and can be told
        /// apart from 0 or false.
        /// </summary>
        public override Interface.Web.Request.Method Method => Interface.Web.Request.Method.GET;

        public override string Path => "/rest/raven/1.0/assignedtestruns";

        public override IDictionary<string, string> Parameters
        {
            get
            {
                var parameters = new Dictionary<string, string>();
                // The assignee is added even when its key is null. Dictionary.Add accepts a null
                // value, but this key is never left out.
                parameters.Add("assignee", AssignedUserKey);

                if (ProjectKey != null)
                {
                    parameters.Add("project", ProjectKey);
                }

                if (ProjectVersionName != null)
                {
                    parameters.Add("version", ProjectVersionName);
                }

                if (Environment != null)
                {
                    parameters.Add("environment", Environment);
                }

                if (Page.HasValue)
                {
                    // The number is written as plain digits, so a page of 2 is sent as "2".
                    parameters.Add("page", Page.ToString());
                }

                if (IsFinal.HasValue)
                {
                    // bool.ToString gives "True" or "False". ToLower turns these into "true" or
                    // "false".
                    parameters.Add("final", IsFinal.ToString().ToLower());
                }

                // For example, user "u" with page 2 and final true gives the keys assignee=u,
                // page=2 and final=true, and no project, version or environment keys.
                return parameters;
            }
        }

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        /// <summary>
        /// assignedUser is dereferenced and must not be null. A null project or version only drops
        /// that filter.
        /// </summary>
        public TestRunsRequest(Domain.User assignedUser, Domain.Project project = null, Domain.ProjectVersion version = null, string environment = null, int? page = null, bool? isFinal = null)
        {
            this.AssignedUserKey = assignedUser.Username;
            this.ProjectKey = project?.Key;
            this.ProjectVersionName = version?.Name;
            this.Environment = environment;
            this.Page = page;
            this.IsFinal = isFinal;
        }

        /// <summary>
        /// This overload takes the user key as a string, but still takes the project and version as
        /// domain objects.
        /// </summary>
        public TestRunsRequest(string assignedUserKey, Domain.Project project = null, Domain.ProjectVersion version = null, string environment = null, int? page = null, bool? isFinal = null)
        {
            this.AssignedUserKey = assignedUserKey;
            this.ProjectKey = project?.Key;
            this.ProjectVersionName = version?.Name;
            this.Environment = environment;
            this.Page = page;
            this.IsFinal = isFinal;
        }

        /// <summary>
        /// This overload takes every filter as plain values. A null string leaves that filter out
        /// of the query.
        /// </summary>
        public TestRunsRequest(string assignedUserKey, string projectKey = null, string projectVersionName = null, string environment = null, int? page = null, bool? isFinal = null)
        {
            this.AssignedUserKey = assignedUserKey;
            this.ProjectKey = projectKey;
            this.ProjectVersionName = projectVersionName;
            this.Environment = environment;
            this.Page = page;
            this.IsFinal = isFinal;
        }
    }
}
