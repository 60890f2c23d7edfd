/*
 * Cloud reply whose only field is the RestoreKey string.
 */
namespace Assets.Scripts.Models
{
    public class CloudSaveResponse
    {
        public string RestoreKey { get; set; }
    }
}
