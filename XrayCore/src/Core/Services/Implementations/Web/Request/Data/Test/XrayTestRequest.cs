using System;
using System.Collections.Generic;
using XrayCore.Core.Services.Interface.Web.Request;
using System.Linq;
using XrayCore.Core.Domain;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.Test
{
    /// <summary>
    /// Builds a GET for tests, filtered by explicit keys and/or a JQL query assembled from project,
    /// version, assignee and reporter.
    /// </summary>
    public class XrayTestRequest : BaseRequest
    {
        public readonly string[] TargetKeys;
        public readonly string ProjectKey;
        public readonly BaseJiraRequest.Optional ProjectVersion;
        public readonly BaseJiraRequest.Optional AssgineeKey;
        public readonly string ReporterKey;

        public override Method Method => Method.GET;

        public override string Path => "/rest/raven/1.0/api/test";
        public override IDictionary<string, string> Parameters
        {
            get
            {
                // Holds at most the two parameters "keys" and "jql"; either is left out when it
                // would be empty, so an unfiltered builder sends none.
                var dic = new Dictionary<string, string>(2);
                string jql = JqlQuery;
                if (TargetKeys != null && TargetKeys.Length >= 1)
                {
                    // Keys are joined with semicolons, e.g. ["A-1","A-2"] becomes "A-1;A-2".
                    dic.Add("keys", String.Join(";", TargetKeys));
                }
                if (!String.IsNullOrWhiteSpace(jql))
                {
                    dic.Add("jql", jql);
                }
                return dic;
            }
        }
        public override IDictionary<string, string> Header => null;
        public override object Body => null;

        /// <summary>
        /// Each set filter is joined by " and "; unset ones are skipped, so the result is empty
        /// when nothing is set.
        /// </summary>
        public string JqlQuery
        {
            get
            {
                var query = string.Empty;
                // Returns a separator only once something is in the query, so the first clause
                // never starts with " and ".
                string and()
                {
                    if (string.IsNullOrEmpty(query))
                    {
                        return string.Empty;
                    }
                    return " and ";
                }
                if(!string.IsNullOrWhiteSpace(ProjectKey))
                {
                    // The project key is inserted unquoted, unlike the reporter below.
                    query += "project="+ProjectKey;
                }
                if(ProjectVersion != null)
                {
                    query += and() + ProjectVersion.ToString();
                }
                if(AssgineeKey != null)
                {
                    query += and() + AssgineeKey.ToString();
                }
                if (ReporterKey != null)
                {
                    // The reporter is wrapped in double quotes, e.g. reporter="jdoe"; a quote
                    // inside the key is not escaped.
                    query += and() + "reporter=" + "\"" + ReporterKey + "\"";
                }
                return query;
            }
        }
        
        internal XrayTestRequest(string projectKey,
            BaseJiraRequest.Optional projectVersion, 
            BaseJiraRequest.Optional assigneeKey, 
            string reporterKey, 
            string[] targetKeys)
        {
            this.TargetKeys = targetKeys;
            this.ProjectKey = projectKey;
            this.ProjectVersion = projectVersion;
            this.AssgineeKey = assigneeKey;
            this.ReporterKey = reporterKey;
        }

        public class Builder
        {
            /// <summary>
            /// Duplicates and null entries are kept as given and end up in the joined "keys" value.
            /// </summary>
            private List<string> targetKeys = new List<string>();

            public IReadOnlyList<string> TargetKeys => targetKeys.AsReadOnly();
            public string ProjectKey { get; set; }
            public string ReporterKey { get; set; }
            public BaseJiraRequest.Optional ProjectVersion { get; internal set; }
            public BaseJiraRequest.Optional Assginee { get; internal set; }

            public Builder() { }

            /// <summary>
            /// Adds a TestKey to the list of keys to search for
            /// </summary>
            /// <param name="testKey">The test key (String representation).</param>
            /// <returns>The reference to the same XrayTestBuilder</returns>
            public Builder AddKey(string testKey)
            {
                targetKeys.Add(testKey);
                return this;
            }
            /// <summary>
            /// Adds TestKeys to the list of keys to search for
            /// </summary>
            /// <param name="testKeys">The test keys.</param>
            /// <returns>The reference to the same XrayTestBuilder</returns>
            public Builder AddKeys(params string[] testKeys) {
                if(testKeys != null)
                {
                    targetKeys.AddRange(testKeys);
                }
                return this;
            }
            /// <summary>
            /// Clears all TestKeys that where added to the targetKeys List
            /// </summary>
            /// <returns>The reference to the same XrayTestBuilder</returns>
            public Builder ClearKeys()
            {
                targetKeys.Clear();
                return this;
            }
        
            /// <summary>
            /// Matches issues that have no fixVersion at all.
            /// </summary>
            public Builder SetProjectVersionEmpty()
            {
                ProjectVersion = BaseJiraRequest.Optional.NewEmpty("fixVersion");
                return this;
            }

            /// <summary>
            /// Gets all issues that are related to any projectVersion
            /// </summary>
            /// <returns>The reference to the same XrayTestBuilder</returns>
            public Builder SetProjectVersionNotEmpty()
            {
                ProjectVersion = BaseJiraRequest.Optional.NewNotEmpty("fixVersion");
                return this;
            }

            /// <summary>
            /// Gets all issues that are related to the given projectVersion
            /// </summary>
            /// <param name="versionName">The name of the <see cref="ProjectVersion"/></param>
            /// <returns>The reference to the same XrayTestBuilder</returns>
            public Builder SetProjectVersionNotEmpty(string versionName)
            {
                ProjectVersion = BaseJiraRequest.Optional.NewNotEmpty("fixVersion", versionName);
                return this;
            }

            /// <summary>
            /// Gets all issues that are related to the given projectVersion
            /// </summary>
            /// <param name="version">The <see cref="ProjectVersion"/></param>
            /// <returns>The reference to the same XrayTestBuilder</returns>
            public Builder SetProjectVersionNotEmpty(Domain.ProjectVersion version)
            {
                ProjectVersion = BaseJiraRequest.Optional.NewNotEmpty("fixVersion", version?.Name);
                return this;
            }

            /// <summary>
            /// Removes any prior set projectVersion, so that it is ignored during building
            /// </summary>
            /// <returns>The reference to the same XrayTestBuilder</returns>
            public Builder ClearProjectVersion()
            {
                ProjectVersion = null;
                return this;
            }
            /// <summary>
            /// The Assginee setters mirror the version setters, but against the "assignee" field.
            /// </summary>
            public Builder SetAssgineeEmpty()
            {
                Assginee = BaseJiraRequest.Optional.NewEmpty("assignee");
                return this;
            }
            public Builder SetAssgineeNotEmpty()
            {
                Assginee = BaseJiraRequest.Optional.NewNotEmpty("assignee");
                return this;
            }
            public Builder SetAssgineeNotEmpty(string assgineeKey)
            {
                Assginee = BaseJiraRequest.Optional.NewNotEmpty("assignee", assgineeKey);
                return this;
            }
            public Builder SetAssgineeNotEmpty(Domain.User user)
            {
                // A null user passes a null name, the same as the string overload given null.
                Assginee = BaseJiraRequest.Optional.NewNotEmpty("assignee", user?.Username);
                return this;
            }
            /// <summary>
            /// Removes any prior set issueAssgine, so that it is ignored during building
            /// </summary>
            /// <returns>The reference to the same XrayTestBuilder</returns>
            public Builder ClearAssginee()
            {
                Assginee = null;
                return this;
            }
            public XrayTestRequest Build()
            {
                // The key list is copied to an array, so later AddKey or ClearKeys calls on this
                // builder do not change a built request.
                var test = new XrayTestRequest(ProjectKey, ProjectVersion, Assginee, ReporterKey, targetKeys.ToArray());
                return test;
            }
        }
    }
}
