/*
 * Exposes a user's name, email, key and photo URL; SyncUserInfo reports success as a bool.
 */
using System.Threading.Tasks;

namespace XrayCore.Core.Services.Interface.Business.User
{
    public interface IUserService
    {
        string Name { get; }
        string Email { get; }
        string Key { get; }
        string PhotoUrl { get; }

        Task<bool> SyncUserInfo();
    }
}
