/*
 * Holds the choices that define a report: type, project, version, fix version, test plan and
 * environment. Two instances are compared through a JSON string built from the report type, the Id
 * of each referenced object and the environment, so anything left out of that string plays no part
 * in equality.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using XrayCore.Core.Domain;
using static XrayCore.ViewModels.Element.Report;

namespace XrayCore.Core.Services.Interface.Repository
{
    public class ReportData : IEquatable<ReportData>
    {
        public ReportType ReportType;
        public Project Project;
        public ProjectVersion Version;
        public ProjectVersion FixVersion;
        public TestPlan TestPlan;
        public string Environment;

        public override bool Equals(object obj)
        {
            return Equals(obj as ReportData);
        }
        /// <summary>
        /// Reports whose referenced objects have the same Ids are equal, even if those objects
        /// differ in any other field.
        /// </summary>
        public bool Equals(ReportData other)
        {
            return other != null && JsonEncoded() == other.JsonEncoded();
        }

        public string JsonEncoded()
        {
            IDictionary<string, string> data = new Dictionary<string, string>();
            string reportType = ReportType.ToString();
            string project = Project?.Id.ToString();
            string version = Version?.Id.ToString();
            string fixVersion = FixVersion?.Id.ToString();
            string testPlan = TestPlan?.Id.ToString();
            string environment = Environment;

            // Null values are left out. Environment is only checked for null, so an empty
            // Environment is still written and makes the result differ from null. For example,
            // Project Id 5, Environment "" and nothing else set give only the ReportType, Project
            // "5" and Environment "" keys.
            if (!String.IsNullOrEmpty(reportType))
                data.Add("ReportType", reportType);
            if (!String.IsNullOrEmpty(project))
                data.Add("Project", project);
            if (!String.IsNullOrEmpty(version))
                data.Add("Version", version);
            if (!String.IsNullOrEmpty(fixVersion))
                data.Add("FixVersion", fixVersion);
            if (!String.IsNullOrEmpty(testPlan))
                data.Add("TestPlan", testPlan);
            if (environment != null)
                data.Add("Environment", environment);

            string result = JsonConvert.SerializeObject(data);
            return result;
        }

        public static ReportData FromJson(string data)
        {
            // Null or empty input returns null before anything is parsed.
            if (String.IsNullOrEmpty(data))
                return null;

            IDictionary<string, string> props = Newtonsoft.Json.JsonConvert.DeserializeObject<IDictionary<string, string>>(data);
            return null;

        }
    }
}
