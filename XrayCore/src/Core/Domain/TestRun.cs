/*
 * Maps test run and test status data from web response DTOs into domain objects, and gives them
 * text matching and value equality. TestRun.FromDTO normalizes a run DTO: null collections become
 * empty arrays, timestamps are parsed strictly as UTC, and the project key is taken from the test
 * or execution key. TestStatus wraps a status DTO and links it to one of five shared
 * RequirementStatus instances, resolved by name or enum value. All three classes override Equals
 * and pair it with == and != operators that accept null on either side.
 */
using System;
using System.Globalization;
using System.Linq;
using XrayCore.Core.Domain.Test;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Defect;
using XrayCore.Extensions;

namespace XrayCore.Core.Domain
{
    /// <summary>
    /// Domain view of one test run; the setters are internal, so outside this assembly the
    /// properties can only be read, and FromDTO is what fills them.
    /// </summary>
    public class TestRun
    {
        public int Id { get; internal set; }
        public string Status { get; internal set; }
        public string ColorHex { get; internal set; }
        public string TestKey { get; internal set; }
        public string TestExecKey { get; internal set; }
        /// <summary>
        /// Comes from the optional Test passed to FromDTO, not from the run DTO; it is Unkown when
        /// no test is given.
        /// </summary>
        public Core.Domain.Test.Test.TestType TestType { get; internal set; }
        public string TestSummary { get; internal set; }
        /// <summary>
        /// Derived rather than copied: the part before the first hyphen of TestKey, or of
        /// TestExecKey when TestKey is empty.
        /// </summary>
        public string ProjectKey { get; internal set; }
        public string Assignee { get; internal set; }
        public string ExecutedBy { get; internal set; }
        public string Comment { get; internal set; }
        public Core.Domain.TestRunModels.RunStep[] Steps { get; internal set; }
        public Core.Domain.TestRunModels.RunDefect[] Defects { get; internal set; }
        public Core.Domain.TestRunModels.RunFileAttachment[] Evidences { get; internal set; }
        public string[] TestEnvironments { get; internal set; }
        /// <summary>
        /// Null when the DTO timestamp is missing or does not match the exact pattern used in
        /// FromDTO; FinishedOn behaves the same way.
        /// </summary>
        public DateTimeOffset? StartedOn { get; internal set; }
        public DateTimeOffset? FinishedOn { get; internal set; }
        public FixVersion[] FixVersions { get; internal set; }

        /// <summary>
        /// True when any of the id, status, project key, test summary or test type name passes
        /// KeepString for the constraint; the id is matched as its decimal text and the type as its
        /// enum member name.
        /// </summary>
        public bool MatchString(string textConstraint)
        {
            var id = Id.ToString().KeepString(textConstraint);
            var status = (Status).KeepString(textConstraint);
            var projectKey = (ProjectKey).KeepString(textConstraint);
            var summary = (TestSummary).KeepString(textConstraint);
            var testType = (TestType.ToString()).KeepString(textConstraint);

            return (id || status || projectKey || summary || testType);
        }
        
        public static TestRun FromDTO(TestRunDTO dto, Core.Domain.Test.Test test = null)
        {
            // Each nested collection is mapped element by element through its own FromDTO; a null
            // DTO collection becomes an empty array, so these four properties are never null on a
            // run built here.
            var steps = dto.Steps?.Select(RunStep.FromDTO).ToArray() ?? new Core.Domain.TestRunModels.RunStep[] { };
            var defects = dto.Defects?.Select(RunDefect.FromDTO).ToArray() ?? new Core.Domain.TestRunModels.RunDefect[] {};
            var evidences = dto.Evidences?.Select(RunFileAttachment.FromDTO).ToArray() ?? new Core.Domain.TestRunModels.RunFileAttachment[] {};
            var fixVersions = dto.FixVersions?.Select(FixVersion.FromDTO).ToArray() ?? new FixVersion[]{};

            // Exact pattern with a literal T and Z, so only second-precision UTC strings parse;
            // fractional seconds or a numeric offset make TryParseExact fail.
            var isoDateFormat = "yyyy-MM-dd'T'HH:mm:ss'Z'";
            DateTimeOffset? startedOn = null;
            DateTimeOffset? finishedOn = null;
            
            // AssumeUniversal reads the time as UTC and AdjustToUniversal keeps the offset at
            // zero; when parsing fails, including for a null string, the value stays null instead
            // of throwing.
            if (DateTimeOffset.TryParseExact(dto.StartedOnIso, isoDateFormat,
                CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var startOn))
                startedOn = startOn;
            if (DateTimeOffset.TryParseExact(dto.FinishedOnIso, isoDateFormat,
                CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var finishOn))
                finishedOn = finishOn;

            string projectKey = null;
            var testKey = dto.TestKey;
            var testExecKey = dto.TestExecutionKey;
            // ToArray gives the run its own array rather than the DTO's collection; a null list
            // becomes an empty array.
            var environments = dto.TestEnvironmentNames?.ToArray() ?? new string[0];
            // Example: a test key of ABC-12 yields ABC, and a key without a hyphen yields the
            // whole key; when both keys are null or empty ProjectKey stays null.
            if (!string.IsNullOrEmpty(testKey)) projectKey = testKey.Split('-')[0];
            else if (!string.IsNullOrEmpty(testExecKey)) projectKey = testExecKey.Split('-')[0];
                                                    
            return new TestRun
            {
                Id = dto.Id,
                Status = dto.Status,
                ColorHex = dto.ColorHex,
                TestKey = dto.TestKey,
                TestExecKey = dto.TestExecutionKey,
                Assignee = dto.Assignee,
                TestType = test?.Type ?? Test.Test.TestType.Unkown,
                TestSummary = test?.Summary ?? string.Empty,
                ExecutedBy = dto.ExecutedBy,
                StartedOn = startedOn,
                FinishedOn = finishedOn,
                ProjectKey = projectKey,
                Steps = steps,
                Defects = defects,
                Evidences = evidences,
                FixVersions = fixVersions,
                Comment = dto.Comment,
                TestEnvironments = environments
            };
        }
        
