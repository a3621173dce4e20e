// Stand-in for a Jira Server with the test-management plug-in (written for this app's tests and tries): the JQL subset the app sends.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace JiraServer
{
    public class JqlException : Exception
    {
        public JqlException(string message) : base(message) { }
    }

    /// <summary>
    /// Parses a JQL query into a filter and an ordering: fields, =, !=, ~, !~, in, not in,
    /// is [not] EMPTY, and, or, not, parentheses, order by, and the functions the app uses.
    /// </summary>
    public class Jql
    {
        enum Kind { Word, Text, Symbol, End }

        class Token
        {
            public Kind Kind;
            public string Value;
        }

        readonly JiraData data;
        readonly string user;
        readonly List<Token> tokens = new List<Token>();
        int pos;

        Func<Issue, bool> filter = _ => true;
        readonly List<(string Field, bool Descending)> order = new List<(string, bool)>();

        Jql(JiraData data, string user)
        {
            this.data = data;
            this.user = user;
        }

        public static Jql Parse(string query, JiraData data, string user)
        {
            var jql = new Jql(data, user);
            jql.Tokenize(query ?? "");
            if (!jql.IsWord("order") && jql.Peek().Kind != Kind.End)
                jql.filter = jql.ParseOr();
            if (jql.IsWord("order"))
            {
                jql.pos++;
                jql.ExpectWord("by");
                do
                {
                    var field = jql.Next().Value;
                    bool desc = false;
                    if (jql.IsWord("asc") || jql.IsWord("desc"))
                        desc = jql.Next().Value.Equals("desc", StringComparison.OrdinalIgnoreCase);
                    jql.order.Add((field.ToLowerInvariant(), desc));
                }
                while (jql.IsSymbol(",") && jql.pos++ >= 0);
            }
            if (jql.Peek().Kind != Kind.End)
                throw new JqlException($"Error in the JQL Query: unexpected '{jql.Peek().Value}'.");
            return jql;
        }

        public List<Issue> Apply(IEnumerable<Issue> issues)
        {
            var found = issues.Where(filter);
            IOrderedEnumerable<Issue> sorted = found.OrderBy(i => 0);
            foreach (var (field, desc) in order)
            {
                Func<Issue, IComparable> key = SortKey(field);
                sorted = desc ? sorted.ThenByDescending(key) : sorted.ThenBy(key);
            }
            return sorted.ThenBy(i => i.Id).ToList();
        }

        Func<Issue, IComparable> SortKey(string field)
        {
            switch (field)
            {
                case "key":
                case "issuekey": return i => $"{i.Project}-{int.Parse(i.Key.Split('-')[1]):D9}";
                case "created": return i => i.Created;
                case "updated": return i => i.Updated;
                case "priority": return i => data.Priority(i.Priority)?.Id ?? 0;
                case "summary": return i => i.Summary ?? "";
                case "status": return i => data.Status(i.Status)?.Id ?? 0;
                // rank sorts by issue id in this stub, whereas Jira orders by its own stored rank,
                // which changes when users reorder issues.
                case "rank":
                case "id": return i => i.Id;
                default: throw new JqlException($"Not able to sort using field '{field}'.");
            }
        }

        #region Tokens

        void Tokenize(string q)
        {
            int i = 0;
            while (i < q.Length)
            {
                char c = q[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '"' || c == '\'')
                {
                    var sb = new StringBuilder();
                    i++;
                    while (i < q.Length && q[i] != c)
                    {
                        // \" \' and \\ stand for the character itself; other escapes are kept for the text search.
                        if (q[i] == '\\' && i + 1 < q.Length && (q[i + 1] == '"' || q[i + 1] == '\'' || q[i + 1] == '\\'))
                            i++;
                        sb.Append(q[i++]);
                    }
                    if (i >= q.Length)
                        throw new JqlException("Error in the JQL Query: the quoted string has no end.");
                    i++;
                    tokens.Add(new Token { Kind = Kind.Text, Value = sb.ToString() });
                }
                else if (c == '!' && i + 1 < q.Length && (q[i + 1] == '=' || q[i + 1] == '~'))
                {
                    tokens.Add(new Token { Kind = Kind.Symbol, Value = q.Substring(i, 2) });
                    i += 2;
                }
                else if ("()=,~".IndexOf(c) >= 0)
                {
                    tokens.Add(new Token { Kind = Kind.Symbol, Value = c.ToString() });
                    i++;
                }
                else
                {
                    int start = i;
                    while (i < q.Length && !char.IsWhiteSpace(q[i]) && "()=,~!\"'".IndexOf(q[i]) < 0)
                        i++;
                    if (i == start)
                        throw new JqlException($"Error in the JQL Query: the character '{c}' is a reserved JQL character.");
                    tokens.Add(new Token { Kind = Kind.Word, Value = q.Substring(start, i - start) });
                }
            }
        }

        Token Peek(int ahead = 0) => pos + ahead < tokens.Count ? tokens[pos + ahead] : new Token { Kind = Kind.End, Value = "end of query" };

        Token Next()
        {
            var t = Peek();
            if (t.Kind == Kind.End)
                throw new JqlException("Error in the JQL Query: the query ends too early.");
            pos++;
            return t;
        }

        bool IsWord(string word, int ahead = 0) => Peek(ahead).Kind == Kind.Word && Peek(ahead).Value.Equals(word, StringComparison.OrdinalIgnoreCase);

        bool IsSymbol(string symbol, int ahead = 0) => Peek(ahead).Kind == Kind.Symbol && Peek(ahead).Value == symbol;

        void ExpectWord(string word)
        {
            if (!IsWord(word))
                throw new JqlException($"Error in the JQL Query: expecting '{word}' but got '{Peek().Value}'.");
            pos++;
        }

        void ExpectSymbol(string symbol)
        {
            if (!IsSymbol(symbol))
                throw new JqlException($"Error in the JQL Query: expecting '{symbol}' but got '{Peek().Value}'.");
            pos++;
        }

        #endregion

        #region Grammar

        Func<Issue, bool> ParseOr()
        {
            var left = ParseAnd();
            while (IsWord("or"))
            {
                pos++;
                var l = left;
                var r = ParseAnd();
                left = i => l(i) || r(i);
            }
            return left;
        }

        Func<Issue, bool> ParseAnd()
        {
            var left = ParseUnary();
            while (IsWord("and"))
            {
                pos++;
                var l = left;
                var r = ParseUnary();
                left = i => l(i) && r(i);
            }
            return left;
        }

        Func<Issue, bool> ParseUnary()
        {
            if (IsWord("not"))
            {
                pos++;
                var inner = ParseUnary();
                return i => !inner(i);
            }
            if (IsSymbol("("))
            {
                pos++;
                var inner = ParseOr();
                ExpectSymbol(")");
                return inner;
            }
            return ParseClause();
        }

        Func<Issue, bool> ParseClause()
        {
            var fieldToken = Next();
            if (fieldToken.Kind == Kind.Symbol)
                throw new JqlException($"Error in the JQL Query: expecting a field name but got '{fieldToken.Value}'.");
            var field = fieldToken.Value;
            var get = Getter(field);

            if (IsWord("is"))
            {
                pos++;
                bool negate = IsWord("not") && pos++ >= 0;
                if (!IsWord("empty") && !IsWord("null"))
                    throw new JqlException($"Error in the JQL Query: expecting EMPTY or NULL after IS but got '{Peek().Value}'.");
                pos++;
                return i => get(i).Count == 0 != negate;
            }
            if (IsWord("in") || (IsWord("not") && IsWord("in", 1)))
            {
                bool negate = IsWord("not");
                pos += negate ? 2 : 1;
                var values = ParseList();
                if (negate)
                    return i => { var v = get(i); return v.Count > 0 && !Matches(v, values); };
                return i => Matches(get(i), values);
            }
            // Only =, !=, ~ and !~ can follow here, so > < >= <= turn into words and history
            // operators such as was or changed are plain words, and both fail with the operator
            // error, whereas Jira supports them.
            var op = Next();
            if (op.Kind != Kind.Symbol || op.Value == "(" || op.Value == ")" || op.Value == ",")
                throw new JqlException($"Error in the JQL Query: expecting an operator after '{field}' but got '{op.Value}'.");
            if ((IsWord("empty") || IsWord("null")) && (op.Value == "=" || op.Value == "!="))
            {
                pos++;
                bool empty = op.Value == "=";
                return i => get(i).Count == 0 == empty;
            }
            var value = ParseValue();
            switch (op.Value)
            {
                case "=": return i => Matches(get(i), value);
                case "!=": return i => { var v = get(i); return v.Count > 0 && !Matches(v, value); };
                case "~": return i => TextMatches(get(i), value.FirstOrDefault());
                case "!~": return i => !TextMatches(get(i), value.FirstOrDefault());
                default: throw new JqlException($"Error in the JQL Query: the operator '{op.Value}' is not supported.");
            }
        }

        List<string> ParseList()
        {
            if (!IsSymbol("("))
                return ParseValue();
            pos++;
            var values = new List<string>();
            if (!IsSymbol(")"))
            {
                values.AddRange(ParseValue());
                while (IsSymbol(","))
                {
                    pos++;
                    values.AddRange(ParseValue());
                }
            }
            ExpectSymbol(")");
            return values;
        }

        List<string> ParseValue()
        {
            var t = Next();
            if (t.Kind == Kind.Text)
                return new List<string> { t.Value };
            if (t.Kind != Kind.Word)
                throw new JqlException($"Error in the JQL Query: expecting a value but got '{t.Value}'.");
            if (!IsSymbol("("))
                return new List<string> { t.Value };
            pos++;
            var args = new List<string>();
            while (!IsSymbol(")"))
            {
                var a = Next();
                if (a.Kind == Kind.Symbol)
                    throw new JqlException($"Error in the JQL Query: expecting an argument of '{t.Value}' but got '{a.Value}'.");
                args.Add(a.Value);
                if (IsSymbol(","))
                    pos++;
            }
            pos++;
            return Call(t.Value, args);
        }

        static bool Matches(List<string> fieldValues, List<string> values) =>
            fieldValues.Any(f => values.Any(v => string.Equals(f, v, StringComparison.OrdinalIgnoreCase)));

        /// <summary>
        /// Text search: the query's words (a backslash keeps the next character, spaces too) must
        /// each appear in the field text; a trailing * only marks a prefix.
        /// </summary>
        static bool TextMatches(List<string> fieldValues, string query)
        {
            var terms = new List<string>();
            var sb = new StringBuilder();
            for (int i = 0; i < (query ?? "").Length; i++)
            {
                if (query[i] == '\\' && i + 1 < query.Length)
                    sb.Append(query[++i]);
                else if (char.IsWhiteSpace(query[i]))
                {
                    terms.Add(sb.ToString());
                    sb.Clear();
                }
                else
                    sb.Append(query[i]);
            }
            terms.Add(sb.ToString());
            // Matching is plain substring containment on lower-cased text, so "log" also matches
            // "catalog", whereas Jira searches an index of whole words with stemming.
            var text = string.Join(" ", fieldValues).ToLowerInvariant();
            var words = terms.Select(t => t.Trim('*', '?').ToLowerInvariant()).Where(t => t.Length > 0).ToList();
            return words.Count > 0 && words.All(w => text.Contains(w));
        }

        #endregion

        #region Fields and functions

        static List<string> Values(params object[] values) => values.Where(v => v != null).Select(v => v.ToString()).ToList();

        Func<Issue, List<string>> Getter(string field)
        {
            switch (field.ToLowerInvariant())
            {
                case "project":
                    return i => { var p = data.Project(i.Project); return Values(p.Key, p.Id, p.Name); };
                case "key":
                case "issue":
                case "issuekey":
                case "id":
                    return i => Values(i.Key, i.Id);
                case "fixversion":
                    return i => i.FixVersions.SelectMany(v => Values(v, data.Version(i.Project, v)?.Id)).ToList();
                case "component":
                    return i => i.Components.SelectMany(c => Values(c, data.Project(i.Project).Components.FirstOrDefault(x => x.Name == c)?.Id)).ToList();
                case "assignee":
                    return i => Values(i.Assignee);
                case "reporter":
                    return i => Values(i.Reporter);
                case "resolution":
                    return i => i.Resolution == null ? new List<string>() : Values(i.Resolution, data.Resolution(i.Resolution)?.Id);
                case "priority":
                    return i => Values(i.Priority, data.Priority(i.Priority)?.Id);
                case "status":
                    return i => Values(i.Status, data.Status(i.Status)?.Id);
                case "issuetype":
                case "type":
                    return i => Values(i.Type, data.IssueType(i.Type)?.Id);
                case "parent":
                    return i => i.Parent == null ? new List<string>() : Values(i.Parent, data.Issue(i.Parent)?.Id);
                case "summary":
                    return i => Values(i.Summary);
                case "description":
                    return i => Values(i.Description);
                // text covers only summary and description here, whereas Jira's text field also
                // searches environment, comments and text custom fields.
                case "text":
                    return i => Values(i.Summary, i.Description);
            }
            var custom = data.Fields.FirstOrDefault(f => f.Custom != null &&
                (f.Name.Equals(field, StringComparison.OrdinalIgnoreCase) || f.Id == field || $"cf[{f.Id.Replace("customfield_", "")}]" == field));
            switch (custom?.Name)
            {
                case "Test Environments":
                    return i => i.Environments.ToList();
                case "Requirement Status":
                    return i => data.IsRequirement(i) ? Values(data.RequirementStatus(i, data.Scope(null, null, null))) : new List<string>();
            }
            throw new JqlException($"Field '{field}' does not exist or you do not have permission to view it.");
        }

        List<string> Call(string function, List<string> args)
        {
            string Arg(int n) => n < args.Count ? args[n] : null;
            List<string> Split(string s) => (s ?? "").Split('|', StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToList();

            switch (function.ToLowerInvariant())
            {
                case "currentuser":
                    return Values(user);
                case "subtaskissuetypes":
                    return data.IssueTypes.Where(t => t.Subtask).Select(t => t.Name).ToList();
                case "standardissuetypes":
                    return data.IssueTypes.Where(t => !t.Subtask).Select(t => t.Name).ToList();
                case "testplantestexecutions":
                    return data.Issue(Arg(0))?.Executions.ToList() ?? new List<string>();
                case "testplantests":
                    return data.Issue(Arg(0))?.Tests.ToList() ?? new List<string>();
                case "testpreconditions":
                    return data.Issue(Arg(0))?.Preconditions.ToList() ?? new List<string>();
                case "testexecutiontests":
                {
                    var statuses = Split(Arg(1));
                    return data.RunsOf(Arg(0)).Where(r => statuses.Count == 0 || statuses.Contains(r.Status, StringComparer.OrdinalIgnoreCase))
                               .Select(r => r.Test).ToList();
                }
                case "requirements":
                {
                    // requirements('OK|NOK', "PROJECT", "version name", "environment")
                    var statuses = Split(Arg(0));
                    var project = string.IsNullOrEmpty(Arg(1)) ? null : data.Project(Arg(1));
                    var scope = data.Scope(null, Arg(2), Arg(3));
                    return data.Issues.Where(i => data.IsRequirement(i) && (project == null || i.Project == project.Key))
                               .Where(i => statuses.Contains(data.RequirementStatus(i, scope)))
                               .Select(i => i.Key).ToList();
                }
                case "requirementswithstatusbytestplan":
                {
                    // requirementsWithStatusByTestPlan('OK|NOK', "PLAN", "environment"): requirements covered by the plan's tests.
                    var statuses = Split(Arg(0));
                    var plan = data.Issue(Arg(1));
                    if (plan == null)
                        return new List<string>();
                    var scope = data.Scope(plan.Key, null, Arg(2));
                    return data.Issues.Where(i => data.IsRequirement(i) && data.TestsCovering(i).Any(t => plan.Tests.Contains(t.Key)))
                               .Where(i => statuses.Contains(data.RequirementStatus(i, scope, plan)))
                               .Select(i => i.Key).ToList();
                }
                default:
                    throw new JqlException($"Unable to find JQL function '{function}({string.Join(", ", args)})'.");
            }
        }

        #endregion
    }
}
