/*
 * Common base for cloud requests; derived request types inherit its AuthKey.
 */
namespace Assets.Scripts.Models
{
    public class BaseCloudRequest
    {
        public string AuthKey { get; set; }
    }
}
