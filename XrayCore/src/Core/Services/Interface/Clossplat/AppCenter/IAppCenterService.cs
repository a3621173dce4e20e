/*
 * Contract with a single Start call for the App Center service.
 */
namespace XrayCore.Core.Services.Interface.Clossplat.AppCenter
{
    public interface IAppCenterService
    {
        void Start();
    }
}
