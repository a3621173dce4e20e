// Stand-in for a Jira Server with the test-management plug-in (written for this app's tests and tries): Jira's REST API (rest/api/2) and attachments.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace JiraServer
{
    /// <summary>The JSON views of Jira's entities.</summary>
    internal partial class Req
    {
        public JsonObject Avatars(string path) => new JsonObject
        {
            ["48x48"] = $"{Base}images/{path}.svg?size=48", ["32x32"] = $"{Base}images/{path}.svg?size=32",
            ["24x24"] = $"{Base}images/{path}.svg?size=24", ["16x16"] = $"{Base}images/{path}.svg?size=16"
        };

        public JsonNode UserView(string name)
        {
            var u = Data.User(name);
            if (u == null)
                return null;
            // Every user comes back active and with time zone UTC in this stub, whatever the
            // account, whereas Jira reports each user's own active state and time zone.
            return new JsonObject
            {
                ["self"] = $"{Base}rest/api/2/user?username={Uri.EscapeDataString(u.Name)}", ["key"] = u.Name, ["name"] = u.Name,
                ["emailAddress"] = u.Email, ["avatarUrls"] = Avatars("avatar/" + u.Name), ["displayName"] = u.DisplayName,
                ["active"] = true, ["timeZone"] = "UTC"
            };
        }

        public JsonObject VersionView(ProjectVersion v, Project p) => new JsonObject
        {
            ["self"] = $"{Base}rest/api/2/version/{v.Id}", ["id"] = v.Id, ["description"] = v.Description ?? "", ["name"] = v.Name,
            ["archived"] = v.Archived, ["released"] = v.Released, ["projectId"] = p.Id
        };

        public JsonObject ProjectView(Project p, bool full)
        {
            // projectTypeKey is always software and archived always false here, whereas Jira
            // reports each project's own type and archive state.
            var o = new JsonObject
            {
                ["expand"] = "description,lead,url,projectKeys", ["self"] = $"{Base}rest/api/2/project/{p.Id}", ["id"] = p.Id, ["key"] = p.Key,
                ["name"] = p.Name, ["description"] = p.Description ?? "", ["projectTypeKey"] = "software", ["archived"] = false,
                ["avatarUrls"] = Avatars("project/" + p.Key), ["versions"] = Api.Array(p.Versions, v => VersionView(v, p))
            };
            if (full)
            {
                o["lead"] = UserView(p.Lead);
                o["components"] = Api.Array(p.Components, c => new JsonObject { ["self"] = $"{Base}rest/api/2/component/{c.Id}", ["id"] = c.Id, ["name"] = c.Name });
                o["issueTypes"] = Api.Array(Data.IssueTypes, IssueTypeView);
            }
            return o;
        }

        public JsonObject IssueTypeView(IssueType t) => new JsonObject
        {
            ["self"] = $"{Base}rest/api/2/issuetype/{t.Id}", ["id"] = t.Id, ["description"] = t.Description ?? "",
            ["iconUrl"] = $"{Base}images/icons/issuetypes/{Uri.EscapeDataString(t.Name)}.svg", ["name"] = t.Name, ["subtask"] = t.Subtask
        };

        public JsonObject PriorityView(Priority p) => new JsonObject
        {
            ["self"] = $"{Base}rest/api/2/priority/{p.Id}", ["selfUrl"] = $"{Base}rest/api/2/priority/{p.Id}", ["statusColor"] = p.Color,
            ["description"] = p.Description ?? "", ["iconUrl"] = $"{Base}images/icons/priorities/{Uri.EscapeDataString(p.Name)}.svg", ["name"] = p.Name, ["id"] = p.Id
        };

        public JsonObject StatusView(Status s)
        {
            var (id, name, color) = s.Category == "done" ? (3, "Done", "green") : s.Category == "indeterminate" ? (4, "In Progress", "yellow") : (2, "To Do", "blue-gray");
            return new JsonObject
            {
                ["self"] = $"{Base}rest/api/2/status/{s.Id}", ["description"] = s.Description ?? "",
                ["iconUrl"] = $"{Base}images/icons/statuses/{Uri.EscapeDataString(s.Name)}.svg", ["name"] = s.Name, ["id"] = s.Id,
                ["statusCategory"] = new JsonObject { ["self"] = $"{Base}rest/api/2/statuscategory/{id}", ["id"] = id, ["key"] = s.Category, ["colorName"] = color, ["name"] = name }
            };
        }

        public JsonObject ResolutionView(Resolution r) => new JsonObject
        {
            ["self"] = $"{Base}rest/api/2/resolution/{r.Id}", ["id"] = r.Id, ["name"] = r.Name, ["description"] = r.Description ?? ""
        };

        public JsonObject FieldView(Field f)
        {
            var schema = new JsonObject { ["type"] = f.Type };
            if (f.Items != null)
                schema["items"] = f.Items;
            JsonArray clauses;
            if (f.Custom != null)
            {
                var number = int.Parse(f.Id.Replace("customfield_", ""));
                schema["custom"] = f.Custom;
                schema["customId"] = number;
                clauses = Api.Strings(new[] { $"cf[{number}]", f.Name });
            }
            else
            {
                schema["system"] = f.Id;
                clauses = Api.Strings(new[] { f.Id == "fixVersions" ? "fixVersion" : f.Id });
            }
            // orderable, navigable and searchable are true for every field in this stub, whereas
            // Jira sets them per field, and some system fields, such as attachment or comment, are
            // not orderable.
            return new JsonObject
            {
                ["id"] = f.Id, ["name"] = f.Name, ["custom"] = f.Custom != null, ["orderable"] = true, ["navigable"] = true,
                ["searchable"] = true, ["clauseNames"] = clauses, ["schema"] = schema
            };
        }

        public JsonObject AttachmentView(Attachment a) => new JsonObject
        {
            ["self"] = $"{Base}rest/api/2/attachment/{a.Id}", ["id"] = a.Id, ["filename"] = a.FileName, ["author"] = a.Author,
            ["created"] = Api.Time(a.Created), ["size"] = a.Bytes.Length, ["mimeType"] = a.MimeType,
            ["content"] = $"{Base}secure/attachment/{a.Id}/{Uri.EscapeDataString(a.FileName)}"
        };

        JsonObject IssueRef(Issue i) => new JsonObject
        {
            ["id"] = i.Id, ["key"] = i.Key, ["self"] = $"{Base}rest/api/2/issue/{i.Id}",
            ["fields"] = new JsonObject
            {
                ["summary"] = i.Summary, ["status"] = StatusView(Data.Status(i.Status)), ["priority"] = PriorityView(Data.Priority(i.Priority)),
                ["issuetype"] = IssueTypeView(Data.IssueType(i.Type))
            }
        };

        /// <summary>An issue as the search returns it with fields=*all.</summary>
        public JsonObject IssueView(Issue i)
        {
            var project = Data.Project(i.Project);
            var versions = i.FixVersions.Select(v => project.Versions.FirstOrDefault(x => x.Name == v)).Where(v => v != null).ToList();
            // In this stub creator is always the reporter, resolutiondate is the last update time
            // rather than the moment of resolving, and labels and affects versions are always
            // empty, whereas Jira keeps each of these apart.
            var fields = new JsonObject
            {
                ["summary"] = i.Summary, ["description"] = i.Description, ["issuetype"] = IssueTypeView(Data.IssueType(i.Type)),
                ["project"] = new JsonObject
                {
                    ["self"] = $"{Base}rest/api/2/project/{project.Id}", ["id"] = project.Id, ["key"] = project.Key, ["name"] = project.Name,
                    ["projectTypeKey"] = "software", ["avatarUrls"] = Avatars("project/" + project.Key)
                },
                ["status"] = StatusView(Data.Status(i.Status)),
                ["resolution"] = i.Resolution == null ? null : ResolutionView(Data.Resolution(i.Resolution)),
                ["resolutiondate"] = i.Resolution == null ? null : Api.Time(i.Updated),
                ["priority"] = PriorityView(Data.Priority(i.Priority)),
                ["assignee"] = UserView(i.Assignee), ["reporter"] = UserView(i.Reporter), ["creator"] = UserView(i.Reporter),
                ["created"] = Api.Time(i.Created), ["updated"] = Api.Time(i.Updated),
                ["fixVersions"] = Api.Array(versions, v => VersionView(v, project)),
                ["versions"] = new JsonArray(),
                ["components"] = Api.Array(project.Components.Where(c => i.Components.Contains(c.Name)),
                                           c => new JsonObject { ["self"] = $"{Base}rest/api/2/component/{c.Id}", ["id"] = c.Id, ["name"] = c.Name }),
                ["attachment"] = Api.Array(i.Attachments, AttachmentView),
                ["labels"] = new JsonArray(),
                ["subtasks"] = Api.Array(Data.Issues.Where(s => s.Parent == i.Key), IssueRef)
            };
            if (i.Parent != null)
                fields["parent"] = IssueRef(Data.Issue(i.Parent));
            var requirementStatus = Data.FieldNamed("Requirement Status");
            if (requirementStatus != null && Data.IsRequirement(i))
                fields[requirementStatus.Id] = Data.RequirementStatus(i, Data.Scope(null, null, null));
            var environments = Data.FieldNamed("Test Environments");
            if (environments != null && Data.IsExecution(i))
                fields[environments.Id] = Api.Strings(i.Environments);
            return new JsonObject { ["expand"] = "renderedFields,names,schema,operations,editmeta,changelog", ["id"] = i.Id, ["self"] = $"{Base}rest/api/2/issue/{i.Id}", ["key"] = i.Key, ["fields"] = fields };
        }
    }

    internal static class JiraApi
    {
        public static void Map(IEndpointRouteBuilder app, JiraData data)
        {
            void Get(string pattern, Func<Req, IResult> handler) => Api.Map(app, data, "GET", pattern, handler);

            Get("/rest/api/2/myself", r => Api.Json(r.UserView(r.User.Name)));
            Get("/rest/api/2/field", r => Api.Json(Api.Array(r.Data.Fields, r.FieldView)));
            Get("/rest/api/2/project", r => Api.Json(Api.Array(r.Data.Projects, p => r.ProjectView(p, false))));
            Get("/rest/api/2/project/{key}", r =>
            {
                var p = r.Data.Project(r.Route("key"));
                return p == null ? Api.NotFound($"No project could be found with key '{r.Route("key")}'.") : Api.Json(r.ProjectView(p, true));
            });
            Get("/rest/api/2/project/{key}/versions", r =>
            {
                var p = r.Data.Project(r.Route("key"));
                return p == null ? Api.NotFound($"No project could be found with key '{r.Route("key")}'.") : Api.Json(Api.Array(p.Versions, v => r.VersionView(v, p)));
            });
            Get("/rest/api/2/version/{id}", r =>
            {
                var v = r.Data.VersionById(r.RouteInt("id"));
                return v == null ? Api.NotFound($"Could not find version for id '{r.Route("id")}'") : Api.Json(r.VersionView(v, r.Data.ProjectOfVersion(v.Id)));
            });
            Get("/rest/api/2/issuetype", r => Api.Json(Api.Array(r.Data.IssueTypes, r.IssueTypeView)));
            Get("/rest/api/2/issuetype/{id}", r =>
            {
                var t = r.Data.IssueTypes.FirstOrDefault(x => x.Id == r.RouteInt("id"));
                return t == null ? Api.NotFound($"No issue type with id '{r.Route("id")}' found.") : Api.Json(r.IssueTypeView(t));
            });
            Get("/rest/api/2/priority", r => Api.Json(Api.Array(r.Data.Priorities, r.PriorityView)));
            Get("/rest/api/2/priority/{id}", r =>
            {
                var p = r.Data.Priorities.FirstOrDefault(x => x.Id == r.RouteInt("id"));
                return p == null ? Api.NotFound($"Cannot find priority with id '{r.Route("id")}'.") : Api.Json(r.PriorityView(p));
            });
            Get("/rest/api/2/status", r => Api.Json(Api.Array(r.Data.Statuses, r.StatusView)));
            Get("/rest/api/2/status/{id}", r =>
            {
                var s = r.Data.Status(r.Route("id"));
                return s == null ? Api.NotFound($"The status with id '{r.Route("id")}' does not exist") : Api.Json(r.StatusView(s));
            });
            Get("/rest/api/2/resolution", r => Api.Json(Api.Array(r.Data.Resolutions, r.ResolutionView)));
            Get("/rest/api/2/resolution/{id}", r =>
            {
                var s = r.Data.Resolutions.FirstOrDefault(x => x.Id == r.RouteInt("id"));
                return s == null ? Api.NotFound($"Cannot find resolution with id '{r.Route("id")}'.") : Api.Json(r.ResolutionView(s));
            });
            Get("/rest/api/2/search", Search);
            Api.Map(app, data, "POST", "/rest/api/2/issue", CreateIssue);
            Get("/secure/attachment/{id}/{**name}", r => Api.File(r.Data.Attachment(r.RouteInt("id"))));
        }

        /// <summary>Search with JQL; maxResults 0 counts only, a negative one returns everything.</summary>
        static IResult Search(Req r)
        {
            List<Issue> found;
            try
            {
                found = Jql.Parse(r.Param("jql"), r.Data, r.User.Name).Apply(r.Data.Issues);
            }
            catch (JqlException e)
            {
                return Api.Error(400, e.Message);
            }
            int startAt = Math.Max(0, r.IntParam("startAt", 0));
            // No upper cap applies to maxResults here, and a negative value returns every match,
            // whereas Jira Server cuts a larger page down to its configured search maximum.
            int maxResults = r.IntParam("maxResults", 50);
            var page = found.Skip(startAt);
            if (maxResults >= 0)
                page = page.Take(maxResults);
            // The fields and expand parameters are never read, so every issue comes back with all
            // of its fields, whereas Jira returns only the fields asked for.
            return Api.Json(new JsonObject
            {
                ["expand"] = "schema,names", ["startAt"] = startAt, ["maxResults"] = maxResults < 0 ? found.Count : maxResults,
                ["total"] = found.Count, ["issues"] = Api.Array(page, r.IssueView)
            });
        }

        /// <summary>Creates an issue from {"fields":{...}}, each reference given by id, key or name.</summary>
        static IResult CreateIssue(Req r)
        {
            var fields = Api.Parse(r.Body)?["fields"] as JsonObject;
            if (fields == null)
                return Api.Error(400, "The request body must be JSON with \"fields\".");
            string Ref(string field, params string[] names)
            {
                var node = fields[field];
                if (node is JsonValue)
                    return node.ToString();
                return names.Select(n => node?[n]?.ToString()).FirstOrDefault(v => !string.IsNullOrEmpty(v));
            }
            var errors = new JsonObject();
            var project = r.Data.Project(Ref("project", "id", "key") ?? "");
            var type = r.Data.IssueType(Ref("issuetype", "id", "name") ?? "");
            var summary = fields["summary"]?.ToString();
            var parent = r.Data.Issue(Ref("parent", "key", "id") ?? "");
            var priority = r.Data.Priority(Ref("priority", "id", "name") ?? "Medium");
            var assignee = Ref("assignee", "name", "key");
            var reporter = Ref("reporter", "name", "key") ?? r.User.Name;
            if (project == null)
                errors["project"] = "project is required";
            if (type == null)
                errors["issuetype"] = "valid issue type is required";
            if (string.IsNullOrWhiteSpace(summary))
                errors["summary"] = "You must specify a summary of the issue.";
            if (type != null && type.Subtask && parent == null)
                errors["parent"] = "Could not find the parent issue.";
            if (type != null && !type.Subtask && fields["parent"] != null)
                errors["parent"] = "Only sub-tasks can have a parent.";
            if (priority == null)
                errors["priority"] = "The priority selected is invalid.";
            if (assignee != null && r.Data.User(assignee) == null)
                errors["assignee"] = $"User '{assignee}' does not exist.";
            if (r.Data.User(reporter) == null)
                errors["reporter"] = $"User '{reporter}' does not exist.";
            var versions = new List<string>();
            // Affects versions given in "versions" are merged into the fix versions here, with
            // duplicates dropped, whereas Jira stores the two lists separately.
            foreach (var field in new[] { "fixVersions", "versions" })
                foreach (var v in fields[field] as JsonArray ?? new JsonArray())
                {
                    var version = project == null ? null : r.Data.Version(project.Key, v?["id"]?.ToString() ?? v?["name"]?.ToString() ?? "");
                    if (version == null)
                        errors[field] = $"Version '{v?["id"] ?? v?["name"]}' is not valid for this project.";
                    else if (!versions.Contains(version.Name))
                        versions.Add(version.Name);
                }
            if (errors.Count > 0)
                return Api.Json(new JsonObject { ["errorMessages"] = new JsonArray(), ["errors"] = errors }, 400);

            var issue = r.Data.CreateIssue(new Issue
            {
                Project = project.Key, Type = type.Name, Summary = summary, Description = fields["description"]?.ToString(),
                Priority = priority.Name, Assignee = r.Data.User(assignee)?.Name, Reporter = r.Data.User(reporter).Name,
                Parent = type.Subtask ? parent.Key : null, FixVersions = versions,
                Components = (fields["components"] as JsonArray ?? new JsonArray())
                    .Select(c => project.Components.FirstOrDefault(x => x.Id.ToString() == c?["id"]?.ToString() || x.Name == c?["name"]?.ToString())?.Name)
                    .Where(n => n != null).ToList()
            });
            return Api.Json(new JsonObject { ["id"] = issue.Id, ["key"] = issue.Key, ["self"] = $"{r.Base}rest/api/2/issue/{issue.Id}" }, 201);
        }
    }
}
