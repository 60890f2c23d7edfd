/*
 * Cloud request sending SaveData and DeviceID alongside the inherited AuthKey.
 */
namespace Assets.Scripts.Models
{
    public class CloudSaveRequest : BaseCloudRequest
    {
        public string SaveData { get; set; }
        public string DeviceID { get; set; }
    }
}
