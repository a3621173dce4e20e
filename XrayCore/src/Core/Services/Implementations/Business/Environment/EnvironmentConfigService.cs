/*
 * Checks the connected server's Xray installation and loads the test and step statuses.
 * SyncConfiguration requests the instance details with a 30-second timeout, turns 401 and 404 into
 * specific exceptions, and stores the details. It then requires the Xray version to be at least
 * 3.3.2, fetches both status lists through their repositories, and returns true only when both
 * lists are non-empty. Every dependency is resolved from App.Container in field initializers, so
 * the container must be built before this class is constructed.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Autofac;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Domain.Xray;
using XrayCore.Core.Helpers;
using XrayCore.Core.Services.Interface.Business.EnvironmentData;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Web.Client;
using XrayCore.Core.Services.Interface.Web.Exceptions;
using XrayCore.Core.Services.Interface.Web.Request;
using XrayCore.Core.Services.Implementations.Web.Request.Data.Xray;

using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Implementations.Business.Environment
{
    public class EnvironmentConfigService : IEnvironmentConfigService
    {
        /// <summary>
        /// Resolved when the instance is created, not per call.
        /// </summary>
        private readonly IJiraFieldsRepository jiraFieldsRepo = App.Container.Resolve<IJiraFieldsRepository>();
        private readonly ITestStatusRepository testStatusRepo = App.Container.Resolve<ITestStatusRepository>();
        private readonly ITestStepStatusRepository testStepStatusRepo = App.Container.Resolve<ITestStepStatusRepository>();

        public ServerInstanceDetails InstanceDetails { get; private set; }
        private readonly IWebClientService WebClient = App.Container.Resolve<IWebClientService>();

        public async Task<string> GetFieldId(string name)
        {
            var field = await this.jiraFieldsRepo.GetNamed(name);
            // Returns null when no field has that name.
            return field?.Id;
        }

        public async Task<bool> SyncConfiguration()
        {
            var request = new XrayInstallationRequest();

            #region === REQUEST INSTALL XRAY

            //NOTE Something na the flow makes the rest sharp call timeout at 10s, and therefore use a 30second timeout request here
            var response = await this.WebClient.Execute<ServerInstanceDetails>(request, 30000);
            if (response.StatusCode == HttpStatusCode.Unauthorized)
                throw new InvalidXrayLicenceException();
            if (response.StatusCode == HttpStatusCode.NotFound)
                throw new XrayNotInstalledException();

            // The details are stored before the version check, so they remain set even if the
            // version is rejected.
            this.InstanceDetails = response.Data;
            var versionString = this.InstanceDetails.Xray.Version;
            //NOTE This fixes major releases, that end in v14.x version have the suffix _BGS000-SNAPSHOT. We remove the trailing info from SemVer processing
            var index = versionString.IndexOf("_", StringComparison.Ordinal);
            if (index != -1)
                versionString = versionString.Substring(0, index);

            // An unparseable version throws NotSupportedException. A parsed version such as 3.3.1
            // is below 3.3.2 and throws XrayUnsuportedVersionException.
            if (SemanticVersion.TryParse(versionString, out var installedVersion) && SemanticVersion.TryParse("3.3.2", out var minimumVersion))
            {
                if (installedVersion < minimumVersion)
                    throw new XrayUnsuportedVersionException();
            }
            else
                throw new NotSupportedException();

            #endregion

            bool success = true;

            #region === GET TEST STATUS

            var testStatus = (await this.testStatusRepo.GetAll(true)).Response;

            #endregion

            #region === GET TEST STEP STATUS
            var stepStatus = (await this.testStepStatusRepo.GetAll(true)).Response;
            // Either status list being empty makes the method return false without throwing.
            success &= testStatus.Length != 0;
            success &= stepStatus.Length != 0;

            #endregion

            return success;
        }
    }
}
