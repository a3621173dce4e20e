/*
 * FixVersion is a plain holder for a version's name, description, key and id, built from a
 * test-run FixVersionDTO.
 */
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun;

namespace XrayCore.Core.Domain
{
    public class FixVersion
    {

        public FixVersion(string name, string key, string id, string description)
        {
            Name = name;
            Description = description;
            Key = key;
            Id = id;
        }

        public string Name { get; internal set; }
        public string Description { get; internal set; }
        public string Key { get; internal set; }
        public string Id { get; internal set; }

        public static FixVersion FromDTO(FixVersionDTO dto)
        {
            var versionID = dto.Id;
            // The DTO id is used twice, as text for Key and unchanged as Id, so both properties
            // carry the same value.
            return new FixVersion(dto.Name, dto.Id.ToString(), versionID, dto.Description);
        }
    }
}
