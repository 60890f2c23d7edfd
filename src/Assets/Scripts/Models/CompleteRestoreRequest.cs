/*
 * Cloud request with a RestoreKey, shaped like CloudRestoreRequest but distinct.
 */
namespace Assets.Scripts.Models
{
    public class CompleteRestoreRequest : BaseCloudRequest
    {
        public string RestoreKey { get; set; }
    }
}
