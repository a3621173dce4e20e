/*
 * Fetches the current user's profile from the server and keeps the display name, the 48x48 avatar
 * URL, the email and the key in properties that other code reads. SyncUserInfo returns false when
 * the request throws BaseRequestException; other exceptions propagate.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using XrayCore.Core.Services.Interface.Business.Authentication;
using XrayCore.Core.Services.Interface.Business.User;
using XrayCore.Core.Services.Interface.Web.Client;
using XrayCore.Core.Services.Interface.Web.Exceptions;
using XrayCore.Core.Services.Implementations.Web.Request.Data.User;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.User;

namespace XrayCore.Core.Services.Implementations.Business.User
{
    public class UserService : IUserService
    {
        public string Name { get; internal set; }
        public string PhotoUrl { get; internal set; }
        public string Email { get; internal set; }
        public string Key { get; internal set; }

        public async Task<bool> SyncUserInfo()
        {
            var authService = App.Container.Resolve<IAuthenticationService>();
            var webClient = App.Container.Resolve<IWebClientService>();
            var success = false;

            var environment = authService.CurrentEnvironment;

            try
            {
                var request = new UserInfoRequest();
                // Uses a 30-second timeout.
                var response = await webClient.Execute<UserInfoDTO>(request, 30000);
                var userInfo = response.Data;

                // The fields are assigned one after another, so an exception thrown partway
                // through leaves Name updated but later fields holding older values.
                Name = userInfo.DisplayName;
                // The indexer throws KeyNotFoundException if there is no 48x48 entry, and the
                // catch below does not handle it.
                PhotoUrl = userInfo.AvatarUrls["48x48"];
                Email = userInfo.EmailAddress;
                Key = userInfo.Key;

                success = true;
            }
            catch (BaseRequestException e)
            {
                // On failure the properties keep their previous values.
                success = false;
            }

            return success;
        }
    }
}