        /// <summary>
        /// Value equality over the scalar fields only; Steps, Defects, Evidences, FixVersions,
        /// TestEnvironments and Comment are not compared, so runs differing only there are equal. A
        /// null or non-TestRun argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is TestRun other)
                return other.Id == Id 
                       && other.Status == Status 
                       && other.ColorHex == ColorHex
                       && other.ProjectKey == ProjectKey
                       && other.TestExecKey == TestExecKey
                       && other.TestType == TestType
                       && other.TestSummary == TestSummary
                       && other.TestKey == TestKey
                       && other.Assignee == Assignee
                       && other.ExecutedBy == ExecutedBy
                       && other.StartedOn == StartedOn
                       && other.FinishedOn == FinishedOn;
            return false;
        }

        /// <summary>
        /// A null left side is handled here; a null right side falls through to Equals, which
        /// returns false for it.
        /// </summary>
        public static bool operator !=(TestRun one, TestRun two)
        {
            if (one is null)
                return !(two is null);
            return !(one.Equals(two));
        }

        /// <summary>
        /// Two nulls compare equal, and a null against a non-null compares unequal in either order.
        /// </summary>
        public static bool operator ==(TestRun one, TestRun two)
        {
            if (one is null)
                return (two is null);
            return one.Equals(two);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
    
    /// <summary>
    /// One test status: its identity, display color, rank, whether it is final, and the requirement
    /// status it maps to.
    /// </summary>
    public class TestStatus 
    {
        public string Id { get; internal set; }
        public string Name { get; internal set; }
        public RequirementStatus StatusRequirement { get; internal set; }
        public string Description { get; internal set; }
        public string ColorHexCode { get; internal set; }
        public int Rank { get; internal set; }
        public bool IsFinal { get; internal set; }
        
        public TestStatus(string id, string name, RequirementStatus statusRequirement, string description, string colorHexCode, int rank, bool isFinal)
        {
            Id = id;
            Name = name;
            StatusRequirement = statusRequirement;
            Description = description;
            Rank = rank;
            ColorHexCode = colorHexCode;
            IsFinal = isFinal;
        }
        
        /// <summary>
        /// Resolves the requirement status name through RequirementStatus.FromName, so a null name
        /// gives a null StatusRequirement.
        /// </summary>
        public TestStatus(string id, string name, string statusRequirementName, string description, string colorHexCode, int rank, bool isFinal)
        : this(id, name, RequirementStatus.FromName(statusRequirementName), description, colorHexCode, rank, isFinal)
        {
            
        }

        /// <summary>
        /// True when the description, id, name or requirement status name passes KeepString;
        /// StatusRequirement has to be non-null here because its Name is read directly.
        /// </summary>
        public bool MatchString(string textConstraint)
        {
            var description = (Description).KeepString(textConstraint);
            var id = (Id).KeepString(textConstraint);
            var name = (Name).KeepString(textConstraint);
            var state = (StatusRequirement.Name).KeepString(textConstraint);

            return (description || id || name || state);
        }

        public static TestStatus FromDTO(Core.Services.Implementations.Web.Response.DTO.TestStatus.TestStatusDTO dto)
        {
            // A null or empty Rank becomes -1; any other value goes through int.Parse, which
            // throws for non-numeric text.
            var rank = !string.IsNullOrEmpty(dto.Rank) ? int.Parse(dto.Rank) : -1;
            return new TestStatus(id: dto.Id, name: dto.Name, statusRequirementName: dto.RequirementName, description: (dto.Description), colorHexCode: dto.ColorHex, rank: rank, isFinal: dto.IsFinal);
        }
        public override bool Equals(object obj)
        {
            // Compares all seven properties; StatusRequirement goes through the RequirementStatus
            // == operator, which compares type and color.
            if (obj is TestStatus sObj)
                return Id == sObj.Id && Name == sObj.Name && StatusRequirement == sObj.StatusRequirement && Description == sObj.Description && Rank == sObj.Rank && ColorHexCode == sObj.ColorHexCode && IsFinal == sObj.IsFinal;
            return false;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public static bool operator ==(TestStatus one, TestStatus two)
        {
            if (one is null)
                return (two is null);
            else return one.Equals(two);
        }

        public static bool operator !=(TestStatus one, TestStatus two)
        {
            if (one is null)
                return !(two is null);
            else return !one.Equals(two);
        }
        
        /// <summary>
        /// Fixed set of five requirement outcomes, each with a display name and color; the
        /// constructor is private, so instances come only from SpawnFromType.
        /// </summary>
        public class RequirementStatus
        {
            public enum RequirementType
            {
                OK,
                NOK,
                NOTRUN,
                UNKNOWN,
                UNCOVERED
            }
            
            public readonly RequirementType Type;
            public readonly string ColorHexCode;
            
            public readonly string Name;

            private RequirementStatus(RequirementType type, string name, string colorHex)
            {
                Type = type;
                ColorHexCode = colorHex;
                Name = name;
            }

            /// <summary>
            /// One instance per type, created when the class is initialized; FromType and FromName
            /// return these same objects.
            /// </summary>
            private static RequirementStatus REQUIREMENT_OK = SpawnFromType(RequirementType.OK);
            private static RequirementStatus REQUIREMENT_NOK = SpawnFromType(RequirementType.NOK);
            private static RequirementStatus REQUIREMENT_NOTRUN = SpawnFromType(RequirementType.NOTRUN);
            private static RequirementStatus REQUIREMENT_UNKNOWN = SpawnFromType(RequirementType.UNKNOWN);
            private static RequirementStatus REQUIREMENT_UNCOVERED = SpawnFromType(RequirementType.UNCOVERED);

            /// <summary>
            /// Must stay below the five fields above: static initializers run in text order, so
            /// moving it up would fill the array with nulls. Its order matches the enum.
            /// </summary>
            public static RequirementStatus[] All = new[] {REQUIREMENT_OK, REQUIREMENT_NOK, REQUIREMENT_NOTRUN, REQUIREMENT_UNKNOWN, REQUIREMENT_UNCOVERED};
            
            /// <summary>
            /// Builds a new instance with the fixed name and color for the type; a value outside
            /// the five enum members returns null.
            /// </summary>
            internal static RequirementStatus SpawnFromType(RequirementType type)
            {
                RequirementStatus status = null;
                switch (type)
                {
                    case RequirementType.OK:
                        status = new RequirementStatus(type, "OK", "#7ED321");
                        break;
                    case RequirementType.NOK:
                        status = new RequirementStatus(type, "NOK", "#F05451");
                        break;
                    case RequirementType.NOTRUN:
                        status = new RequirementStatus(type, "Not Run", "#FED15D");
                        break;
                    case RequirementType.UNKNOWN:
                        status = new RequirementStatus(type, "Unknown", "#8E8E93");
                        break;
                    case RequirementType.UNCOVERED:
                        status = new RequirementStatus(type, "Uncovered", "#4A90E2");
                        break;
                    
                }
                return status;
            }

            /// <summary>
            /// Null yields null; otherwise the text is parsed as an enum member name and the shared
            /// instance for that type is returned.
            /// </summary>
            public static RequirementStatus FromName(string name)
            {
                if (name == null)
                    return null;
                Enum.TryParse(name, out RequirementType type);
                return FromType(type);
            }
            
            /// <summary>
            /// Returns the cached instance, so every lookup of one type gives the same object; an
            /// undefined enum value returns null.
            /// </summary>
            public static RequirementStatus FromType(RequirementType type)
            {
                switch (type)
                {
                    case RequirementType.OK:
                        return REQUIREMENT_OK;
                    case RequirementType.NOK:
                        return REQUIREMENT_NOK;
                    case RequirementType.NOTRUN:
                        return REQUIREMENT_NOTRUN;
                    case RequirementType.UNKNOWN:
                        return REQUIREMENT_UNKNOWN;
                    case RequirementType.UNCOVERED:
                        return REQUIREMENT_UNCOVERED;
                    default: 
                        return null;
                }
            }
            
            /// <summary>
            /// Matches on Type and ColorHexCode only; Name is not compared.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is RequirementStatus other)
                    return (Type == other.Type && ColorHexCode == other.ColorHexCode);
                return false;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
                
            public static bool operator ==(RequirementStatus one, RequirementStatus two)
            {
                if (one is null)
                    return (two is null);
                else return one.Equals(two);
            }

            public static bool operator !=(RequirementStatus one, RequirementStatus two)
            {
                if (one is null)
                    return !(two is null);
                else return !one.Equals(two);
            }
        }
    }

}
