/*
 * Describes a GET against the Jira issue search endpoint, with JQL assembled from readonly filter
 * fields that the constructor sets once. Parameters and JqlQuery rebuild the query on each read,
 * so the two mutable Append flags still take effect after construction. Subclasses supply
 * IssueType and may add one more clause through AppendToJqlQuery. The nested Optional renders
 * tri-state clauses (is EMPTY, is not EMPTY, or equal to a value). The nested generic builder
 * gathers the same settings through chained setters that keep the concrete builder type until
 * Build.
 */
using System.Collections.Generic;
using System.Linq;

using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data
{
    /* JIRA Search APIs (JQL):
     * - https://developer.atlassian.com/server/jira/platform/jira-rest-api-examples/#searching-using-jql
     */

    public abstract class BaseJiraRequest : BaseRequest
    {
        #region Fields

        /// <summary>
        /// Paging values, passed unchanged as the maxResults and startAt query parameters.
        /// </summary>
        public readonly int MaxResults;
        public readonly int StartIndexPosition;
        public readonly string PriorityName;

        /// <summary>
        /// A null Optional or a null or empty string here leaves its clause out of the JQL. An
        /// Optional supplies its own clause text through ToString.
        /// </summary>
        public readonly string ProjectKey;
        public readonly Optional ProjectVersion;
        public readonly string[] TargetKeys;
        public readonly Optional AssigneeKey;
        public readonly string ReporterKey;
        public readonly Optional Resolution;
        public readonly string TextConstraint;
        public readonly Optional TestEnvironment;

        /// <summary>
        /// Written by enum member name into the trailing order by clause, for example Rank ASC.
        /// </summary>
        public readonly SortOrderEnum SortOrder;
        public readonly SortFieldEnum SortField;
        #endregion

        #region Concrete fields

        /// <summary>
        /// Public mutable switch: even when ProjectVersion is set, the fixVersion clause is written
        /// only while this is true. AppendEnvironment gates the TestEnvironment clause the same
        /// way.
        /// </summary>
        public bool AppendProjectVersion;

        public bool AppendEnvironment;

        #endregion

        #region abstract fields

        /// <summary>
        /// Inserted unquoted as issueType=value; null or empty adds no clause.
        /// </summary>
        protected abstract string IssueType { get; }

        #endregion

        #region Concrete properties

        public override Method Method => Method.GET;

        public override string Path => "/rest/api/2/search";

        /// <summary>
        /// Returns a new dictionary on each read, so the jql value reflects the current field
        /// values. fields=*all asks Jira for every field of each issue.
        /// </summary>
        public override IDictionary<string, string> Parameters
        {
            get => new Dictionary<string, string>()
            {
                {"fields", "*all"},
                {"maxResults", $"{MaxResults}"},
                {"startAt", $"{StartIndexPosition}"},
                {"jql", JqlQuery}  
            };
        }
        
        /// <summary>
        /// Appends clauses in a fixed order, each after the first prefixed by " and ", then the
        /// sort. Example: project ABC, version 1.0, keys ABC-1 and ABC-2, resolution empty, issue
        /// type Test, sorted Rank ASC gives project=ABC and fixVersion="1.0" and key in
        /// (ABC-1,ABC-2) and resolution is EMPTY and issueType=Test order by Rank ASC.
        /// </summary>
        public string JqlQuery
        {
            get
            {
                string query = string.Empty;

                // START: Functions

                //adds a "and" if the query is already populated with data
                string and() { if (string.IsNullOrEmpty(query)) return string.Empty; else return " and "; }

                //adds a whitespace if the query is already populated with data
                string whitespace() { if (string.IsNullOrEmpty(query)) return string.Empty; else return " "; }

                //comma separates target keys
                string keys() { return string.Join(",", this.TargetKeys); }

                //END: Functions


                //Even if Project is null, the JQL Search Syntax will handled this (it will search at all projects)
                if (!string.IsNullOrEmpty(this.ProjectKey))
                {
                    query += $"project={this.ProjectKey}";
                }
                if (AppendProjectVersion && this.ProjectVersion != null)
                {
                    query += $"{and()}{this.ProjectVersion}";
                }
                if (this.TargetKeys != null && this.TargetKeys.Length >= 1)
                {
                    // Keys are comma-joined without quotes or spaces; an empty array adds nothing.
                    query += $"{and()}key in ({keys()})";
                }
                if (this.AssigneeKey != null)
                {
                    query += $"{and()}{this.AssigneeKey}";
                }
                if (this.ReporterKey != null)
                {
                    // Reporter and priority values are wrapped in double quotes. Only null is
                    // checked for the reporter, so an empty string still yields reporter="".
                    query += $"{and()}reporter=\"{this.ReporterKey}\"";
                }
                if (this.Resolution != null)
                {
                    query += $"{and()}{this.Resolution}";
                }
                if (AppendEnvironment && this.TestEnvironment != null)
                {
                    query += $"{and()}{this.TestEnvironment}";
                }
                if (!string.IsNullOrEmpty(this.PriorityName))
                {
                    query += $"{and()}priority=\"{this.PriorityName}\"";
                }
                if (!string.IsNullOrEmpty(this.TextConstraint))
                {
                    //Regex for catching keys, like REQ-123, XXX-1234, etc
                    var regexForKey = new System.Text.RegularExpressions.Regex(@"((?<!([A-Z]{1,10})-?)[A-Z]+-\d+)");
                    // Upper-casing and backslash removal apply only to the copy being matched. The
                    // clause itself uses the original TextConstraint.
                    string cleanOldTextConstraint = this.TextConstraint.ToUpper().Replace("\\", "");
                    var match = regexForKey.Match(cleanOldTextConstraint);

                    // Example: the text "see req-12" matches REQ-12 and yields (text~"see req-12*"
                    // or key=REQ-12). Text with no key yields only text~"...*". The appended
                    // asterisk makes it a wildcard text search.
                    if (match.Success)
                    {
                        query += $"{and()}(text~\"{this.TextConstraint}*\" or key={match.Value})";
                    }
                    else
                    {
                        query += $"{and()}text~\"{this.TextConstraint}*\"";
                    }
                }
                if (!string.IsNullOrEmpty(this.IssueType))
                {
                    query += $"{and()}issueType={this.IssueType}";
                }

                // Subclass hook; a null, empty or whitespace-only result adds nothing.
                string extraConstraint = AppendToJqlQuery();

                if (!string.IsNullOrWhiteSpace(extraConstraint))
                {
                    query += $"{and()}{extraConstraint}";
                }

                // whitespace() stops the string from starting with a space when no filter clause
                // was added, giving just order by Rank ASC.
                query += $"{whitespace()}order by {this.SortField.ToString()} {this.SortOrder.ToString()}";

                return query;
            }
        }

        #endregion

        #region Protected helper functions

        /// <summary>
        /// Override to add one extra JQL clause. The caller supplies the " and " separator, so
        /// return the bare clause.
        /// </summary>
        protected virtual string AppendToJqlQuery()
        {
            return string.Empty;
        }

        #endregion

        #region CTOR

        /// <summary>
        /// Copies each argument into its readonly field unchanged, with no validation. Both Append
        /// flags default to true, so version and environment clauses are written unless a caller
        /// opts out.
        /// </summary>
        protected BaseJiraRequest(int maxResults, int startIndexPosition,
            string projectKey, Optional projectVersion, string[] targetKeys,
            Optional assignedKey, string reporterKey,
            Optional resolution, string priorityName, string textConstraint,
            Optional testEnvironment,
            SortFieldEnum sortField, SortOrderEnum order,
            bool appendEnvironment = true, bool appendProjectVersion = true)
        {
            this.MaxResults = maxResults;
            this.StartIndexPosition = startIndexPosition;
            this.ProjectKey = projectKey;
            this.ProjectVersion = projectVersion;
            this.TargetKeys = targetKeys;
            this.AssigneeKey = assignedKey;
            this.ReporterKey = reporterKey;
            this.Resolution = resolution;
            this.PriorityName = priorityName;
            this.TextConstraint = textConstraint;
            this.TestEnvironment = testEnvironment;
            this.SortOrder = order;
            this.SortField = sortField;
            this.AppendEnvironment = appendEnvironment;
            this.AppendProjectVersion = appendProjectVersion;
        }

        #endregion

        #region Nested classes

        /// <summary>
        /// Tri-state clause value: Tag is the JQL field name, IsEmpty selects the is EMPTY form,
        /// and a non-empty Id selects an equality test.
        /// </summary>
        public class Optional
        {
            public readonly string Tag;
            public readonly bool IsEmpty;
            public readonly string Id;

            private Optional(string tag, bool isEmpty, string id)
            {
                Tag = tag;
                IsEmpty = isEmpty;
                Id = id;
            }

            internal protected static Optional NewEmpty(string tag)
            {
                return new Optional(tag, true, null);
            }

            internal protected static Optional NewNotEmpty(string tag)
            {
                return new Optional(tag, false, null);
            }

            /// <summary>
            /// A null or empty id falls back to the is not EMPTY form in ToString.
            /// </summary>
            internal protected static Optional NewNotEmpty(string tag, string id)
            {
                return new Optional(tag, false, id);
            }

            /// <summary>
            /// Examples with tag fixVersion: empty gives fixVersion is EMPTY, id 1.0 gives
            /// fixVersion="1.0", and no id gives fixVersion is not EMPTY. IsEmpty is tested first,
            /// so it wins over any Id.
            /// </summary>
            public override string ToString()
            {
                if (IsEmpty)
                {
                    return $"{Tag} is EMPTY";
                }
                else if (!string.IsNullOrEmpty(Id))
                {
                    return $"{Tag}=\"{Id}\"";
                }
                else
                {
                    return $"{Tag} is not EMPTY";
                }
            }

        }

        /// <summary>
        /// Member names are written verbatim into the order by clause, so renaming one changes the
        /// generated JQL.
        /// </summary>
        public enum SortFieldEnum
        {
            Key,
            Updated,
            Rank
        }

        public enum SortOrderEnum
        {
            ASC,
            DESC
        }

        /// <summary>
        /// Self-referencing generic builder: TConcreteBuilder is the derived builder, and each
        /// chained setter returns This(), so the derived type and its extra setters stay available
        /// along the chain.
        /// </summary>
        public abstract class BaseBuilder<TConcreteBuilder, TJiraRequest>
            where TConcreteBuilder : BaseBuilder<TConcreteBuilder, TJiraRequest>
            where TJiraRequest : BaseJiraRequest
        {
            #region Fields

            /// <summary>
            /// A set, so repeated keys collapse to one. Its enumeration order is not guaranteed to
            /// follow the order in which keys were added.
            /// </summary>
            protected readonly HashSet<string> targetIssueKeys;

            #endregion

            #region Properties

            public int MaxResults { get; set; } = -1; // defaults to -1, each extended classes should implement it's own default

            public int StartIndexPosition { get; set; }

            /// <summary>
            /// The setter is internal, so callers outside this assembly change it through
            /// SetProject. ProjectVersion and AssigneeKey follow the same rule with their own
            /// setters.
            /// </summary>
            public string ProjectKey { get; internal set; }

            public Optional ProjectVersion { get; internal set; }

            /// <summary>
            /// Returns a fresh read-only copy on each read, so later AddTargetKey or
            /// RemoveTargetKey calls do not alter a list already obtained.
            /// </summary>
            public IReadOnlyList<string> TargetKeys => targetIssueKeys.ToList().AsReadOnly();

            public Optional AssigneeKey { get; internal set; }

            public string ReporterKey { get; set; }

            public Optional Resolution { get; set; }

            public string PriorityName { get; set; } = string.Empty;

            public string TextConstraint { get; set; } = string.Empty;

            public Optional Environment { get; set; }

            public SortOrderEnum SortOrder = SortOrderEnum.ASC;

            public SortFieldEnum SortField = SortFieldEnum.Rank;

            public bool AppendProjectVersion { get; set; } = true;

            public bool AppendEnvironment { get; set; } = true;

            #endregion

            #region CTOR

            internal protected BaseBuilder()
            {
                targetIssueKeys = new HashSet<string>();
            }

            #endregion

            #region Chaining property setters

            public TConcreteBuilder SetProject(Domain.Project project)
            {
                // A null project leaves ProjectKey null, which drops the project clause.
                ProjectKey = project?.Key;
                return This();
            }

            public TConcreteBuilder SetProject(string projectKey)
            {
                ProjectKey = projectKey;
                return This();
            }

            public TConcreteBuilder SetProjectVersionEmpty()
            {
                ProjectVersion = Optional.NewEmpty("fixVersion");
                return This();
            }

            public TConcreteBuilder SetProjectVersionNotEmpty()
            {
                ProjectVersion = Optional.NewNotEmpty("fixVersion");
                return This();
            }

            public TConcreteBuilder SetProjectVersionNotEmpty(string versionName)
            {
                ProjectVersion = Optional.NewNotEmpty("fixVersion", versionName);
                return This();
            }

            public TConcreteBuilder SetProjectVersionNotEmpty(XrayCore.Core.Domain.ProjectVersion version)
            {
                // A null version gives a null Id, so the clause becomes fixVersion is not EMPTY
                // rather than an equality test.
                ProjectVersion = Optional.NewNotEmpty("fixVersion", version?.Name);
                return This();
            }

            public TConcreteBuilder ClearProjectVersion()
            {
                ProjectVersion = null;
                return This();
            }

            public TConcreteBuilder SetEnvironmentEmpty()
            {
                // The tag carries its own quotes because the field name contains a space, giving
                // "Test Environments" is EMPTY in JQL.
                Environment = Optional.NewEmpty("\"Test Environments\"");
                return This();
            }

            public TConcreteBuilder SetEnvironmentNotEmpty()
            {
                Environment = Optional.NewNotEmpty("\"Test Environments\"");
                return This();
            }

            public TConcreteBuilder SetEnvironmentNotEmpty(string env)
            {
                Environment = Optional.NewNotEmpty("\"Test Environments\"", env);
                return This();
            }

            public TConcreteBuilder ClearEnvironment()
            {
                Environment = null;
                return This();
            }

            /// <summary>
            /// Null or empty input returns the builder unchanged; otherwise each key is added to
            /// the set, and duplicates are ignored.
            /// </summary>
            public virtual TConcreteBuilder AddTargetKey(params string[] targetKeys)
            {
                if (targetKeys == null || targetKeys.Length < 1)
                {
                    return This();
                }

                targetKeys.ToList().ForEach(key =>
                {
                    targetIssueKeys.Add(key);
                });

                return This();
            }

            public virtual TConcreteBuilder RemoveTargetKey(params string[] targetKeys)
            {
                if (targetKeys == null || targetKeys.Length < 1)
                {
                    return This();
                }

                foreach (string key in targetKeys)
                {
                    targetIssueKeys.Remove(key);
                }

                return This();
            }

            public virtual TConcreteBuilder ClearTargetKeys()
            {
                targetIssueKeys.Clear();
                return This();
            }

            public TConcreteBuilder SetAssigneeEmpty()
            {
                AssigneeKey = Optional.NewEmpty("assignee");
                return This();
            }

            public TConcreteBuilder SetAssigneeNotEmpty()
            {
                AssigneeKey = Optional.NewNotEmpty("assignee");
                return This();
            }

            public TConcreteBuilder SetAssigneeNotEmpty(string userKey)
            {
                AssigneeKey = Optional.NewNotEmpty("assignee", userKey);
                return This();
            }

            public TConcreteBuilder ClearAssignee()
            {
                // Null removes the assignee clause altogether, which differs from
                // SetAssigneeEmpty's assignee is EMPTY. ClearProjectVersion, ClearEnvironment and
                // ClearResolution behave the same way.
                AssigneeKey = null;
                return This();
            }

            public TConcreteBuilder SetResolutionEmpty()
            {
                Resolution = Optional.NewEmpty("resolution");
                return This();
            }

            public TConcreteBuilder SetResolutionNotEmpty()
            {
                Resolution = Optional.NewNotEmpty("resolution");
                return This();
            }

            public TConcreteBuilder SetResolutionNotEmpty(string resolutionName)
            {
                Resolution = Optional.NewNotEmpty("resolution", resolutionName);
                return This();
            }

            public TConcreteBuilder ClearResolution()
            {
                Resolution = null;
                return This();
            }

            #endregion

            #region Chain support functions

            protected abstract TConcreteBuilder This();

            /// <summary>
            /// Creates the request from the collected settings. The derived builder decides how
            /// each property maps onto the request constructor, including MaxResults and
            /// Environment.
            /// </summary>
            public abstract TJiraRequest Build();

            #endregion
        }

        #endregion
    }
}
