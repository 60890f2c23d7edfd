/*
 * Cloud request that adds a RestoreKey to the inherited AuthKey.
 */
namespace Assets.Scripts.Models
{
    public class CloudRestoreRequest : BaseCloudRequest
    {
        public string RestoreKey { get; set; }
    }
}
